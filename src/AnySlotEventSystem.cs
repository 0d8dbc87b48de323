/*
 * Raises an any-event for each ludo entity that gains a Slot component, calling the listeners held
 * by every entity in the listener group with the changed entity and its slot value. The group is
 * read into the reused buffer again for each changed entity, so listener entities added during a
 * callback are reached from the next changed entity on.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySlotEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<IAnySlotListener> _listenerBuffer;

    public AnySlotEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.AnySlotListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<IAnySlotListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.Slot.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasSlot;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.slot;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySlotListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySlot(e, component.value);
                }
            }
        }
    }
}
