/*
 * Broadcasts each StartCountDown component added in the ludo context: every listener on every
 * entity in the listener group receives the changed entity and the component's value. Nothing is
 * called when the group is empty.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyStartCountDownEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<IAnyStartCountDownListener> _listenerBuffer;

    public AnyStartCountDownEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnyStartCountDownListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnyStartCountDownListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.StartCountDown.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        // Checked again when Execute runs, since the component can be removed between collection
        // and execution; such entities are dropped instead of failing on e.startCountDown.
        return entity.hasStartCountDown;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.startCountDown;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyStartCountDownListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStartCountDown(e, component.value);
                }
            }
        }
    }
}
