using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    /// <summary>
    /// Hands the players' user variables on to their entities: "slot" becomes Slot (and MySlot for
    /// the local player), "characterName" becomes CharacterName. Runs before AddPlayerSystem, which
    /// seats the players once they have both.
    /// </summary>
    public class PlayerVariableSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public PlayerVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.PlayerVariable);
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasPlayerVariable;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            foreach (var entity in entities)
            {
                var variable = entity.playerVariable.value;
                var player = _contexts.ludo.GetEntityWithPlayerId(entity.playerVariable.userId);
                if (player != null)
                {
                    switch (variable.Name)
                    {
                        case "slot":
                            if (player.isPlayerSelf) _contexts.ludo.ReplaceMySlot(variable.GetIntValue());
                            player.ReplaceSlot(variable.GetIntValue());
                            break;
                        case "characterName":
                            player.ReplaceCharacterName(variable.GetStringValue());
                            break;
                    }
                }
                entity.isDestroy = true;
            }
        }
    }
}
