#pragma warning disable

/// <summary>
/// All members are static, so callers reach the matchers through the type name and never need an
/// instance.
/// </summary>
public sealed class LudoMatcher {

    /// <summary>
    /// Forwards straight to Entitas, which merges the component indices of all the given matchers
    /// into one matcher. An entity passes that matcher only when it has every one of those
    /// components. For example, AllOf(LudoMatcher.Player, LudoMatcher.PlayerId) accepts an entity
    /// carrying both components and rejects one carrying only Player. Unlike the properties below,
    /// the result is built fresh on each call and is not cached.
    /// </summary>
    public static Entitas.IAllOfMatcher<LudoEntity> AllOf(params Entitas.IMatcher<LudoEntity>[] matchers) {
        return Entitas.Matcher<LudoEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Cache slot for the AnySlotListener matcher. It is null until the property is first read and
    /// then stays fixed, since nothing in this class sets it back to null.
    /// </summary>
    static Entitas.IMatcher<LudoEntity> _matcherAnySlotListener;

    public static Entitas.IMatcher<LudoEntity> AnySlotListener {
        get {
            // The null test is the only guard. The first read takes the build branch, and every
            // later read skips it and returns the stored matcher.
            if (_matcherAnySlotListener == null) {
                // AllOf receives a single index, so the matcher requires just this one component.
                // The cast to the concrete Matcher type is needed because componentNames belongs
                // to that class and not to the IAllOfMatcher interface that AllOf returns.
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.AnySlotListener);
                // With the name table attached, Entitas can print this matcher using component
                // names instead of bare numeric indices, which makes group and system output
                // readable when debugging.
                matcher.componentNames = LudoComponentsLookup.componentNames;
                // The matcher is fully set up before it is stored, so a later read never gets one
                // without its names attached.
                _matcherAnySlotListener = matcher;
            }

            // Every read returns the same instance, so callers that compare matchers or use them
            // as keys see one object per component.
            return _matcherAnySlotListener;
        }
    }

    /// <summary>
    /// Each component has its own cache field, so building one matcher never builds or touches any
    /// other. The first read of a property costs one AllOf call, and later reads cost only a null
    /// check.
    /// </summary>
    static Entitas.IMatcher<LudoEntity> _matcherAnyStartCountDownListener;

