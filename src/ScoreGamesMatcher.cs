/// <summary>
/// Hands out Entitas matchers that pick ScoreGamesEntity instances by the components they carry,
/// for any code that filters or groups entities of this kind. The four static AllOf and AnyOf
/// overloads pass straight through to Entitas.Matcher&lt;ScoreGamesEntity&gt;, taking either raw
/// component indices or other matchers to combine. Every named property follows one pattern. A
/// private static field starts out null, and the first read builds an all-of matcher on that
/// component's index from ScoreGamesComponentsLookup. That read also attaches the lookup's
/// component name table and stores the result, so later reads return the same instance. The lookup
/// is the only outside state these members read, so its indices and names must describe the
/// component layout the entities really use.
/// </summary>
public sealed class ScoreGamesMatcher {

    /// <summary>
    /// Builds a matcher that accepts an entity only when it has every listed component index. The
    /// indices should come from ScoreGamesComponentsLookup, since a number outside that table names
    /// no component of this entity type. Unlike the cached properties below, each call returns a
    /// new matcher, and this wrapper attaches no component names itself.
    /// </summary>
    public static Entitas.IAllOfMatcher<ScoreGamesEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<ScoreGamesEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the properties below, into one that requires all of
    /// them. For example, AllOf(Player, PlayerId) accepts an entity only when it carries both the
    /// Player and the PlayerId components. The returned IAllOfMatcher can be narrowed further
    /// through Entitas's AnyOf or NoneOf chaining.
    /// </summary>
    public static Entitas.IAllOfMatcher<ScoreGamesEntity> AllOf(params Entitas.IMatcher<ScoreGamesEntity>[] matchers) {
        return Entitas.Matcher<ScoreGamesEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Accepts an entity that has at least one of the listed component indices. Given the indices
    /// for GameOver and ResetGame, an entity carrying only one of the two still matches.
    /// </summary>
    public static Entitas.IAnyOfMatcher<ScoreGamesEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<ScoreGamesEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based form of AnyOf: AnyOf(Winner, LastWinningAmount) matches entities holding
    /// either component or both. As with the other overloads, each call produces a fresh matcher
    /// rather than a cached one.
    /// </summary>
    public static Entitas.IAnyOfMatcher<ScoreGamesEntity> AnyOf(params Entitas.IMatcher<ScoreGamesEntity>[] matchers) {
        return Entitas.Matcher<ScoreGamesEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Backing cache for ButtonClick. It is static, so one matcher instance serves every caller,
    /// and it stays null until the property is first read.
    /// </summary>
    static Entitas.IMatcher<ScoreGamesEntity> _matcherButtonClick;

    public static Entitas.IMatcher<ScoreGamesEntity> ButtonClick {
        get {
            // The first read finds null and builds the matcher. Every later read skips this block
            // and returns the stored instance, so asking for the same filter again allocates
            // nothing.
            if (_matcherButtonClick == null) {
                // Matcher<ScoreGamesEntity>.AllOf hands back the IAllOfMatcher interface. The
                // result is cast to the concrete Matcher class because only that class exposes
                // componentNames, which the next line assigns.
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ButtonClick);
                // The name table lets the matcher report ButtonClick by name rather than as a bare
                // index. The index and the table both come from the same lookup, so they must stay
                // in step.
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                // Stored only after the names are attached, so once this block ends the field
                // never holds a matcher without its name table.
                _matcherButtonClick = matcher;
            }

            return _matcherButtonClick;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherDestroy;

    public static Entitas.IMatcher<ScoreGamesEntity> Destroy {
        get {
            // Same lazy pattern as ButtonClick, here for the Destroy index: the null test means
            // construction happens once, and the result is reused from then on.
            if (_matcherDestroy == null) {
                // Only the Destroy index is supplied, so the matcher accepts any entity that has
                // Destroy, whatever other components it also carries.
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Destroy);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherGameOver;

    public static Entitas.IMatcher<ScoreGamesEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                // The GameOver index is read from the lookup only at this first build. The cached
                // matcher keeps that index for all later reads.
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.GameOver);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }

    /// <summary>
    /// Holds the GameRunning matcher once built. Nothing in this class ever sets it back to null,
    /// so the first build is the one every caller gets.
    /// </summary>
    static Entitas.IMatcher<ScoreGamesEntity> _matcherGameRunning;

    public static Entitas.IMatcher<ScoreGamesEntity> GameRunning {
        get {
            if (_matcherGameRunning == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.GameRunning);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherGameRunning = matcher;
            }

            return _matcherGameRunning;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherGameState;

    public static Entitas.IMatcher<ScoreGamesEntity> GameState {
        get {
            // An entity matches GameState only if that single component is present. To require
            // GameState together with another component, pass both properties to AllOf(matchers)
            // rather than editing this getter.
            if (_matcherGameState == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.GameState);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherGameState = matcher;
            }

            return _matcherGameState;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherHandId;

    public static Entitas.IMatcher<ScoreGamesEntity> HandId {
        get {
            // Trace: on the first call _matcherHandId is null, so a matcher on
            // ScoreGamesComponentsLookup.HandId is built and stored. On the second call the test
            // fails and the stored object is returned, so both calls get the same reference.
            if (_matcherHandId == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.HandId);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherHandId = matcher;
            }

            return _matcherHandId;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherLastWinningAmount;

    public static Entitas.IMatcher<ScoreGamesEntity> LastWinningAmount {
        get {
            // Matches on the presence of LastWinningAmount alone. The amount itself is never
            // examined here, so any filtering by value has to happen on the matched entities.
            if (_matcherLastWinningAmount == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.LastWinningAmount);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherLastWinningAmount = matcher;
            }

            return _matcherLastWinningAmount;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherNotification;

    public static Entitas.IMatcher<ScoreGamesEntity> Notification {
        get {
            // This single expression is the only link between the Notification property and its
            // lookup index. The property and the lookup member it reads must refer to the same
            // component.
            if (_matcherNotification == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Notification);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherNotification = matcher;
            }

            return _matcherNotification;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerActive;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerActive {
        get {
            // An entity without PlayerActive is excluded here even when it has other player
            // components, because the matcher tests only for this one component.
            if (_matcherPlayerActive == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerActive);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerActive = matcher;
            }

            return _matcherPlayerActive;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerChips;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerChips {
        get {
            if (_matcherPlayerChips == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerChips);
                // Every getter assigns this same lookup table. A renamed or reordered entry in it
                // changes how all of these matchers describe themselves, not just PlayerChips.
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerChips = matcher;
            }

            return _matcherPlayerChips;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayer;

    public static Entitas.IMatcher<ScoreGamesEntity> Player {
        get {
            // Player matches the Player component alone, not every player-related component such
            // as PlayerId or PlayerName; each of those has its own property.
            if (_matcherPlayer == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Player);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayer = matcher;
            }

            return _matcherPlayer;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerGameComplete;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerGameComplete {
        get {
            if (_matcherPlayerGameComplete == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerGameComplete);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerGameComplete = matcher;
            }

            return _matcherPlayerGameComplete;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerGameCompleteListener;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerGameCompleteListener {
        get {
            // Listener components use the same lazy build as data components. This one selects
            // entities carrying PlayerGameCompleteListener, separately from the PlayerGameComplete
            // matcher above.
            if (_matcherPlayerGameCompleteListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerGameCompleteListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerGameCompleteListener = matcher;
            }

            return _matcherPlayerGameCompleteListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerId;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerId {
        get {
            // Every entity that has PlayerId matches, so if several players carry it, all of them
            // are accepted. Choosing one particular id is left to code that reads the matched
            // entities.
            if (_matcherPlayerId == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerId);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerId = matcher;
            }

            return _matcherPlayerId;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerName;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerName {
        get {
            // Getters can be read in any order. None depends on another having been built, because
            // each touches only its own field and the lookup.
            if (_matcherPlayerName == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerName);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerName = matcher;
            }

            return _matcherPlayerName;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerProfilePic;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerProfilePic {
        get {
            if (_matcherPlayerProfilePic == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerProfilePic);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerProfilePic = matcher;
            }

            return _matcherPlayerProfilePic;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerScore;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerScore {
        get {
            // PlayerScore and PlayerScoreListener are built from different indices. An entity with
            // the listener component but no score does not match here.
            if (_matcherPlayerScore == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerScore);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerScore = matcher;
            }

            return _matcherPlayerScore;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerScoreListener;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerScoreListener {
        get {
            if (_matcherPlayerScoreListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerScoreListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerScoreListener = matcher;
            }

            return _matcherPlayerScoreListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerSelf;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerSelf {
        get {
            if (_matcherPlayerSelf == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerSelf);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerSelf = matcher;
            }

            return _matcherPlayerSelf;
        }
    }

    /// <summary>
    /// This block is the shape to copy when adding a matcher for a new component. Use a
    /// null-initialized static field and a getter that builds AllOf on the new lookup index, sets
    /// componentNames, then stores the result.
    /// </summary>
    static Entitas.IMatcher<ScoreGamesEntity> _matcherPlayerVariable;

    public static Entitas.IMatcher<ScoreGamesEntity> PlayerVariable {
        get {
            if (_matcherPlayerVariable == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.PlayerVariable);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherPlayerVariable = matcher;
            }

            return _matcherPlayerVariable;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherResetGame;

    public static Entitas.IMatcher<ScoreGamesEntity> ResetGame {
        get {
            // Deferring the build to the first read means a matcher no code asks for, ResetGame
            // included, is never created.
            if (_matcherResetGame == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ResetGame);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherResetGame = matcher;
            }

            return _matcherResetGame;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherResultDeclareCommand;

    public static Entitas.IMatcher<ScoreGamesEntity> ResultDeclareCommand {
        get {
            // The matcher cannot tell why ResultDeclareCommand was attached to an entity, only
            // that it is present.
            if (_matcherResultDeclareCommand == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ResultDeclareCommand);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherResultDeclareCommand = matcher;
            }

            return _matcherResultDeclareCommand;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherRoom;

    public static Entitas.IMatcher<ScoreGamesEntity> Room {
        get {
            // Room and RoomVariable are separate indices. AllOf(Room, RoomVariable) requires both,
            // while this property alone accepts a Room entity with or without RoomVariable.
            if (_matcherRoom == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Room);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherRoom = matcher;
            }

            return _matcherRoom;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherRoomVariable;

    public static Entitas.IMatcher<ScoreGamesEntity> RoomVariable {
        get {
            if (_matcherRoomVariable == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.RoomVariable);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherRoomVariable = matcher;
            }

            return _matcherRoomVariable;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesAnyGameOverListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesAnyGameOverListener {
        get {
            // Each ScoreGamesAny...Listener component gets a matcher on its own lookup index,
            // independent of the GameOver, GameState, HandId, ResetGame and Time matchers whose
            // names they share.
            if (_matcherScoreGamesAnyGameOverListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesAnyGameOverListener = matcher;
            }

            return _matcherScoreGamesAnyGameOverListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesAnyGameStateListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesAnyGameStateListener {
        get {
            if (_matcherScoreGamesAnyGameStateListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesAnyGameStateListener = matcher;
            }

            return _matcherScoreGamesAnyGameStateListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesAnyHandIdListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesAnyHandIdListener {
        get {
            if (_matcherScoreGamesAnyHandIdListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesAnyHandIdListener = matcher;
            }

            return _matcherScoreGamesAnyHandIdListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesAnyResetGameListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesAnyResetGameListener {
        get {
            if (_matcherScoreGamesAnyResetGameListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesAnyResetGameListener = matcher;
            }

            return _matcherScoreGamesAnyResetGameListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesAnyTimeListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesAnyTimeListener {
        get {
            // Matches on the ScoreGamesAnyTimeListener index only; the Time component itself is
            // matched by the Time property further down.
            if (_matcherScoreGamesAnyTimeListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesAnyTimeListener = matcher;
            }

            return _matcherScoreGamesAnyTimeListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesPlayerChipsListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesPlayerChipsListener {
        get {
            // ScoreGamesPlayerChipsListener, ScoreGamesPlayerNameListener and
            // ScoreGamesPlayerProfilePicListener are components distinct from PlayerChips,
            // PlayerName and PlayerProfilePic, so each needs its own getter here.
            if (_matcherScoreGamesPlayerChipsListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesPlayerChipsListener = matcher;
            }

            return _matcherScoreGamesPlayerChipsListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesPlayerNameListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesPlayerNameListener {
        get {
            if (_matcherScoreGamesPlayerNameListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesPlayerNameListener = matcher;
            }

            return _matcherScoreGamesPlayerNameListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherScoreGamesPlayerProfilePicListener;

    public static Entitas.IMatcher<ScoreGamesEntity> ScoreGamesPlayerProfilePicListener {
        get {
            if (_matcherScoreGamesPlayerProfilePicListener == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherScoreGamesPlayerProfilePicListener = matcher;
            }

            return _matcherScoreGamesPlayerProfilePicListener;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherTeenPattiRefs;

    public static Entitas.IMatcher<ScoreGamesEntity> TeenPattiRefs {
        get {
            // Built from ScoreGamesComponentsLookup.TeenPattiRefs like the rest; the matcher holds
            // only that index and tests for its presence.
            if (_matcherTeenPattiRefs == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.TeenPattiRefs);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherTeenPattiRefs = matcher;
            }

            return _matcherTeenPattiRefs;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherTime;

    public static Entitas.IMatcher<ScoreGamesEntity> Time {
        get {
            // The matcher says nothing about the value stored in the Time component, only whether
            // the component is attached.
            if (_matcherTime == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Time);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherTime = matcher;
            }

            return _matcherTime;
        }
    }

    static Entitas.IMatcher<ScoreGamesEntity> _matcherWinner;

    public static Entitas.IMatcher<ScoreGamesEntity> Winner {
        get {
            // Filtering is per entity, so if several entities carry Winner, a group built from
            // this matcher contains all of them.
            if (_matcherWinner == null) {
                var matcher = (Entitas.Matcher<ScoreGamesEntity>)Entitas.Matcher<ScoreGamesEntity>.AllOf(ScoreGamesComponentsLookup.Winner);
                matcher.componentNames = ScoreGamesComponentsLookup.componentNames;
                _matcherWinner = matcher;
            }

            // Returns the cached Winner matcher. It is shared with every later reader, so changing
            // its componentNames would affect all of them.
            return _matcherWinner;
        }
    }
}
