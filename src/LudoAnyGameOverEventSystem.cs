/*
 * Announces GameOver flag additions in the ludo context to every any-listener in the listener
 * group. GameOver carries no data, so listeners receive only the flagged entity; Filter drops
 * entities whose flag was cleared before Execute runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyGameOverEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyGameOverListener> _listenerBuffer;

    public LudoAnyGameOverEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyGameOverListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyGameOverListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.GameOver.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.isGameOver;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            // The same entity buffer is refilled for each flagged entity, so it holds the listener
            // entities present at that moment.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyGameOverListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameOver(e);
                }
            }
        }
    }
}
