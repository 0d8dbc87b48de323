/*
 * Relays the ResetGame flag from the ludo context to all any-listeners, passing only the flagged
 * entity since the flag holds no value. Filter reads isResetGame when Execute runs, so an entity
 * whose flag was added and then cleared before the run gets no callback.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyResetGameEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyResetGameListener> _listenerBuffer;

    public LudoAnyResetGameEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyResetGameListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyResetGameListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.ResetGame.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.isResetGame;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyResetGameListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Calls go to the buffered copy taken just above, not to the listener
                    // component's own collection.
                    listener.OnAnyResetGame(e);
                }
            }
        }
    }
}
