/*
 * Sends each GameState addition in the ludo context to all listeners on all listener-group
 * entities, along with the new state value. With n changed entities and m listeners in total,
 * Execute makes n times m calls, finishing one changed entity before starting the next.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyGameStateEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyGameStateListener> _listenerBuffer;

    public LudoAnyGameStateEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyGameStateListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyGameStateListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.GameState.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasGameState;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.gameState;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared first because the buffer is shared across listener entities and runs;
                // leaving old entries would call those listeners again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyGameStateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGameState(e, component.value);
                }
            }
        }
    }
}
