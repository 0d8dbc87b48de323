/*
 * This lookup gives each scoreGames component a fixed slot number, and gives its name and its type
 * in two parallel arrays. ScoreGamesContext passes TotalComponents and both arrays to its base
 * Context, which sizes each entity's component slots and the per-slot group lists by
 * TotalComponents. The constants and the two arrays must stay aligned: position i of each array
 * describes the component whose constant is i. Adding a component means inserting its name and
 * type at the same position and renumbering every constant after it.
 */
#pragma warning disable

public static class ScoreGamesComponentsLookup {

    /// <summary>
    /// Slots run from 0 to 34 with no gap.
    /// </summary>
    public const int ButtonClick = 0;
    public const int Destroy = 1;
    public const int GameOver = 2;
    public const int GameRunning = 3;
    public const int GameState = 4;
    public const int HandId = 5;
    public const int LastWinningAmount = 6;
    public const int Notification = 7;
    public const int PlayerActive = 8;
    public const int PlayerChips = 9;
    /// <summary>
    /// Player follows PlayerChips here, and the two arrays keep that same order at positions 9 and
    /// 10.
    /// </summary>
    public const int Player = 10;
    public const int PlayerGameComplete = 11;
    public const int PlayerGameCompleteListener = 12;
    public const int PlayerId = 13;
    public const int PlayerName = 14;
    public const int PlayerProfilePic = 15;
    public const int PlayerScore = 16;
    public const int PlayerScoreListener = 17;
    public const int PlayerSelf = 18;
    public const int PlayerVariable = 19;
    public const int ResetGame = 20;
    public const int ResultDeclareCommand = 21;
    public const int Room = 22;
    public const int RoomVariable = 23;
    public const int ScoreGamesAnyGameOverListener = 24;
    public const int ScoreGamesAnyGameStateListener = 25;
    public const int ScoreGamesAnyHandIdListener = 26;
    public const int ScoreGamesAnyResetGameListener = 27;
    public const int ScoreGamesAnyTimeListener = 28;
    public const int ScoreGamesPlayerChipsListener = 29;
    public const int ScoreGamesPlayerNameListener = 30;
    public const int ScoreGamesPlayerProfilePicListener = 31;
    public const int TeenPattiRefs = 32;
    public const int Time = 33;
    public const int Winner = 34;

    /// <summary>
    /// This is one more than the highest slot (Winner = 34 gives 35). It sizes the arrays indexed
    /// by slot, so any slot at or above it is out of range.
    /// </summary>
    public const int TotalComponents = 35;

    /// <summary>
    /// Entry i names the component in slot i; for example, entry 4 is "GameState" for GameState =
    /// 4. There are 35 entries, matching TotalComponents.
    /// </summary>
    public static readonly string[] componentNames = {
        "ButtonClick",
        "Destroy",
        "GameOver",
        "GameRunning",
        "GameState",
        "HandId",
        "LastWinningAmount",
        "Notification",
        "PlayerActive",
        "PlayerChips",
        "Player",
        "PlayerGameComplete",
        "PlayerGameCompleteListener",
        "PlayerId",
        "PlayerName",
        "PlayerProfilePic",
        "PlayerScore",
        "PlayerScoreListener",
        "PlayerSelf",
        "PlayerVariable",
        "ResetGame",
        "ResultDeclareCommand",
        "Room",
        "RoomVariable",
        "ScoreGamesAnyGameOverListener",
        "ScoreGamesAnyGameStateListener",
        "ScoreGamesAnyHandIdListener",
        "ScoreGamesAnyResetGameListener",
        "ScoreGamesAnyTimeListener",
        "ScoreGamesPlayerChipsListener",
        "ScoreGamesPlayerNameListener",
        "ScoreGamesPlayerProfilePicListener",
        "TeenPattiRefs",
        "Time",
        "Winner"
    };

    /// <summary>
    /// Entry i is the type of slot i; for example, entry 9 is PlayerChipsComponent for PlayerChips
    /// = 9. It has the same order and length as componentNames.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ButtonClickComponent),
        typeof(DestroyComponent),
        typeof(GameOverComponent),
        typeof(GameRunningComponent),
        typeof(GameStateComponent),
        typeof(HandIdComponent),
        typeof(LastWinningAmountComponent),
        typeof(NotificationComponent),
        typeof(PlayerActiveComponent),
        typeof(PlayerChipsComponent),
        typeof(PlayerComponent),
        typeof(PlayerGameCompleteComponent),
        typeof(PlayerGameCompleteListenerComponent),
        typeof(PlayerIdComponent),
        typeof(PlayerNameComponent),
        typeof(PlayerProfilePicComponent),
        typeof(PlayerScoreComponent),
        typeof(PlayerScoreListenerComponent),
        typeof(PlayerSelfComponent),
        typeof(PlayerVariableComponent),
        typeof(ResetGameComponent),
        typeof(ResultDeclareCommandComponent),
        typeof(RoomComponent),
        typeof(RoomVariableComponent),
        typeof(ScoreGamesAnyGameOverListenerComponent),
        typeof(ScoreGamesAnyGameStateListenerComponent),
        typeof(ScoreGamesAnyHandIdListenerComponent),
        typeof(ScoreGamesAnyResetGameListenerComponent),
        typeof(ScoreGamesAnyTimeListenerComponent),
        typeof(ScoreGamesPlayerChipsListenerComponent),
        typeof(ScoreGamesPlayerNameListenerComponent),
        typeof(ScoreGamesPlayerProfilePicListenerComponent),
        typeof(TeenPattiRefsComponent),
        typeof(TimeComponent),
        typeof(WinnerComponent)
    };
}
#pragma warning restore
