/*
 * Passes each PlayerLastAction addition on a network entity to the listeners held by that same
 * entity, with the action value. Callbacks run over a snapshot of the listener list, in the order
 * it holds them.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerLastActionEventSystem : ReactiveSystem<NetworkEntity> {

    readonly List<IPlayerLastActionListener> _listenerBuffer;

    public PlayerLastActionEventSystem(Contexts contexts) : base(contexts.network) {
        _listenerBuffer = new List<IPlayerLastActionListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.PlayerLastAction.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasPlayerLastAction && entity.hasPlayerLastActionListener;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            // Captured before the calls, so every listener in this pass sees the same component.
            var component = e.playerLastAction;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.playerLastActionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerLastAction(e, component.value);
            }
        }
    }
}
