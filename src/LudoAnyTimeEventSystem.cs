/*
 * Pushes each Time addition in the ludo context to every any-listener, with the changed entity and
 * its time value. Listener entities come from a group, and each of their listeners is called once
 * per changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyTimeEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyTimeListener> _listenerBuffer;

    public LudoAnyTimeEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyTimeListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyTimeListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.Time.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasTime;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            // Taken before any callback, so listeners that replace Time still hand later listeners
            // the value captured here.
            var component = e.time;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyTimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyTime(e, component.value);
                }
            }
        }
    }
}
