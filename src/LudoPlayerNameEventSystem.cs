/*
 * Calls the ludo entity's own listeners when that entity gains a PlayerName component, giving them
 * the name value. Filter needs both components at run time; if either was removed after collection
 * the entity is skipped.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoPlayerNameEventSystem : ReactiveSystem<LudoEntity> {

    readonly List<ILudoPlayerNameListener> _listenerBuffer;

    public LudoPlayerNameEventSystem(Contexts contexts) : base(contexts.ludo) {
        _listenerBuffer = new List<ILudoPlayerNameListener>();
    }

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) {
        return context.CreateCollector(LudoMatcher.PlayerName.Added());
    }

    protected override bool Filter(LudoEntity entity) {
        return entity.hasPlayerName && entity.hasLudoPlayerNameListener;
    }

    protected override void Execute(List<LudoEntity> entities) {
        foreach (var e in entities) {
            // Read once, so every listener in this pass gets the same component even if one
            // replaces it.
            var component = e.playerName;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.ludoPlayerNameListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerName(e, component.value);
            }
        }
    }
}
