/*
 * Calls the timeouts listeners stored on a Ludo entity whenever that entity gains a Timeouts
 * component.
 */
using Entitas;
using UnityEngine;

public sealed class TimeoutsEventSystem : ReactiveSystem<LudoEntity> {

    readonly System.Collections.Generic.List<ITimeoutsListener> _listenerBuffer;

    public TimeoutsEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new System.Collections.Generic.List<ITimeoutsListener>();
    }

    protected override ICollector<LudoEntity>  GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.Timeouts.Added());
    }

    protected override bool  Filter(LudoEntity entity) {
        // Skips entities that lost Timeouts before execution or carry no listener component, so
        // neither read below fails.
        return entity.hasTimeouts && entity.hasTimeoutsListener;
    }

    protected override void  Execute(System.Collections.Generic.List<LudoEntity> entities) {
        foreach (var e in entities) {
            var comp = e.timeouts;
            _listenerBuffer.Clear();
            // Iterating a copy lets a callback change the entity's listener list without
            // disturbing this loop.
            _listenerBuffer.AddRange(e.timeoutsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnTimeouts(e, comp.Value);
            }
        }
    }
}
