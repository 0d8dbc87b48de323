/*
 * Tells a score-games entity's own listeners when it gains a PlayerGameComplete component, passing
 * the component's value. Filter requires both that component and the listener component when
 * Execute runs, so an entity that lost either since collection is skipped.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerGameCompleteEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly List<IPlayerGameCompleteListener> _listenerBuffer;

    public PlayerGameCompleteEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listenerBuffer = new List<IPlayerGameCompleteListener>();
    }

    protected override ICollector<ScoreGamesEntity> GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.PlayerGameComplete.Added());
    }

    protected override bool Filter(ScoreGamesEntity entity) {
        return entity.hasPlayerGameComplete && entity.hasPlayerGameCompleteListener;
    }

    protected override void Execute(List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerGameComplete;
            // Emptied before filling so listeners of the previous entity are not called again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.playerGameCompleteListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerGameComplete(e, component.value);
            }
        }
    }
}
