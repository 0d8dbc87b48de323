/// <summary>
/// Declares the Entitas component types. Empty classes act as flags, and classes with fields carry
/// data, mostly in one value. Each *ListenerComponent type holds a list of objects implementing the
/// matching listener interface. The network code reads ConnectionComponent, sends entities that
/// carry CommandComponent and ObjectMessageComponent, and marks sent ones with DestroyComponent.
/// </summary>
public sealed class AnyAssetListenerComponent : Entitas.IComponent { }
public sealed class AnyDistributeCardListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyDistributeCardListener> value; }
public sealed class AnyDoubleVarListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyDoubleVarListener> value; }
public sealed class AnyIntVarListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyIntVarListener> value; }
public sealed class AnyPingPongCommandListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyPingPongCommandListener> value; }
/// <summary>
/// Unlike most Any*ListenerComponent types, this one holds no listener list, so it only flags an
/// entity.
/// </summary>
public sealed class AnyRoomBootListenerComponent : Entitas.IComponent { }
/// <summary>
/// Like AnyRoomBootListenerComponent, this has no list field.
/// </summary>
public sealed class AnyRoomPotAmountListenerComponent : Entitas.IComponent { }
public sealed class AnySFSArrayVarListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnySFSArrayVarListener> value; }
public sealed class AnySFSObjectVarListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnySFSObjectVarListener> value; }
public sealed class AnySlotListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnySlotListener> value; }
public sealed class AnyStartCountDownListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyStartCountDownListener> value; }
public sealed class AnyUserCountListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IAnyUserCountListener> value; }
public sealed class AssetComponent : Entitas.IComponent { public string value; }
/// <summary>
/// Typed as System.Enum, so a value of any enum fits, and readers must cast it back to the enum
/// they expect.
/// </summary>
public sealed class ButtonClickComponent : Entitas.IComponent { public System.Enum value; }
/// <summary>
/// Uses a capitalised Value field, as PingPongCommand, PlayerId, PlayerProfilePic, Timeouts and
/// UserCount do, while most others use value.
/// </summary>
public sealed class CharacterNameComponent : Entitas.IComponent { public string Value; }
public sealed class CollectBootCommandComponent : Entitas.IComponent { }
/// <summary>
/// BaseNetworkSystem turns this value's enum name into the extension command, with
/// ObjectMessageComponent on the same entity as its parameters.
/// </summary>
public sealed class CommandComponent : Entitas.IComponent { public CommandType value; }
public sealed class ConfigsComponent : Entitas.IComponent { public Ludo.Configs value; }
/// <summary>
/// The live SmartFox client. BaseNetworkSystem.Initialize looks for it and does nothing when it is
/// absent.
/// </summary>
public sealed class ConnectionComponent : Entitas.IComponent { public Sfs2X.SmartFox value; }
public sealed class ConnectionConfigsComponent : Entitas.IComponent { public ConnectionConfigs value; }
/// <summary>
/// Flag put on an outgoing network entity once it has been sent. BaseNetworkSystem skips entities
/// that already carry it.
/// </summary>
public sealed class DestroyComponent : Entitas.IComponent { }
public sealed class DistributeCardComponent : Entitas.IComponent { }
/// <summary>
/// The name field records which variable the number came from, so several entities can each hold a
/// different named variable.
/// </summary>
public sealed class DoubleVarComponent : Entitas.IComponent { public string name; public double value; }
public sealed class EnableRollComponent : Entitas.IComponent { }
public sealed class GameOverComponent : Entitas.IComponent { }
public sealed class GameRunningComponent : Entitas.IComponent { }
public sealed class GameStateComponent : Entitas.IComponent { public string value; }
public sealed class HandIdComponent : Entitas.IComponent { public string value; }
public sealed class IntVarComponent : Entitas.IComponent { public string name; public int value; }
public sealed class LastWinningAmountComponent : Entitas.IComponent { public float value; }
/// <summary>
/// Flag: each entity carrying it makes BaseNetworkSystem send one leave-room request, after which
/// the entity is marked Destroy.
/// </summary>
public sealed class LeaveRoomCommandComponent : Entitas.IComponent { }
public sealed class LudoAnyGameOverListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoAnyGameOverListener> value; }
public sealed class LudoAnyGameStateListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoAnyGameStateListener> value; }
public sealed class LudoAnyHandIdListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoAnyHandIdListener> value; }
public sealed class LudoAnyResetGameListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoAnyResetGameListener> value; }
public sealed class LudoAnyTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoAnyTimeListener> value; }
public sealed class LudoPlayerChipsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoPlayerChipsListener> value; }
public sealed class LudoPlayerNameListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoPlayerNameListener> value; }
public sealed class LudoPlayerProfilePicListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ILudoPlayerProfilePicListener> value; }
/// <summary>
/// Holds one player view holder, while LudoSlotsComponent holds a list of them.
/// </summary>
public sealed class LudoPlayerViewComponent : Entitas.IComponent { public Ludo.LudoPlayerViewHolder value; }
public sealed class LudoSlotsComponent : Entitas.IComponent { public System.Collections.Generic.List<Ludo.LudoPlayerViewHolder> value; }
public sealed class MoveTokenComponent : Entitas.IComponent { }
public sealed class MySlotComponent : Entitas.IComponent { public int value; }
/// <summary>
/// Typed as the ISFSObject interface, unlike ObjectMessageComponent, which needs a concrete
/// SFSObject.
/// </summary>
public sealed class NotificationComponent : Entitas.IComponent { public Sfs2X.Entities.Data.ISFSObject value; }
/// <summary>
/// Sent as the extension request's parameters, such as the score and isGameOver fields that
/// MenuManager and MenuSelect fill in.
/// </summary>
public sealed class ObjectMessageComponent : Entitas.IComponent { public Sfs2X.Entities.Data.SFSObject value; }
public sealed class PingPongCommandComponent : Entitas.IComponent { public int Value; }
public sealed class PlayerComponent : Entitas.IComponent { }
public sealed class PlayerActiveComponent : Entitas.IComponent { }
public sealed class PlayerBetCommandComponent : Entitas.IComponent { }
public sealed class PlayerCardsComponent : Entitas.IComponent { public string value; }
public sealed class PlayerCardsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IPlayerCardsListener> value; }
public sealed class PlayerChipsComponent : Entitas.IComponent { public float value; }
/// <summary>
/// Carries a bool despite its flag-like name, so false and an absent component are different
/// states.
/// </summary>
public sealed class PlayerGameCompleteComponent : Entitas.IComponent { public bool value; }
public sealed class PlayerGameCompleteListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IPlayerGameCompleteListener> value; }
public sealed class PlayerIdComponent : Entitas.IComponent { public string Value; }
public sealed class PlayerLastActionComponent : Entitas.IComponent { public string value; }
public sealed class PlayerLastActionListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IPlayerLastActionListener> value; }
public sealed class PlayerNameComponent : Entitas.IComponent { public string value; }
public sealed class PlayerPackComponent : Entitas.IComponent { }
public sealed class PlayerPackListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IPlayerPackListener> value; }
public sealed class PlayerProfilePicComponent : Entitas.IComponent { public string Value; }
public sealed class PlayerScoreComponent : Entitas.IComponent { public float value; }
public sealed class PlayerScoreListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IPlayerScoreListener> value; }
public sealed class PlayerSelfComponent : Entitas.IComponent { }
public sealed class PlayerTurnComponent : Entitas.IComponent { }
/// <summary>
/// Holds no count despite its name; it is a flag.
/// </summary>
public sealed class PlayerTurnCountComponent : Entitas.IComponent { }
/// <summary>
/// Pairs the SmartFox user variable with the id of the user who holds it.
/// </summary>
public sealed class PlayerVariableComponent : Entitas.IComponent { public string userId; public Sfs2X.Entities.Variables.UserVariable value; }
/// <summary>
/// Holds a TextMeshPro text element, not an amount; RoomPotAmountComponent, by contrast, is an
/// empty flag.
/// </summary>
public sealed class PotAmountComponent : Entitas.IComponent { public TMPro.TextMeshProUGUI value; }
public sealed class PreviousDiceNumbersComponent : Entitas.IComponent { }
public sealed class ReferralCodeCommandComponent : Entitas.IComponent { }
public sealed class ResetGameComponent : Entitas.IComponent { }
/// <summary>
/// Its only field is named isGameOver rather than value.
/// </summary>
public sealed class ResultDeclareCommandComponent : Entitas.IComponent { public bool isGameOver; }
public sealed class RobotComponent : Entitas.IComponent { }
public sealed class RollDiceComponent : Entitas.IComponent { }
public sealed class RoomComponent : Entitas.IComponent { }
public sealed class RoomBootComponent : Entitas.IComponent { }
public sealed class RoomNameComponent : Entitas.IComponent { public string value; }
public sealed class RoomPotAmountComponent : Entitas.IComponent { }
/// <summary>
/// Stores the SmartFox room variable object itself, name and value together.
/// </summary>
public sealed class RoomVariableComponent : Entitas.IComponent { public Sfs2X.Entities.Variables.RoomVariable value; }
public sealed class ScoreGamesAnyGameOverListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesAnyGameOverListener> value; }
public sealed class ScoreGamesAnyGameStateListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesAnyGameStateListener> value; }
public sealed class ScoreGamesAnyHandIdListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesAnyHandIdListener> value; }
public sealed class ScoreGamesAnyResetGameListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesAnyResetGameListener> value; }
public sealed class ScoreGamesAnyTimeListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesAnyTimeListener> value; }
public sealed class ScoreGamesPlayerChipsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesPlayerChipsListener> value; }
public sealed class ScoreGamesPlayerNameListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesPlayerNameListener> value; }
public sealed class ScoreGamesPlayerProfilePicListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<IScoreGamesPlayerProfilePicListener> value; }
/// <summary>
/// An array-valued named variable, following the same name-plus-value shape as DoubleVar and
/// IntVar.
/// </summary>
public sealed class SFSArrayVarComponent : Entitas.IComponent { public string name; public Sfs2X.Entities.Data.ISFSArray value; }
public sealed class SFSObjectVarComponent : Entitas.IComponent { public string name; public Sfs2X.Entities.Data.ISFSObject value; }
public sealed class SlotComponent : Entitas.IComponent { public int value; }
public sealed class StartCountDownComponent : Entitas.IComponent { public int value; }
/// <summary>
/// Holds a Refs, the same type that the example scene gives to ScoreGamesController.
/// </summary>
public sealed class TeenPattiRefsComponent : Entitas.IComponent { public Refs value; }
public sealed class TimeComponent : Entitas.IComponent { public int value; }
/// <summary>
/// Timeout is a flag, while TimeoutsComponent below carries a count in Value.
/// </summary>
public sealed class TimeoutComponent : Entitas.IComponent { }
public sealed class TimeoutsComponent : Entitas.IComponent { public int Value; }
public sealed class TimeoutsListenerComponent : Entitas.IComponent { public System.Collections.Generic.List<ITimeoutsListener> value; }
public sealed class TurnTimeComponent : Entitas.IComponent { public int value; }
public sealed class UserCountComponent : Entitas.IComponent { public int Value; }
/// <summary>
/// Typed by the Ludo.IView interface, so any implementation of it can be stored.
/// </summary>
public sealed class ViewComponent : Entitas.IComponent { public Ludo.IView value; }
public sealed class ViewIndexComponent : Entitas.IComponent { public int value; }
public sealed class WinnerComponent : Entitas.IComponent { }
public sealed class WinParticlesPanelComponent : Entitas.IComponent { public UnityEngine.GameObject value; }
public sealed class WinRankComponent : Entitas.IComponent { }
