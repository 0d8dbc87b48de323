/*
 * Broadcasts GameOver flag additions in the score-games context to every entity in its listener
 * group, calling each listener held there with the flagged entity alone. The group and buffers are
 * created once in the constructor, and the group is read into the entity buffer again for each
 * flagged entity, so listener entities added by a callback are reached on the next one.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ScoreGamesAnyGameOverEventSystem : ReactiveSystem<ScoreGamesEntity> {

    readonly IGroup<ScoreGamesEntity> _listeners;
    readonly List<ScoreGamesEntity> _entityBuffer;
    readonly List<IScoreGamesAnyGameOverListener> _listenerBuffer;

    public ScoreGamesAnyGameOverEventSystem(Contexts contexts) : base(contexts.scoreGames) {
        _listeners = contexts.scoreGames.GetGroup(ScoreGamesMatcher.ScoreGamesAnyGameOverListener);
        _entityBuffer = new List<ScoreGamesEntity>();
        _listenerBuffer = new List<IScoreGamesAnyGameOverListener>();
    }

    protected override ICollector<ScoreGamesEntity> GetTrigger(IContext<ScoreGamesEntity> context) {
        return context.CreateCollector(ScoreGamesMatcher.GameOver.Added());
    }

    protected override bool Filter(ScoreGamesEntity entity) {
        return entity.isGameOver;
    }

    protected override void Execute(List<ScoreGamesEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.scoreGamesAnyGameOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameOver(e);
                }
            }
        }
    }
}
