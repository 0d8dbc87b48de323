/*
 * Dispatches HandId additions in the ludo context to every any-listener, handing each the changed
 * entity and its hand id value. Both buffers are fields reused on every run instead of lists
 * created per call.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoAnyHandIdEventSystem : ReactiveSystem<LudoEntity> {

    readonly IGroup<LudoEntity> _listeners;
    readonly List<LudoEntity> _entityBuffer;
    readonly List<ILudoAnyHandIdListener> _listenerBuffer;

    public LudoAnyHandIdEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listeners = contexts.ludo.GetGroup(LudoMatcher.LudoAnyHandIdListener);
        _entityBuffer = new List<LudoEntity>();
        _listenerBuffer = new List<ILudoAnyHandIdListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.HandId.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        // Skips entities whose HandId was removed after being collected, so e.handId below is
        // present.
        return entity.hasHandId;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.handId;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.ludoAnyHandIdListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyHandId(e, component.value);
                }
            }
        }
    }
}
