/*
 * Notifies the listeners attached to a ludo entity when that same entity gains a PlayerChips
 * component, passing its value. No group is used: an entity without its own listener component is
 * filtered out and nobody is told.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerChipsEventSystem : ReactiveSystem<LudoEntity> {

    readonly List<ILudoPlayerChipsListener> _listenerBuffer;

    public LudoPlayerChipsEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new List<ILudoPlayerChipsListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.PlayerChips.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasPlayerChips && entity.hasLudoPlayerChipsListener;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerChips;
            _listenerBuffer.Clear();
            // Copied, so changes a callback makes to the listener list only apply to later events.
            _listenerBuffer.AddRange(e.ludoPlayerChipsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerChips(e, component.value);
            }
        }
    }
}
