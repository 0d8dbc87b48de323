// Listener interfaces called by the event systems, and the entity interfaces the entity classes declare.

public interface IAnySlotListener { void OnAnySlot(LudoEntity entity, int value); }
public interface IAnyStartCountDownListener { void OnAnyStartCountDown(LudoEntity entity, int value); }
/// <summary>
/// Game-over and reset-game carry no value because their components are flags, so the callback gets
/// only the entity.
/// </summary>
public interface ILudoAnyGameOverListener { void OnAnyGameOver(LudoEntity entity); }
public interface ILudoAnyGameStateListener { void OnAnyGameState(LudoEntity entity, string value); }
public interface ILudoAnyHandIdListener { void OnAnyHandId(LudoEntity entity, string value); }
public interface ILudoAnyResetGameListener { void OnAnyResetGame(LudoEntity entity); }
public interface ILudoAnyTimeListener { void OnAnyTime(LudoEntity entity, int value); }
/// <summary>
/// Chips arrive as a float, matching the float that AddPlayerChips stores.
/// </summary>
public interface ILudoPlayerChipsListener { void OnPlayerChips(LudoEntity entity, float value); }
public interface ILudoPlayerNameListener { void OnPlayerName(LudoEntity entity, string value); }
public interface ILudoPlayerProfilePicListener { void OnPlayerProfilePic(LudoEntity entity, string Value); }
/// <summary>
/// TimeoutIndicatorView implements this one, and the Value it receives is the number of indicators
/// it lights.
/// </summary>
public interface ITimeoutsListener { void OnTimeouts(LudoEntity entity, int Value); }

/// <summary>
/// These five declare no method, so a type that implements one takes on no callback.
/// </summary>
public interface IAnyDistributeCardListener { }
public interface IAnyDoubleVarListener { }
public interface IAnyIntVarListener { }
public interface IAnyPingPongCommandListener { }
public interface IAnySFSArrayVarListener { }
/// <summary>
/// The variable's name comes with its SFS object, so one listener can tell several object variables
/// apart.
/// </summary>
public interface IAnySFSObjectVarListener { void OnAnySFSObjectVar(NetworkEntity entity, string name, Sfs2X.Entities.Data.ISFSObject value); }
public interface IAnyUserCountListener { void OnAnyUserCount(NetworkEntity entity, int Value); }
public interface IPlayerCardsListener { void OnPlayerCards(NetworkEntity entity, string value); }
public interface IPlayerLastActionListener { void OnPlayerLastAction(NetworkEntity entity, string value); }
/// <summary>
/// The callback gets only the entity and no value.
/// </summary>
public interface IPlayerPackListener { void OnPlayerPack(NetworkEntity entity); }

public interface IPlayerGameCompleteListener { void OnPlayerGameComplete(ScoreGamesEntity entity, bool value); }
public interface IPlayerScoreListener { void OnPlayerScore(ScoreGamesEntity entity, float value); }
/// <summary>
/// The ScoreGames callbacks share their names with the Ludo ones but take a ScoreGamesEntity, so
/// one class can implement both sets and C# picks the method by the type of entity passed.
/// </summary>
public interface IScoreGamesAnyGameOverListener { void OnAnyGameOver(ScoreGamesEntity entity); }
public interface IScoreGamesAnyGameStateListener { void OnAnyGameState(ScoreGamesEntity entity, string value); }
public interface IScoreGamesAnyHandIdListener { void OnAnyHandId(ScoreGamesEntity entity, string value); }
public interface IScoreGamesAnyResetGameListener { void OnAnyResetGame(ScoreGamesEntity entity); }
public interface IScoreGamesAnyTimeListener { void OnAnyTime(ScoreGamesEntity entity, int value); }
public interface IScoreGamesPlayerChipsListener { void OnPlayerChips(ScoreGamesEntity entity, float value); }
public interface IScoreGamesPlayerNameListener { void OnPlayerName(ScoreGamesEntity entity, string value); }
public interface IScoreGamesPlayerProfilePicListener { void OnPlayerProfilePic(ScoreGamesEntity entity, string Value); }

/// <summary>
/// These declare no members; they only tag a type, and listing one requires nothing to be
/// implemented.
/// </summary>
public interface IButtonClickEntity { }
public interface IDestroyEntity { }
public interface IGameOverEntity { }
public interface IGameRunningEntity { }
public interface IGameStateEntity { }
public interface IHandIdEntity { }
public interface ILastWinningAmountEntity { }
public interface INotificationEntity { }
public interface IPlayerActiveEntity { }
public interface IPlayerChipsEntity { }
public interface IPlayerEntity { }
public interface IPlayerIdEntity { }
public interface IPlayerNameEntity { }
public interface IPlayerProfilePicEntity { }
public interface IPlayerSelfEntity { }
public interface IPlayerVariableEntity { }
public interface IResetGameEntity { }
public interface IResultDeclareCommandEntity { }
public interface IRoomEntity { }
public interface IRoomVariableEntity { }
public interface ITeenPattiRefsEntity { }
public interface ITimeEntity { }
public interface IWinnerEntity { }
