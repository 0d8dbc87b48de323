/// <summary>
/// Sets up the Network context for the Entitas entity framework. NetworkComponentsLookup gives each
/// component type a fixed integer index. NetworkMatcher turns each index into a matcher that is
/// built on first read and cached. NetworkContext uses four of those matchers (Connection,
/// ConnectionConfigs, UserCount, WinParticlesPanel) to find, create, replace or destroy the single
/// entity that holds each of those components. All three parts share the index constants, so the
/// constants, the name array and the type array must stay aligned position by position.
/// </summary>
public sealed class NetworkMatcher
{
    /// <summary>
    /// Backing caches for the matcher properties below; each stays null until its property is first
    /// read, then holds the matcher returned on every later read.
    /// </summary>
    static Entitas.IMatcher<NetworkEntity> _matcherAnyDistributeCardListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnyDoubleVarListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnyIntVarListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnyPingPongCommandListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnySFSArrayVarListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnySFSObjectVarListener;
    static Entitas.IMatcher<NetworkEntity> _matcherAnyUserCountListener;
    static Entitas.IMatcher<NetworkEntity> _matcherCommand;
    static Entitas.IMatcher<NetworkEntity> _matcherConnection;
    static Entitas.IMatcher<NetworkEntity> _matcherConnectionConfigs;
    static Entitas.IMatcher<NetworkEntity> _matcherDestroy;
    static Entitas.IMatcher<NetworkEntity> _matcherDistributeCard;
    static Entitas.IMatcher<NetworkEntity> _matcherDoubleVar;
    static Entitas.IMatcher<NetworkEntity> _matcherIntVar;
    static Entitas.IMatcher<NetworkEntity> _matcherLeaveRoomCommand;
    static Entitas.IMatcher<NetworkEntity> _matcherObjectMessage;
    static Entitas.IMatcher<NetworkEntity> _matcherPingPongCommand;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerCards;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerCardsListener;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerLastAction;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerLastActionListener;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerPack;
    static Entitas.IMatcher<NetworkEntity> _matcherPlayerPackListener;
    static Entitas.IMatcher<NetworkEntity> _matcherRoomName;
    static Entitas.IMatcher<NetworkEntity> _matcherSFSArrayVar;
    static Entitas.IMatcher<NetworkEntity> _matcherSFSObjectVar;
    static Entitas.IMatcher<NetworkEntity> _matcherTurnTime;
    static Entitas.IMatcher<NetworkEntity> _matcherUserCount;
    static Entitas.IMatcher<NetworkEntity> _matcherWinParticlesPanel;

    /// <summary>
    /// Matcher for entities holding component index 0; it is the first of the single-component
    /// matchers, which are all built by the same lazy pattern.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnyDistributeCardListener {
        get {
            // Builds the matcher only on the first read; later reads skip this block, so every
            // caller gets the same instance rather than a fresh one.
            if (_matcherAnyDistributeCardListener == null) {
                // AllOf returns the IAllOfMatcher interface; the cast to the concrete Matcher
                // class is needed to reach the componentNames field set on the next line.
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnyDistributeCardListener);
                // Hands the matcher the lookup's name table so it can describe itself by component
                // name instead of by bare index.
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                // Stored after componentNames is set, so a later read returns the fully prepared
                // matcher.
                _matcherAnyDistributeCardListener = matcher;
            }

