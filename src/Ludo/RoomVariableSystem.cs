/*
 * Variables with any other name are dropped, and every collected entity is flagged isDestroy so
 * that DestroyEntitySystem, later in the same frame, removes it.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    /// <summary>
    /// Hands the room variable "gameState" on to the GameState of the room entity (made here when
    /// the context has none yet).
    /// </summary>
    public class RoomVariableSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public RoomVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.RoomVariable);
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasRoomVariable;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            foreach (var entity in entities)
            {
                var variable = entity.roomVariable.value;
                if (variable.Name == "gameState")
                {
                    // Setting the flag first makes sure there is a room entity for roomEntity to
                    // return on the next line.
                    _contexts.ludo.isRoom = true;
                    _contexts.ludo.roomEntity.ReplaceGameState(variable.GetStringValue());
                }
                // This is flagged whatever the variable's name, so no RoomVariable entity outlives
                // the frame's cleanup.
                entity.isDestroy = true;
            }
        }
    }
}
