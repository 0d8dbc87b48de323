/*
 * Seats each player on screen relative to the local player once it carries Player, Slot and
 * CharacterName. The reactive trigger fires when such an entity appears. Execute then walks the
 * whole player group rather than only the collected entities. Players skipped earlier, because the
 * local player had not arrived yet, are seated on a later run.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Ludo
{
    public class AddPlayerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<LudoEntity> _players;

        public AddPlayerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _players = contexts.ludo.GetGroup(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName));
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // Add players from that room in the order of slots
            if (!_players.GetEntities().ToList().Exists((player) => player.isPlayerSelf))
                return;

            var slots = _contexts.ludo.ludoSlots.value;
            int mySlot = _contexts.ludo.mySlot.value;
            _players.GetEntities().ToList().ForEach((entity) =>
            {
                // Entities already holding a view were seated on an earlier run and are left
                // alone, so they are not linked twice.
                if (entity.hasLudoPlayerView)
                    return;

                // This rotates so the local player lands at index 0. For example, with mySlot 1,
                // slot 1 gives (4-0)%4 = 0, slot 3 gives (4-2)%4 = 2, and slot 0 gives (4+1)%4 =
                // 1.
                int i = (4 - (entity.slot.value - mySlot)) % 4;

                var slot = slots[i];
                slot.Link(entity);

                // The view's sibling index is read before the player view is added and stored
                // alongside it as the entity's view index.
                int viewIndex = slot.transform.GetSiblingIndex();
                entity.AddLudoPlayerView(slot);
                entity.AddViewIndex(viewIndex);

                slot.SetCharacterName(entity.characterName.Value);
                slot.SetPlayer(true);
            });
        }
        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasSlot;
        }
        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Slot, LudoMatcher.CharacterName).Added());

        }
    }
}
