/*
 * The system collects scoreGames entities as they gain a ButtonClick and reacts to them. It only
 * sets flags: a new network entity gets a leave-room flag, and the click entity gets a Destroy
 * flag that a later cleanup system acts on.
 */
using System.Collections.Generic;
using Entitas;

namespace ScoreGames
{
    /// <summary>
    /// ScoreGames button clicks: BackToLobby becomes a leave-room command on the Network context.
    /// Each click entity is handled once and then destroyed.
    /// </summary>
    public class ScoreGamesButtonClickHandleSystem : ReactiveSystem<ScoreGamesEntity>
    {
        private readonly Contexts _contexts;

        public ScoreGamesButtonClickHandleSystem(Contexts contexts) : base(contexts.scoreGames)
        {
            _contexts = contexts;
        }

        protected override ICollector<ScoreGamesEntity> GetTrigger(IContext<ScoreGamesEntity> context)
        {
            // The matcher alone gives a collector of entities that gained a ButtonClick.
            return context.CreateCollector(ScoreGamesMatcher.ButtonClick);
        }

        protected override bool Filter(ScoreGamesEntity entity)
        {
            // The system checks again because an entity may lose its ButtonClick between
            // collection and Execute.
            return entity.hasButtonClick;
        }

        protected override void Execute(List<ScoreGamesEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The value is matched by type, so a value of another type, or null, only gets its
                // entity destroyed.
                if (entity.buttonClick.value is ButtonType buttonType && buttonType == ButtonType.BackToLobby)
                {
                    // The new network entity carries only the LeaveRoomCommand flag.
                    _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                }
                // Every collected entity gets this flag, whatever button it carries.
                entity.isDestroy = true;
            }
        }
    }
}
