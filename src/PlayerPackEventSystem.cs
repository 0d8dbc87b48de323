/*
 * Notifies a network entity's own listeners when its PlayerPack flag is set, passing only the
 * entity since the flag holds no data. Filter drops it if the flag was cleared or no listener
 * component remains.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerPackEventSystem : ReactiveSystem<NetworkEntity> {

    readonly List<IPlayerPackListener> _listenerBuffer;

    public PlayerPackEventSystem(Contexts contexts) : base(contexts.network) {
        _listenerBuffer = new List<IPlayerPackListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.PlayerPack.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.isPlayerPack && entity.hasPlayerPackListener;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            // Snapshot of the listeners, so callbacks that edit the list leave this loop intact.
            _listenerBuffer.AddRange(e.playerPackListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerPack(e);
            }
        }
    }
}