            return _matcherAnyDistributeCardListener;
        }
    }

    /// <summary>
    /// Matches index 1 (AnyDoubleVarListener) and is cached after the first read like the others.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnyDoubleVarListener {
        get {
            if (_matcherAnyDoubleVarListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnyDoubleVarListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnyDoubleVarListener = matcher;
            }

            return _matcherAnyDoubleVarListener;
        }
    }

    /// <summary>
    /// Index 2; reading this property builds only its own cache entry, and the other fields stay
    /// null until they are read.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnyIntVarListener {
        get {
            if (_matcherAnyIntVarListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnyIntVarListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnyIntVarListener = matcher;
            }

            return _matcherAnyIntVarListener;
        }
    }

    /// <summary>
    /// Index 3; each property checks only its own backing field, so the caches fill independently
    /// in whatever order they are read.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnyPingPongCommandListener {
        get {
            if (_matcherAnyPingPongCommandListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnyPingPongCommandListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnyPingPongCommandListener = matcher;
            }

            return _matcherAnyPingPongCommandListener;
        }
    }

    /// <summary>
    /// Index 4; it requires only this one component, so an entity that also has other components
    /// still matches.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnySFSArrayVarListener {
        get {
            if (_matcherAnySFSArrayVarListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnySFSArrayVarListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnySFSArrayVarListener = matcher;
            }

            return _matcherAnySFSArrayVarListener;
        }
    }

    /// <summary>
    /// Index 5; the returned object is shared by every caller, so further conditions belong in a
    /// new matcher built through AllOf or AnyOf below.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnySFSObjectVarListener {
        get {
            if (_matcherAnySFSObjectVarListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnySFSObjectVarListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnySFSObjectVarListener = matcher;
            }

            return _matcherAnySFSObjectVarListener;
        }
    }

    /// <summary>
    /// Index 6, the last of the entries whose names begin with Any.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> AnyUserCountListener {
        get {
            if (_matcherAnyUserCountListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.AnyUserCountListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherAnyUserCountListener = matcher;
            }

            return _matcherAnyUserCountListener;
        }
    }

    /// <summary>
    /// Index 7; matches Command entities, using the same null-check-then-build sequence as every
    /// property in this class.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> Command {
        get {
            if (_matcherCommand == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.Command);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherCommand = matcher;
            }

            return _matcherCommand;
        }
    }

    /// <summary>
    /// Index 8; NetworkContext builds its Connection group from this matcher and expects that group
    /// to hold at most one entity.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> Connection {
        get {
            if (_matcherConnection == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.Connection);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherConnection = matcher;
            }

            return _matcherConnection;
        }
    }

    /// <summary>
    /// Index 9; backs the context's connectionConfigsEntity lookup.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> ConnectionConfigs {
        get {
            if (_matcherConnectionConfigs == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.ConnectionConfigs);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherConnectionConfigs = matcher;
            }

            return _matcherConnectionConfigs;
        }
    }

    /// <summary>
    /// Index 10; matches entities carrying the Destroy component, which is separate from the
    /// Entity.Destroy() calls that the context's Remove helpers make.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.Destroy);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    /// <summary>
    /// Index 11; distinct from index 0, so it matches listener entities only if they also hold
    /// DistributeCard.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> DistributeCard {
        get {
            if (_matcherDistributeCard == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.DistributeCard);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherDistributeCard = matcher;
            }

            return _matcherDistributeCard;
        }
    }

    /// <summary>
    /// Index 12 (DoubleVar), a plain single-index matcher.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> DoubleVar {
        get {
            if (_matcherDoubleVar == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.DoubleVar);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherDoubleVar = matcher;
            }

            return _matcherDoubleVar;
        }
    }

    /// <summary>
    /// Index 13 (IntVar), a plain single-index matcher.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> IntVar {
        get {
            if (_matcherIntVar == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.IntVar);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherIntVar = matcher;
            }

            return _matcherIntVar;
        }
    }

    /// <summary>
    /// Index 14; matches entities holding LeaveRoomCommand.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> LeaveRoomCommand {
        get {
            if (_matcherLeaveRoomCommand == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.LeaveRoomCommand);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherLeaveRoomCommand = matcher;
            }

            return _matcherLeaveRoomCommand;
        }
    }

    /// <summary>
    /// Index 15; matches entities holding ObjectMessage.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> ObjectMessage {
        get {
            if (_matcherObjectMessage == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.ObjectMessage);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherObjectMessage = matcher;
            }

            return _matcherObjectMessage;
        }
    }

    /// <summary>
    /// Index 16; distinct from AnyPingPongCommandListener at index 3.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PingPongCommand {
        get {
            if (_matcherPingPongCommand == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PingPongCommand);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPingPongCommand = matcher;
            }

            return _matcherPingPongCommand;
        }
    }

    /// <summary>
    /// Index 17; entities with PlayerCards match whether or not they also carry PlayerCardsListener
    /// at index 18.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerCards {
        get {
            if (_matcherPlayerCards == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerCards);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerCards = matcher;
            }

            return _matcherPlayerCards;
        }
    }

    /// <summary>
    /// Index 18; requires the listener component only, not PlayerCards itself.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerCardsListener {
        get {
            if (_matcherPlayerCardsListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerCardsListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerCardsListener = matcher;
            }

            return _matcherPlayerCardsListener;
        }
    }

    /// <summary>
    /// Index 19 (PlayerLastAction).
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerLastAction {
        get {
            if (_matcherPlayerLastAction == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerLastAction);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerLastAction = matcher;
            }

            return _matcherPlayerLastAction;
        }
    }

    /// <summary>
    /// Index 20; the listener entry paired by name with index 19.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerLastActionListener {
        get {
            if (_matcherPlayerLastActionListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerLastActionListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerLastActionListener = matcher;
            }

            return _matcherPlayerLastActionListener;
        }
    }

    /// <summary>
    /// Index 21 (PlayerPack).
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerPack {
        get {
            if (_matcherPlayerPack == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerPack);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerPack = matcher;
            }

            return _matcherPlayerPack;
        }
    }

    /// <summary>
    /// Index 22; the listener entry paired by name with index 21.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> PlayerPackListener {
        get {
            if (_matcherPlayerPackListener == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.PlayerPackListener);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherPlayerPackListener = matcher;
            }

            return _matcherPlayerPackListener;
        }
    }

    /// <summary>
    /// Index 23 (RoomName).
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> RoomName {
        get {
            if (_matcherRoomName == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.RoomName);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherRoomName = matcher;
            }

            return _matcherRoomName;
        }
    }

    /// <summary>
    /// Index 24; separate from AnySFSArrayVarListener at index 4.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> SFSArrayVar {
        get {
            if (_matcherSFSArrayVar == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.SFSArrayVar);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherSFSArrayVar = matcher;
            }

            return _matcherSFSArrayVar;
        }
    }

    /// <summary>
    /// Index 25; separate from AnySFSObjectVarListener at index 5.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> SFSObjectVar {
        get {
            if (_matcherSFSObjectVar == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.SFSObjectVar);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherSFSObjectVar = matcher;
            }

            return _matcherSFSObjectVar;
        }
    }

    /// <summary>
    /// Index 26 (TurnTime).
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> TurnTime {
        get {
            if (_matcherTurnTime == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.TurnTime);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherTurnTime = matcher;
            }

            return _matcherTurnTime;
        }
    }

    /// <summary>
    /// Index 27; backs the context's userCountEntity lookup.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> UserCount {
        get {
            if (_matcherUserCount == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.UserCount);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherUserCount = matcher;
            }

            return _matcherUserCount;
        }
    }

    /// <summary>
    /// Index 28, the highest index; backs the context's winParticlesPanelEntity lookup.
    /// </summary>
    public static Entitas.IMatcher<NetworkEntity> WinParticlesPanel {
        get {
            if (_matcherWinParticlesPanel == null) {
                var matcher = (Entitas.Matcher<NetworkEntity>)Entitas.Matcher<NetworkEntity>.AllOf(NetworkComponentsLookup.WinParticlesPanel);
                matcher.componentNames = NetworkComponentsLookup.componentNames;
                _matcherWinParticlesPanel = matcher;
            }

            return _matcherWinParticlesPanel;
        }
    }

    /// <summary>
    /// Builds a fresh matcher that requires every listed index; for example AllOf(17, 21) matches
    /// entities with both PlayerCards and PlayerPack. Unlike the properties above, it is not cached
    /// and is not given componentNames.
    /// </summary>
    public static Entitas.IAllOfMatcher<NetworkEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<NetworkEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, for example AllOf(NetworkMatcher.Command,
    /// NetworkMatcher.Destroy), into one that requires all of their components.
    /// </summary>
    public static Entitas.IAllOfMatcher<NetworkEntity> AllOf(params Entitas.IMatcher<NetworkEntity>[] matchers) {
        return Entitas.Matcher<NetworkEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity holding at least one of the listed indices; the IAnyOfMatcher result lets
    /// a NoneOf condition be chained on.
    /// </summary>
    public static Entitas.IAnyOfMatcher<NetworkEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<NetworkEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based form of the index overload; for example AnyOf(NetworkMatcher.IntVar,
    /// NetworkMatcher.DoubleVar) matches entities with either value component.
    /// </summary>
    public static Entitas.IAnyOfMatcher<NetworkEntity> AnyOf(params Entitas.IMatcher<NetworkEntity>[] matchers) {
        return Entitas.Matcher<NetworkEntity>.AnyOf(matchers);
    }
}

/// <summary>
/// Entitas context that owns all Network entities; the helpers below treat four components as
/// unique, each living on at most one entity found through its NetworkMatcher group.
/// </summary>
public sealed class NetworkContext : Entitas.Context<NetworkEntity>
{
    /// <summary>
    /// Passes, in order: the component count (29) that sizes each entity's component storage, a
    /// starting creation index of 0, a ContextInfo carrying the context name plus the name and type
    /// tables, a factory giving each entity a SafeAERC reference counter, and a factory that
    /// creates new NetworkEntity instances.
    /// </summary>
    public NetworkContext()
        : base(
            NetworkComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Network",
                NetworkComponentsLookup.componentNames,
                NetworkComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new NetworkEntity()
        ) {
    }

    /// <summary>
    /// Finds the one entity with a Connection component; GetSingleEntity yields null when the group
    /// is empty and throws when the group holds more than one entity.
    /// </summary>
    public NetworkEntity connectionEntity { get { return GetGroup(NetworkMatcher.Connection).GetSingleEntity(); } }
    /// <summary>
    /// Reads the component through connectionEntity, so it may only be used when hasConnection is
    /// true; with no such entity this dereferences null and throws.
    /// </summary>
    public ConnectionComponent connection { get { return connectionEntity.connection; } }
    /// <summary>
    /// Derives presence from the single-entity lookup, so no separate flag has to be kept in step.
    /// </summary>
    public bool hasConnection { get { return connectionEntity != null; } }

    /// <summary>
    /// Creates a new entity holding the given SmartFox instance as its Connection component and
    /// returns it; it refuses to make a second one, which keeps the one-entity rule that
    /// GetSingleEntity relies on.
    /// </summary>
    public NetworkEntity SetConnection(Sfs2X.SmartFox newValue) {
        // Checked before CreateEntity, so a failing call creates no entity.
        if (hasConnection) {
            throw new Entitas.EntitasException("Could not set Connection!\n" + this + " already has an entity with ConnectionComponent!",
                "You should check if the context already has a connectionEntity before setting it or use context.ReplaceConnection().");
        }
        var entity = CreateEntity();
        entity.AddConnection(newValue);
        return entity;
    }

    /// <summary>
    /// With no Connection entity yet, this goes through SetConnection; otherwise it swaps the
    /// component value on the existing entity, so that entity keeps its identity.
    /// </summary>
    public void ReplaceConnection(Sfs2X.SmartFox newValue) {
        var entity = connectionEntity;
        if (entity == null) {
            entity = SetConnection(newValue);
        } else {
            entity.ReplaceConnection(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity rather than only removing the component, so any other components
    /// on it go too; a Connection entity must already exist.
    /// </summary>
    public void RemoveConnection() {
        connectionEntity.Destroy();
    }

    /// <summary>
    /// Same single-entity lookup as connectionEntity, keyed on the ConnectionConfigs matcher (index
    /// 9).
    /// </summary>
    public NetworkEntity connectionConfigsEntity { get { return GetGroup(NetworkMatcher.ConnectionConfigs).GetSingleEntity(); } }
    /// <summary>
    /// Valid only while hasConnectionConfigs is true, for the same reason as connection.
    /// </summary>
    public ConnectionConfigsComponent connectionConfigs { get { return connectionConfigsEntity.connectionConfigs; } }
    public bool hasConnectionConfigs { get { return connectionConfigsEntity != null; } }

    /// <summary>
    /// Throws EntitasException if a ConnectionConfigs entity already exists; the second message
    /// argument is the hint text attached to that exception.
    /// </summary>
    public NetworkEntity SetConnectionConfigs(ConnectionConfigs newValue) {
        if (hasConnectionConfigs) {
            throw new Entitas.EntitasException("Could not set ConnectionConfigs!\n" + this + " already has an entity with ConnectionConfigsComponent!",
                "You should check if the context already has a connectionConfigsEntity before setting it or use context.ReplaceConnectionConfigs().");
        }
        var entity = CreateEntity();
        entity.AddConnectionConfigs(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity on first use and updates it afterwards, so callers need not check
    /// hasConnectionConfigs first.
    /// </summary>
    public void ReplaceConnectionConfigs(ConnectionConfigs newValue) {
        var entity = connectionConfigsEntity;
        if (entity == null) {
            entity = SetConnectionConfigs(newValue);
        } else {
            entity.ReplaceConnectionConfigs(newValue);
        }
    }

    /// <summary>
    /// Requires an existing ConnectionConfigs entity and destroys that entity as a whole.
    /// </summary>
    public void RemoveConnectionConfigs() {
        connectionConfigsEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the entity holding the UserCount component (index 27).
    /// </summary>
    public NetworkEntity userCountEntity { get { return GetGroup(NetworkMatcher.UserCount).GetSingleEntity(); } }
    public UserCountComponent userCount { get { return userCountEntity.userCount; } }
    public bool hasUserCount { get { return userCountEntity != null; } }

    /// <summary>
    /// Wraps the int in a new UserCount entity; a second call while one exists throws instead of
    /// creating a duplicate.
    /// </summary>
    public NetworkEntity SetUserCount(int newValue) {
        if (hasUserCount) {
            throw new Entitas.EntitasException("Could not set UserCount!\n" + this + " already has an entity with UserCountComponent!",
                "You should check if the context already has a userCountEntity before setting it or use context.ReplaceUserCount().");
        }
        var entity = CreateEntity();
        entity.AddUserCount(newValue);
        return entity;
    }

    /// <summary>
    /// For example, ReplaceUserCount(3) on a context with no count creates the entity through
    /// SetUserCount, and a following ReplaceUserCount(4) changes the value on that same entity.
    /// </summary>
    public void ReplaceUserCount(int newValue) {
        var entity = userCountEntity;
        if (entity == null) {
            entity = SetUserCount(newValue);
        } else {
            entity.ReplaceUserCount(newValue);
        }
    }

    /// <summary>
    /// Requires that a UserCount entity exists; afterwards hasUserCount reads false and
    /// SetUserCount may be called again.
    /// </summary>
    public void RemoveUserCount() {
        userCountEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the entity holding the WinParticlesPanel component (index 28), which stores a
    /// Unity GameObject reference.
    /// </summary>
    public NetworkEntity winParticlesPanelEntity { get { return GetGroup(NetworkMatcher.WinParticlesPanel).GetSingleEntity(); } }
    public WinParticlesPanelComponent winParticlesPanel { get { return winParticlesPanelEntity.winParticlesPanel; } }
    public bool hasWinParticlesPanel { get { return winParticlesPanelEntity != null; } }

    /// <summary>
    /// Stores the GameObject reference on a new entity; it throws if a WinParticlesPanel entity is
    /// already present.
    /// </summary>
    public NetworkEntity SetWinParticlesPanel(UnityEngine.GameObject newValue) {
        if (hasWinParticlesPanel) {
            throw new Entitas.EntitasException("Could not set WinParticlesPanel!\n" + this + " already has an entity with WinParticlesPanelComponent!",
                "You should check if the context already has a winParticlesPanelEntity before setting it or use context.ReplaceWinParticlesPanel().");
        }
        var entity = CreateEntity();
        entity.AddWinParticlesPanel(newValue);
        return entity;
    }

    /// <summary>
    /// Same create-or-update sequence as the other Replace helpers, keyed on index 28.
    /// </summary>
    public void ReplaceWinParticlesPanel(UnityEngine.GameObject newValue) {
        var entity = winParticlesPanelEntity;
        if (entity == null) {
            entity = SetWinParticlesPanel(newValue);
        } else {
            entity.ReplaceWinParticlesPanel(newValue);
        }
    }

    /// <summary>
    /// Requires the entity to exist, as with the other Remove helpers.
    /// </summary>
    public void RemoveWinParticlesPanel() {
        winParticlesPanelEntity.Destroy();
    }
}

/// <summary>
/// Fixed index table shared by the matchers and the context; each constant is both the component's
/// slot on an entity and its position in componentNames and componentTypes.
/// </summary>
public static class NetworkComponentsLookup
{
    /// <summary>
    /// Indices run from 0 to 28 without gaps and follow the alphabetical order of the names.
    /// </summary>
    public const int AnyDistributeCardListener = 0;
    public const int AnyDoubleVarListener = 1;
    public const int AnyIntVarListener = 2;
    public const int AnyPingPongCommandListener = 3;
    public const int AnySFSArrayVarListener = 4;
    public const int AnySFSObjectVarListener = 5;
    public const int AnyUserCountListener = 6;
    public const int Command = 7;
    public const int Connection = 8;
    public const int ConnectionConfigs = 9;
    public const int Destroy = 10;
    public const int DistributeCard = 11;
    public const int DoubleVar = 12;
    public const int IntVar = 13;
    public const int LeaveRoomCommand = 14;
    public const int ObjectMessage = 15;
    public const int PingPongCommand = 16;
    public const int PlayerCards = 17;
    public const int PlayerCardsListener = 18;
    public const int PlayerLastAction = 19;
    public const int PlayerLastActionListener = 20;
    public const int PlayerPack = 21;
    public const int PlayerPackListener = 22;
    public const int RoomName = 23;
    public const int SFSArrayVar = 24;
    public const int SFSObjectVar = 25;
    public const int TurnTime = 26;
    public const int UserCount = 27;
    public const int WinParticlesPanel = 28;

    /// <summary>
    /// Number of components, one past the highest index (28 + 1 = 29); the context constructor uses
    /// it to size component storage.
    /// </summary>
    public const int TotalComponents = 29;

    /// <summary>
    /// Names in index order; for example componentNames[8] is "Connection", matching Connection =
    /// 8. The array is given to every cached matcher and to the context's ContextInfo.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyDistributeCardListener",
        "AnyDoubleVarListener",
        "AnyIntVarListener",
        "AnyPingPongCommandListener",
        "AnySFSArrayVarListener",
        "AnySFSObjectVarListener",
        "AnyUserCountListener",
        "Command",
        "Connection",
        "ConnectionConfigs",
        "Destroy",
        "DistributeCard",
        "DoubleVar",
        "IntVar",
        "LeaveRoomCommand",
        "ObjectMessage",
        "PingPongCommand",
        "PlayerCards",
        "PlayerCardsListener",
        "PlayerLastAction",
        "PlayerLastActionListener",
        "PlayerPack",
        "PlayerPackListener",
        "RoomName",
        "SFSArrayVar",
        "SFSObjectVar",
        "TurnTime",
        "UserCount",
        "WinParticlesPanel"
    };

    /// <summary>
    /// Types in the same order; for example componentTypes[27] is UserCountComponent for index 27.
    /// Any change in order would pair an index with the wrong type.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyDistributeCardListenerComponent),
        typeof(AnyDoubleVarListenerComponent),
        typeof(AnyIntVarListenerComponent),
        typeof(AnyPingPongCommandListenerComponent),
        typeof(AnySFSArrayVarListenerComponent),
        typeof(AnySFSObjectVarListenerComponent),
        typeof(AnyUserCountListenerComponent),
        typeof(CommandComponent),
        typeof(ConnectionComponent),
        typeof(ConnectionConfigsComponent),
        typeof(DestroyComponent),
        typeof(DistributeCardComponent),
        typeof(DoubleVarComponent),
        typeof(IntVarComponent),
        typeof(LeaveRoomCommandComponent),
        typeof(ObjectMessageComponent),
        typeof(PingPongCommandComponent),
        typeof(PlayerCardsComponent),
        typeof(PlayerCardsListenerComponent),
        typeof(PlayerLastActionComponent),
        typeof(PlayerLastActionListenerComponent),
        typeof(PlayerPackComponent),
        typeof(PlayerPackListenerComponent),
        typeof(RoomNameComponent),
        typeof(SFSArrayVarComponent),
        typeof(SFSObjectVarComponent),
        typeof(TurnTimeComponent),
        typeof(UserCountComponent),
        typeof(WinParticlesPanelComponent)
    };
}
