/*
 * Delivers PlayerProfilePic additions to the listeners stored on the same ludo entity, passing the
 * component's Value. The listener list is copied into a reused buffer before the calls, so edits
 * made by a listener affect only later events.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerProfilePicEventSystem : ReactiveSystem<LudoEntity> {

    readonly List<ILudoPlayerProfilePicListener> _listenerBuffer;

    public LudoPlayerProfilePicEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new List<ILudoPlayerProfilePicListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.PlayerProfilePic.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        // Entities with a picture but no listener component are dropped here, so no one is
        // notified for them.
        return entity.hasPlayerProfilePic && entity.hasLudoPlayerProfilePicListener;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerProfilePic;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.ludoPlayerProfilePicListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerProfilePic(e, component.Value);
            }
        }
    }
}
