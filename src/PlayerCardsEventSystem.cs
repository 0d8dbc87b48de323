/*
 * Informs a network entity's own listeners whenever it gains a PlayerCards component, handing over
 * the cards value. Only listeners on that entity are called; listeners elsewhere in the context
 * are not.
 */
using System.Collections.Generic;
using Entitas;

public sealed class PlayerCardsEventSystem : ReactiveSystem<NetworkEntity> {

    readonly List<IPlayerCardsListener> _listenerBuffer;

    public PlayerCardsEventSystem(Contexts contexts) : base(contexts.network) {
        _listenerBuffer = new List<IPlayerCardsListener>();
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(NetworkMatcher.PlayerCards.Added());
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasPlayerCards && entity.hasPlayerCardsListener;
    }

    protected override void Execute(List<NetworkEntity> entities) {
        foreach (var e in entities) {
            var component = e.playerCards;
            // Cleared per entity because one buffer serves every entity in the batch.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.playerCardsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerCards(e, component.value);
            }
        }
    }
}
