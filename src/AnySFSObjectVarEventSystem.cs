/*
 * Tells every any-listener when a network entity gains an SFSObjectVar component. The collector
 * gathers such entities between runs, and Execute pairs each one with each entity in the listener
 * group, calling each listener held there with the component's name and value. For example, 2
 * changed entities and 3 listener entities holding 2 listeners each make 12 calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnySFSObjectVarEventSystem : ReactiveSystem<NetworkEntity> {

    readonly IGroup<NetworkEntity> _listeners;
    readonly List<NetworkEntity> _entityBuffer;
    readonly List<IAnySFSObjectVarListener> _listenerBuffer;

    public AnySFSObjectVarEventSystem(Contexts contexts) : base(contexts.network) {
        _listeners = contexts.network.GetGroup(NetworkMatcher.AnySFSObjectVarListener);
        _entityBuffer = new List<NetworkEntity>();
        _listenerBuffer = new List<IAnySFSObjectVarListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.SFSObjectVar.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasSFSObjectVar;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            var component = e.sFSObjectVar;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The loop runs over a copy, so a callback that edits this entity's listener list
                // does not alter the current pass.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anySFSObjectVarListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySFSObjectVar(e, component.name, component.value);
                }
            }
        }
    }
}