    public static Entitas.IMatcher<LudoEntity> AnyStartCountDownListener {
        get {
            if (_matcherAnyStartCountDownListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.AnyStartCountDownListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherAnyStartCountDownListener = matcher;
            }

            return _matcherAnyStartCountDownListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherAsset;

    public static Entitas.IMatcher<LudoEntity> Asset {
        get {
            if (_matcherAsset == null) {
                // Same pattern with the Asset index: an entity matches whenever it has that
                // component, whatever other components it also holds.
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Asset);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherAsset = matcher;
            }

            return _matcherAsset;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherButtonClick;

    public static Entitas.IMatcher<LudoEntity> ButtonClick {
        get {
            if (_matcherButtonClick == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ButtonClick);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherButtonClick = matcher;
            }

            return _matcherButtonClick;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherCharacterName;

    public static Entitas.IMatcher<LudoEntity> CharacterName {
        get {
            if (_matcherCharacterName == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.CharacterName);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherCharacterName = matcher;
            }

            return _matcherCharacterName;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherConfigs;

    public static Entitas.IMatcher<LudoEntity> Configs {
        get {
            if (_matcherConfigs == null) {
                // The index comes from the lookup member rather than a literal number, so if
                // LudoComponentsLookup renumbers its components, this matcher follows the change.
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Configs);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherConfigs = matcher;
            }

            return _matcherConfigs;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherDestroy;

    public static Entitas.IMatcher<LudoEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Destroy);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherGameOver;

    public static Entitas.IMatcher<LudoEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.GameOver);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherGameState;

    /// <summary>
    /// A selection that needs, say, both GameState and Time can be built with AllOf(GameState,
    /// Time), and each argument still comes from its own cache.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> GameState {
        get {
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.GameState);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherHandId;

    public static Entitas.IMatcher<LudoEntity> HandId {
        get {
            if (_matcherHandId == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.HandId);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherHandId = matcher;
            }

            return _matcherHandId;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoAnyGameOverListener;

    /// <summary>
    /// Field, property and lookup member share one name throughout. A new component needs a new
    /// field and property in exactly this shape, pointing at its own field and lookup member. A
    /// copied block left with the old field name would hand out another component's cached matcher.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> LudoAnyGameOverListener {
        get {
            if (_matcherLudoAnyGameOverListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyGameOverListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoAnyGameOverListener = matcher;
            }

            return _matcherLudoAnyGameOverListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoAnyGameStateListener;

    public static Entitas.IMatcher<LudoEntity> LudoAnyGameStateListener {
        get {
            if (_matcherLudoAnyGameStateListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyGameStateListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoAnyGameStateListener = matcher;
            }

            return _matcherLudoAnyGameStateListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoAnyHandIdListener;

    public static Entitas.IMatcher<LudoEntity> LudoAnyHandIdListener {
        get {
            if (_matcherLudoAnyHandIdListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyHandIdListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoAnyHandIdListener = matcher;
            }

            return _matcherLudoAnyHandIdListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoAnyResetGameListener;

    public static Entitas.IMatcher<LudoEntity> LudoAnyResetGameListener {
        get {
            if (_matcherLudoAnyResetGameListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyResetGameListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoAnyResetGameListener = matcher;
            }

            return _matcherLudoAnyResetGameListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoAnyTimeListener;

    public static Entitas.IMatcher<LudoEntity> LudoAnyTimeListener {
        get {
            if (_matcherLudoAnyTimeListener == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoAnyTimeListener);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoAnyTimeListener = matcher;
            }

            return _matcherLudoAnyTimeListener;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherLudoSlots;

    /// <summary>
    /// LudoSlots and Slot read different lookup entries despite their similar names, so use the
    /// property that matches the component actually added to the entity.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> LudoSlots {
        get {
            if (_matcherLudoSlots == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.LudoSlots);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherLudoSlots = matcher;
            }

            return _matcherLudoSlots;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherMySlot;

    /// <summary>
    /// MySlot is its own lookup entry, separate from Slot further down. An entity carrying only one
    /// of the two passes only that one's matcher.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> MySlot {
        get {
            if (_matcherMySlot == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.MySlot);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherMySlot = matcher;
            }

            return _matcherMySlot;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerChips;

    public static Entitas.IMatcher<LudoEntity> PlayerChips {
        get {
            if (_matcherPlayerChips == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerChips);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerChips = matcher;
            }

            return _matcherPlayerChips;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayer;

    /// <summary>
    /// Player and PlayerId read different lookup entries, so they are separate matchers. An entity
    /// with only Player fails the PlayerId matcher, and the reverse also holds.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> Player {
        get {
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Player);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerId;

    public static Entitas.IMatcher<LudoEntity> PlayerId {
        get {
            if (_matcherPlayerId == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerId);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerId = matcher;
            }

            return _matcherPlayerId;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerName;

    public static Entitas.IMatcher<LudoEntity> PlayerName {
        get {
            if (_matcherPlayerName == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerName);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerName = matcher;
            }

            return _matcherPlayerName;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerProfilePic;

    public static Entitas.IMatcher<LudoEntity> PlayerProfilePic {
        get {
            if (_matcherPlayerProfilePic == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerProfilePic);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerProfilePic = matcher;
            }

            return _matcherPlayerProfilePic;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerSelf;

    public static Entitas.IMatcher<LudoEntity> PlayerSelf {
        get {
            if (_matcherPlayerSelf == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerSelf);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerSelf = matcher;
            }

            return _matcherPlayerSelf;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPlayerVariable;

    public static Entitas.IMatcher<LudoEntity> PlayerVariable {
        get {
            if (_matcherPlayerVariable == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PlayerVariable);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPlayerVariable = matcher;
            }

            return _matcherPlayerVariable;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherPotAmount;

    /// <summary>
    /// Like every property here, this matcher tests only whether the component is present on the
    /// entity, never the value stored in it.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> PotAmount {
        get {
            if (_matcherPotAmount == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.PotAmount);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherPotAmount = matcher;
            }

            return _matcherPotAmount;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherResetGame;

    /// <summary>
    /// ResetGame and LudoAnyResetGameListener select different components. A matcher for one never
    /// accepts an entity that has only the other.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> ResetGame {
        get {
            if (_matcherResetGame == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.ResetGame);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherResetGame = matcher;
            }

            return _matcherResetGame;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherRoom;

    public static Entitas.IMatcher<LudoEntity> Room {
        get {
            if (_matcherRoom == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Room);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherRoom = matcher;
            }

            return _matcherRoom;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherRoomVariable;

    public static Entitas.IMatcher<LudoEntity> RoomVariable {
        get {
            if (_matcherRoomVariable == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.RoomVariable);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherRoomVariable = matcher;
            }

            return _matcherRoomVariable;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherSlot;

    public static Entitas.IMatcher<LudoEntity> Slot {
        get {
            if (_matcherSlot == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Slot);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherSlot = matcher;
            }

            return _matcherSlot;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherStartCountDown;

    public static Entitas.IMatcher<LudoEntity> StartCountDown {
        get {
            if (_matcherStartCountDown == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.StartCountDown);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherStartCountDown = matcher;
            }

            return _matcherStartCountDown;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherTeenPattiRefs;

    /// <summary>
    /// The matcher is typed for LudoEntity, so it applies only to entities of this context, with
    /// its index taken from LudoComponentsLookup like the rest.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> TeenPattiRefs {
        get {
            if (_matcherTeenPattiRefs == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.TeenPattiRefs);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherTeenPattiRefs = matcher;
            }

            return _matcherTeenPattiRefs;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherTime;

    /// <summary>
    /// Inside this class the simple name Time refers to this property. Code added here that means a
    /// different type called Time must therefore qualify that type fully.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> Time {
        get {
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Time);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    static Entitas.IMatcher<LudoEntity> _matcherTimeouts;

    /// <summary>
    /// Like every field here, this one stays null until its property is read, so components that
    /// are never queried never have a matcher built.
    /// </summary>
    public static Entitas.IMatcher<LudoEntity> Timeouts {
        get {
            if (_matcherTimeouts == null) {
                var matcher = (Entitas.Matcher<LudoEntity>)Entitas.Matcher<LudoEntity>.AllOf(LudoComponentsLookup.Timeouts);
                matcher.componentNames = LudoComponentsLookup.componentNames;
                _matcherTimeouts = matcher;
            }

            return _matcherTimeouts;
        }
    }
}
#pragma warning restore
