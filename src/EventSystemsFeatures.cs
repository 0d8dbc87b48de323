/*
 * Bundles each context's event systems into one Feature per context, so a single Add wires them
 * all into the system tree, and destroys flagged entities at cleanup. A Feature runs its systems
 * in the order they were added, so within a frame the listeners of earlier systems are called
 * first. LudoSystems adds the Ludo and Network bundles and puts DestroyEntitySystem after the
 * systems that set isDestroy.
 */
using System.Collections.Generic;
using Entitas;

public sealed class LudoEventSystems : Feature {

    public LudoEventSystems(Contexts contexts) {
        Add(new AnySlotEventSystem(contexts));
        Add(new AnyStartCountDownEventSystem(contexts));
        Add(new LudoAnyGameOverEventSystem(contexts));
        Add(new LudoAnyGameStateEventSystem(contexts));
        Add(new LudoAnyHandIdEventSystem(contexts));
        Add(new LudoAnyResetGameEventSystem(contexts));
        Add(new LudoAnyTimeEventSystem(contexts));
        Add(new LudoPlayerChipsEventSystem(contexts));
        Add(new LudoPlayerNameEventSystem(contexts));
        Add(new LudoPlayerProfilePicEventSystem(contexts));
        Add(new TimeoutsEventSystem(contexts));
    }
}

public sealed class NetworkEventSystems : Feature {

    public NetworkEventSystems(Contexts contexts) {
        Add(new AnySFSObjectVarEventSystem(contexts));
        Add(new AnyUserCountEventSystem(contexts));
        Add(new PlayerCardsEventSystem(contexts));
        Add(new PlayerLastActionEventSystem(contexts));
        Add(new PlayerPackEventSystem(contexts));
    }
}

public sealed class ScoreGamesEventSystems : Feature {

    public ScoreGamesEventSystems(Contexts contexts) {
        Add(new ScoreGamesAnyGameOverEventSystem(contexts));
        Add(new ScoreGamesAnyGameStateEventSystem(contexts));
        Add(new ScoreGamesAnyHandIdEventSystem(contexts));
        Add(new ScoreGamesAnyResetGameEventSystem(contexts));
        Add(new ScoreGamesAnyTimeEventSystem(contexts));
        Add(new ScoreGamesPlayerChipsEventSystem(contexts));
        Add(new ScoreGamesPlayerNameEventSystem(contexts));
        Add(new ScoreGamesPlayerProfilePicEventSystem(contexts));
        Add(new PlayerScoreEventSystem(contexts));
        Add(new PlayerGameCompleteEventSystem(contexts));
    }
}

// Destroys, at the end of each frame, every entity flagged isDestroy in the ludo, network and scoreGames contexts.
public sealed class DestroyEntitySystem : ICleanupSystem {

    readonly IGroup<LudoEntity> _ludo;
    readonly IGroup<NetworkEntity> _network;
    readonly IGroup<ScoreGamesEntity> _scoreGames;
    /// <summary>
    /// These lists are reused on every Cleanup, so gathering the entities to destroy allocates no
    /// new list each frame.
    /// </summary>
    readonly List<LudoEntity> _ludoBuffer = new List<LudoEntity>();
    readonly List<NetworkEntity> _networkBuffer = new List<NetworkEntity>();
    readonly List<ScoreGamesEntity> _scoreGamesBuffer = new List<ScoreGamesEntity>();

    public DestroyEntitySystem(Contexts contexts) {
        _ludo = contexts.ludo.GetGroup(LudoMatcher.Destroy);
        _network = contexts.network.GetGroup(NetworkMatcher.Destroy);
        _scoreGames = contexts.scoreGames.GetGroup(ScoreGamesMatcher.Destroy);
    }

    public void Cleanup() {
        // Each group is copied into its buffer first because Destroy takes the entity out of the
        // group, and walking the live group while it shrinks would change it during the loop. For
        // example, PlayerVariableSystem flags each variable entity it has handled, and that entity
        // is destroyed here in the same frame.
        foreach (var e in _ludo.GetEntities(_ludoBuffer)) e.Destroy();
        foreach (var e in _network.GetEntities(_networkBuffer)) e.Destroy();
        foreach (var e in _scoreGames.GetEntities(_scoreGamesBuffer)) e.Destroy();
    }
}
