/*
 * Holds the game's three contexts and a shared instance that is built on first read. The
 * constructor creates the ludo, network and scoreGames contexts. It then registers on ludo a
 * primary index over entities that have a PlayerId, keyed by that component's Value, which
 * GetEntityWithPlayerId casts back and searches.
 */
#pragma warning disable

public partial class Contexts {

    static Contexts _sharedInstance;

    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        // Assigning null here makes the next read of sharedInstance build a fresh Contexts.
        set { _sharedInstance = value; }
    }

    public const string PlayerId = "PlayerId";

    public LudoContext ludo { get; set; }
    public NetworkContext network { get; set; }
    public ScoreGamesContext scoreGames { get; set; }

    public Contexts() {
        ludo = new LudoContext();
        network = new NetworkContext();
        scoreGames = new ScoreGamesContext();

        ludo.AddEntityIndex(new Entitas.PrimaryEntityIndex<LudoEntity, string>(
            PlayerId,
            ludo.GetGroup(LudoMatcher.PlayerId),
            (e, c) => ((PlayerIdComponent)c).Value));
    }
}

public static class ContextsExtensions {

    /// <summary>
    /// Gives null when no entity has that id, and PlayerVariableSystem checks for that before using
    /// the result.
    /// </summary>
    public static LudoEntity GetEntityWithPlayerId(this LudoContext context, string Value) {
        return ((Entitas.PrimaryEntityIndex<LudoEntity, string>)context.GetEntityIndex(Contexts.PlayerId)).GetEntity(Value);
    }
}
#pragma warning restore
