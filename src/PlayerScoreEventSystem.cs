/*
 * Reports PlayerScore additions on a score-games entity to that entity's own listeners, passing
 * the score value. No listener group is kept; the listener component must sit on the scored entity
 * itself.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerScoreEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly List<IPlayerScoreListener> _listenerBuffer;

    public PlayerScoreEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listenerBuffer = new List<IPlayerScoreListener>();
    }

    protected override ICollector<ScoreGamesEntity> GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.PlayerScore.Added());
    }

    protected override bool Filter(ScoreGamesEntity entity) {
        return entity.hasPlayerScore && entity.hasPlayerScoreListener;
    }

    protected override void Execute(List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerScore;
            _listenerBuffer.Clear();
            // Copy taken per entity, so listener changes made while one entity is handled show up
            // for the next.
            _listenerBuffer.AddRange(e.playerScoreListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerScore(e, component.value);
            }
        }
    }
}
