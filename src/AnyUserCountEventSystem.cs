/*
 * Forwards UserCount additions in the network context to all any-listeners, calling each one with
 * the changed entity and the component's Value. Listener entities are found through a group, so
 * they need not be the entity whose count changed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyUserCountEventSystem : ReactiveSystem<NetworkEntity> {

    readonly IGroup<NetworkEntity> _listeners;
    readonly List<NetworkEntity> _entityBuffer;
    readonly List<IAnyUserCountListener> _listenerBuffer;

    public AnyUserCountEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnyUserCountListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnyUserCountListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.UserCount.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasUserCount;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            // Captured before the callbacks, so if a listener replaces UserCount, later listeners
            // in this pass still receive the earlier Value.
            var component = e.userCount;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyUserCount(e, component.Value);
                }
            }
        }
    }
}
