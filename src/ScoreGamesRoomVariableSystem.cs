/*
 * The system works on the scoreGames context through a collector of entities that gained a
 * RoomVariable. It relies on the room entity already existing, which ScoreGamesController sets up
 * before the systems initialize.
 */
using System.Collections.Generic;
using Entitas;

namespace ScoreGames
{
    /// <summary>
    /// The room's "gameState" variable becomes the GameState of the scoreGames room entity; every
    /// room-variable entity is destroyed once read.
    /// </summary>
    public class ScoreGamesRoomVariableSystem : ReactiveSystem<ScoreGamesEntity>
    {
        private readonly Contexts _contexts;

        public ScoreGamesRoomVariableSystem(Contexts contexts) : base(contexts.scoreGames)
        {
            _contexts = contexts;
        }

        protected override ICollector<ScoreGamesEntity> GetTrigger(IContext<ScoreGamesEntity> context)
        {
            return context.CreateCollector(ScoreGamesMatcher.RoomVariable);
        }

        protected override bool Filter(ScoreGamesEntity entity)
        {
            // The system checks again because an entity may lose its RoomVariable between
            // collection and Execute.
            return entity.hasRoomVariable;
        }

        protected override void Execute(List<ScoreGamesEntity> entities)
        {
            foreach (var entity in entities)
            {
                var variable = entity.roomVariable.value;
                // The name is compared exactly, and any other variable is dropped unread.
                if (variable.Name == "gameState")
                {
                    // Replace adds GameState when the room lacks it, and otherwise swaps in the
                    // new string.
                    _contexts.scoreGames.roomEntity.ReplaceGameState(variable.GetStringValue());
                }
                entity.isDestroy = true;
            }
        }
    }
}
