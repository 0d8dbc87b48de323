/*
 * Gives the Ludo context's entities typed access to their components. Each value component has a
 * getter that casts GetComponent at its fixed lookup index, often a has-check, and Add or Replace
 * methods. These take an instance from the pool through CreateComponent, fill its fields and hand
 * it to the entity. Flag components become bool properties, and listener components hold lists
 * that the AddXListener methods grow and then replace so change events fire. PlayerVariableSystem
 * and DestroyEntitySystem read and write entities through these members.
 */
#pragma warning disable

/// <summary>
/// Every accessor indexes by the LudoComponentsLookup constant for its component, so the lookup and
/// this class must agree on each index.
/// </summary>
public sealed class LudoEntity : Entitas.Entity {

    /// <summary>
    /// No has-check is declared beside this getter, so read it only on an entity known to hold the
    /// component, since Entitas throws when the component is absent.
    /// </summary>
    public AnySlotListenerComponent anySlotListener { get { return (AnySlotListenerComponent)GetComponent(LudoComponentsLookup.AnySlotListener); } }

    public AnyStartCountDownListenerComponent anyStartCountDownListener { get { return (AnyStartCountDownListenerComponent)GetComponent(LudoComponentsLookup.AnyStartCountDownListener); } }

    public AssetComponent asset { get { return (AssetComponent)GetComponent(LudoComponentsLookup.Asset); } }
    public bool hasAsset { get { return HasComponent(LudoComponentsLookup.Asset); } }

    /// <summary>
    /// AddComponent fails if the entity already holds an Asset, so a later change needs
    /// ReplaceAsset. CreateComponent may hand back a pooled instance that still has an old value,
    /// which is why the value is set before adding.
    /// </summary>
    public void AddAsset(string newValue) {
        var index = LudoComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent adds the component when it is absent; otherwise it swaps the new one in and
    /// returns the old one to the pool. Groups see the change, so collectors watching Asset pick
    /// the entity up again.
    /// </summary>
    public void ReplaceAsset(string newValue) {
        var index = LudoComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public ButtonClickComponent buttonClick { get { return (ButtonClickComponent)GetComponent(LudoComponentsLookup.ButtonClick); } }
    public bool hasButtonClick { get { return HasComponent(LudoComponentsLookup.ButtonClick); } }

    /// <summary>
    /// Takes any enum as a System.Enum, for example ButtonType.BackToLobby, so a reader must cast
    /// the stored value back to its enum type; only Add is declared here.
    /// </summary>
    public void AddButtonClick(System.Enum newValue) {
        var index = LudoComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public CharacterNameComponent characterName { get { return (CharacterNameComponent)GetComponent(LudoComponentsLookup.CharacterName); } }

    /// <summary>
    /// Only Replace exists for CharacterName, so the first call adds it and later calls overwrite
    /// it. PlayerVariableSystem calls it with the string of a player's "characterName" user
    /// variable.
    /// </summary>
    public void ReplaceCharacterName(string newValue) {
        var index = LudoComponentsLookup.CharacterName;
        var component = (CharacterNameComponent)CreateComponent(index, typeof(CharacterNameComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This getter has no has-check. TimeoutIndicatorView takes its highlight and normal colours
    /// from the Configs value it finds through the context.
    /// </summary>
    public ConfigsComponent configs { get { return (ConfigsComponent)GetComponent(LudoComponentsLookup.Configs); } }

    public void AddConfigs(Ludo.Configs newValue) {
        var index = LudoComponentsLookup.Configs;
        var component = (ConfigsComponent)CreateComponent(index, typeof(ConfigsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this when Configs may already be present, since AddConfigs would then fail.
    /// </summary>
    public void ReplaceConfigs(Ludo.Configs newValue) {
        var index = LudoComponentsLookup.Configs;
        var component = (ConfigsComponent)CreateComponent(index, typeof(ConfigsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// A flag holds no data, so one shared instance serves every entity whenever the pool is empty.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// Setting the value the entity already has does nothing, so setting true twice does not call
    /// AddComponent twice, and setting false removes the component. PlayerVariableSystem sets this
    /// to true on each variable entity it has handled, and DestroyEntitySystem destroys such
    /// entities in the cleanup step of the same frame.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(LudoComponentsLookup.Destroy); }
        set {
            if (value != isDestroy) {
                var index = LudoComponentsLookup.Destroy;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A spare instance is popped when the pool has one; otherwise the shared
                    // static instance is used. RemoveComponent, when the flag is set to false,
                    // returns the instance to the pool for the next set.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly GameOverComponent gameOverComponent = new GameOverComponent();

    /// <summary>
    /// This is the same guarded toggle as isDestroy; ILudoAnyGameOverListener takes no value
    /// because this flag carries none.
    /// </summary>
    public bool isGameOver {
        get { return HasComponent(LudoComponentsLookup.GameOver); }
        set {
            if (value != isGameOver) {
                var index = LudoComponentsLookup.GameOver;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameOverComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public GameStateComponent gameState { get { return (GameStateComponent)GetComponent(LudoComponentsLookup.GameState); } }
    public bool hasGameState { get { return HasComponent(LudoComponentsLookup.GameState); } }

    /// <summary>
    /// The state arrives as a string, and only Replace is declared, so it serves both for the first
    /// set and for later changes.
    /// </summary>
    public void ReplaceGameState(string newValue) {
        var index = LudoComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This class declares only the getter and has-check for HandId.
    /// </summary>
    public HandIdComponent handId { get { return (HandIdComponent)GetComponent(LudoComponentsLookup.HandId); } }
    public bool hasHandId { get { return HasComponent(LudoComponentsLookup.HandId); } }

    /// <summary>
    /// Only an Add and no getter are declared for LastWinningAmount, and a second Add on the same
    /// entity fails because the component is already present.
    /// </summary>
    public void AddLastWinningAmount(float newValue) {
        var index = LudoComponentsLookup.LastWinningAmount;
        var component = (LastWinningAmountComponent)CreateComponent(index, typeof(LastWinningAmountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public LudoAnyGameOverListenerComponent ludoAnyGameOverListener { get { return (LudoAnyGameOverListenerComponent)GetComponent(LudoComponentsLookup.LudoAnyGameOverListener); } }
    public bool hasLudoAnyGameOverListener { get { return HasComponent(LudoComponentsLookup.LudoAnyGameOverListener); } }

    public void ReplaceLudoAnyGameOverListener(System.Collections.Generic.List<ILudoAnyGameOverListener> newValue) {
        var index = LudoComponentsLookup.LudoAnyGameOverListener;
        var component = (LudoAnyGameOverListenerComponent)CreateComponent(index, typeof(LudoAnyGameOverListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Reuses the existing list object when there is one, otherwise starts a new list, then appends
    /// and re-sets the component so events on it fire. Nothing checks for duplicates, so adding the
    /// same listener twice puts it in the list twice.
    /// </summary>
    public void AddLudoAnyGameOverListener(ILudoAnyGameOverListener value) {
        var listeners = hasLudoAnyGameOverListener ? ludoAnyGameOverListener.value : new System.Collections.Generic.List<ILudoAnyGameOverListener>();
        listeners.Add(value);
        ReplaceLudoAnyGameOverListener(listeners);
    }

    /// <summary>
    /// This is a getter only, with no has-check or add method declared, so it throws on an entity
    /// that lacks the component.
    /// </summary>
    public LudoAnyGameStateListenerComponent ludoAnyGameStateListener { get { return (LudoAnyGameStateListenerComponent)GetComponent(LudoComponentsLookup.LudoAnyGameStateListener); } }

    public LudoAnyHandIdListenerComponent ludoAnyHandIdListener { get { return (LudoAnyHandIdListenerComponent)GetComponent(LudoComponentsLookup.LudoAnyHandIdListener); } }

    public LudoAnyResetGameListenerComponent ludoAnyResetGameListener { get { return (LudoAnyResetGameListenerComponent)GetComponent(LudoComponentsLookup.LudoAnyResetGameListener); } }
    public bool hasLudoAnyResetGameListener { get { return HasComponent(LudoComponentsLookup.LudoAnyResetGameListener); } }

    public void ReplaceLudoAnyResetGameListener(System.Collections.Generic.List<ILudoAnyResetGameListener> newValue) {
        var index = LudoComponentsLookup.LudoAnyResetGameListener;
        var component = (LudoAnyResetGameListenerComponent)CreateComponent(index, typeof(LudoAnyResetGameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void AddLudoAnyResetGameListener(ILudoAnyResetGameListener value) {
        // As with the game-over adder, the list comes from the existing component when present,
        // and the same list object ends up in the replacement component.
        var listeners = hasLudoAnyResetGameListener ? ludoAnyResetGameListener.value : new System.Collections.Generic.List<ILudoAnyResetGameListener>();
        listeners.Add(value);
        ReplaceLudoAnyResetGameListener(listeners);
    }

    public LudoAnyTimeListenerComponent ludoAnyTimeListener { get { return (LudoAnyTimeListenerComponent)GetComponent(LudoComponentsLookup.LudoAnyTimeListener); } }

    /// <summary>
    /// Only the getter and has-check exist for the chips listener; no method here adds one.
    /// </summary>
    public LudoPlayerChipsListenerComponent ludoPlayerChipsListener { get { return (LudoPlayerChipsListenerComponent)GetComponent(LudoComponentsLookup.LudoPlayerChipsListener); } }
    public bool hasLudoPlayerChipsListener { get { return HasComponent(LudoComponentsLookup.LudoPlayerChipsListener); } }

    public LudoPlayerNameListenerComponent ludoPlayerNameListener { get { return (LudoPlayerNameListenerComponent)GetComponent(LudoComponentsLookup.LudoPlayerNameListener); } }
    public bool hasLudoPlayerNameListener { get { return HasComponent(LudoComponentsLookup.LudoPlayerNameListener); } }

    /// <summary>
    /// Takes the whole list, and AddLudoPlayerNameListener below passes in the same list object it
    /// has just appended to.
    /// </summary>
    public void ReplaceLudoPlayerNameListener(System.Collections.Generic.List<ILudoPlayerNameListener> newValue) {
        var index = LudoComponentsLookup.LudoPlayerNameListener;
        var component = (LudoPlayerNameListenerComponent)CreateComponent(index, typeof(LudoPlayerNameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void AddLudoPlayerNameListener(ILudoPlayerNameListener value) {
        var listeners = hasLudoPlayerNameListener ? ludoPlayerNameListener.value : new System.Collections.Generic.List<ILudoPlayerNameListener>();
        listeners.Add(value);
        ReplaceLudoPlayerNameListener(listeners);
    }

    public LudoPlayerProfilePicListenerComponent ludoPlayerProfilePicListener { get { return (LudoPlayerProfilePicListenerComponent)GetComponent(LudoComponentsLookup.LudoPlayerProfilePicListener); } }
    public bool hasLudoPlayerProfilePicListener { get { return HasComponent(LudoComponentsLookup.LudoPlayerProfilePicListener); } }

    public void ReplaceLudoPlayerProfilePicListener(System.Collections.Generic.List<ILudoPlayerProfilePicListener> newValue) {
        var index = LudoComponentsLookup.LudoPlayerProfilePicListener;
        var component = (LudoPlayerProfilePicListenerComponent)CreateComponent(index, typeof(LudoPlayerProfilePicListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void AddLudoPlayerProfilePicListener(ILudoPlayerProfilePicListener value) {
        var listeners = hasLudoPlayerProfilePicListener ? ludoPlayerProfilePicListener.value : new System.Collections.Generic.List<ILudoPlayerProfilePicListener>();
        listeners.Add(value);
        ReplaceLudoPlayerProfilePicListener(listeners);
    }
    public LudoPlayerViewComponent ludoPlayerView { get { return (LudoPlayerViewComponent)GetComponent(LudoComponentsLookup.LudoPlayerView); } }
    public bool hasLudoPlayerView { get { return HasComponent(LudoComponentsLookup.LudoPlayerView); } }

    /// <summary>
    /// Links the entity to a seat's view holder; this is a plain Add, so linking twice on one
    /// entity fails.
    /// </summary>
    public void AddLudoPlayerView(Ludo.LudoPlayerViewHolder newValue) {
        var index = LudoComponentsLookup.LudoPlayerView;
        var component = (LudoPlayerViewComponent)CreateComponent(index, typeof(LudoPlayerViewComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// This getter has no has-check, and the stored list is in seat order. ColorSelector reads it
    /// through the context and colours entry i with (chosen + i) % 4. With Yellow (2) chosen and
    /// four entries, they become Yellow, Blue, Red, Green.
    /// </summary>
    public LudoSlotsComponent ludoSlots { get { return (LudoSlotsComponent)GetComponent(LudoComponentsLookup.LudoSlots); } }

    public void AddLudoSlots(System.Collections.Generic.List<Ludo.LudoPlayerViewHolder> newValue) {
        var index = LudoComponentsLookup.LudoSlots;
        var component = (LudoSlotsComponent)CreateComponent(index, typeof(LudoSlotsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLudoSlots(System.Collections.Generic.List<Ludo.LudoPlayerViewHolder> newValue) {
        var index = LudoComponentsLookup.LudoSlots;
        var component = (LudoSlotsComponent)CreateComponent(index, typeof(LudoSlotsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public MySlotComponent mySlot { get { return (MySlotComponent)GetComponent(LudoComponentsLookup.MySlot); } }

    public void AddMySlot(int newValue) {
        var index = LudoComponentsLookup.MySlot;
        var component = (MySlotComponent)CreateComponent(index, typeof(MySlotComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMySlot(int newValue) {
        var index = LudoComponentsLookup.MySlot;
        var component = (MySlotComponent)CreateComponent(index, typeof(MySlotComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public NotificationComponent notification { get { return (NotificationComponent)GetComponent(LudoComponentsLookup.Notification); } }
    public bool hasNotification { get { return HasComponent(LudoComponentsLookup.Notification); } }

    /// <summary>
    /// Stores the SFS object as given; AddComponent fails if a notification is already on this
    /// entity.
    /// </summary>
    public void AddNotification(Sfs2X.Entities.Data.ISFSObject newValue) {
        var index = LudoComponentsLookup.Notification;
        var component = (NotificationComponent)CreateComponent(index, typeof(NotificationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    static readonly PlayerActiveComponent playerActiveComponent = new PlayerActiveComponent();

    /// <summary>
    /// Guarded like isDestroy, so only an actual change of value adds or removes the component.
    /// </summary>
    public bool isPlayerActive {
        get { return HasComponent(LudoComponentsLookup.PlayerActive); }
        set {
            if (value != isPlayerActive) {
                var index = LudoComponentsLookup.PlayerActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerChipsComponent playerChips { get { return (PlayerChipsComponent)GetComponent(LudoComponentsLookup.PlayerChips); } }
    public bool hasPlayerChips { get { return HasComponent(LudoComponentsLookup.PlayerChips); } }

    /// <summary>
    /// Add only: this fails if a chips value is already on the entity, and no Replace is declared
    /// here.
    /// </summary>
    public void AddPlayerChips(float newValue) {
        var index = LudoComponentsLookup.PlayerChips;
        var component = (PlayerChipsComponent)CreateComponent(index, typeof(PlayerChipsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    static readonly PlayerComponent playerComponent = new PlayerComponent();

    public bool isPlayer {
        get { return HasComponent(LudoComponentsLookup.Player); }
        set {
            if (value != isPlayer) {
                var index = LudoComponentsLookup.Player;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerIdComponent playerId { get { return (PlayerIdComponent)GetComponent(LudoComponentsLookup.PlayerId); } }

    /// <summary>
    /// The id becomes the key of the PlayerId primary index built in Contexts, so
    /// GetEntityWithPlayerId finds this entity by it. PlayerVariableSystem looks players up this
    /// way with a variable's userId.
    /// </summary>
    public void AddPlayerId(string newValue) {
        var index = LudoComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public PlayerNameComponent playerName { get { return (PlayerNameComponent)GetComponent(LudoComponentsLookup.PlayerName); } }
    public bool hasPlayerName { get { return HasComponent(LudoComponentsLookup.PlayerName); } }

    /// <summary>
    /// Add fails when a name is already present; ReplacePlayerName below handles later changes.
    /// </summary>
    public void AddPlayerName(string newValue) {
        var index = LudoComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerName(string newValue) {
        var index = LudoComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public PlayerProfilePicComponent playerProfilePic { get { return (PlayerProfilePicComponent)GetComponent(LudoComponentsLookup.PlayerProfilePic); } }
    public bool hasPlayerProfilePic { get { return HasComponent(LudoComponentsLookup.PlayerProfilePic); } }

    public void ReplacePlayerProfilePic(string newValue) {
        var index = LudoComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    static readonly PlayerSelfComponent playerSelfComponent = new PlayerSelfComponent();

    /// <summary>
    /// Marks the local player's entity. PlayerVariableSystem copies a "slot" variable to the
    /// context's MySlot only when the player it finds has this flag set.
    /// </summary>
    public bool isPlayerSelf {
        get { return HasComponent(LudoComponentsLookup.PlayerSelf); }
        set {
            if (value != isPlayerSelf) {
                var index = LudoComponentsLookup.PlayerSelf;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerSelfComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public PlayerVariableComponent playerVariable { get { return (PlayerVariableComponent)GetComponent(LudoComponentsLookup.PlayerVariable); } }
    public bool hasPlayerVariable { get { return HasComponent(LudoComponentsLookup.PlayerVariable); } }

    /// <summary>
    /// Both fields are set because a pooled component keeps its old ones. userId picks the player
    /// through the PlayerId index, and value.Name picks the case, "slot" or "characterName". Any
    /// other name is ignored, and the entity is still flagged for destruction.
    /// </summary>
    public void AddPlayerVariable(string newUserId, Sfs2X.Entities.Variables.UserVariable newValue) {
        var index = LudoComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        AddComponent(index, component);
    }

    public PotAmountComponent potAmount { get { return (PotAmountComponent)GetComponent(LudoComponentsLookup.PotAmount); } }

    /// <summary>
    /// Holds a reference to a TextMeshPro text object, not an amount.
    /// </summary>
    public void AddPotAmount(TMPro.TextMeshProUGUI newValue) {
        var index = LudoComponentsLookup.PotAmount;
        var component = (PotAmountComponent)CreateComponent(index, typeof(PotAmountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePotAmount(TMPro.TextMeshProUGUI newValue) {
        var index = LudoComponentsLookup.PotAmount;
        var component = (PotAmountComponent)CreateComponent(index, typeof(PotAmountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    static readonly ResetGameComponent resetGameComponent = new ResetGameComponent();

    public bool isResetGame {
        get { return HasComponent(LudoComponentsLookup.ResetGame); }
        set {
            if (value != isResetGame) {
                var index = LudoComponentsLookup.ResetGame;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : resetGameComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly RoomComponent roomComponent = new RoomComponent();

    public bool isRoom {
        get { return HasComponent(LudoComponentsLookup.Room); }
        set {
            if (value != isRoom) {
                var index = LudoComponentsLookup.Room;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roomComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Only the has-check and Add exist for room variables, and the component keeps the SFS
    /// variable itself.
    /// </summary>
    public RoomVariableComponent roomVariable { get { return (RoomVariableComponent)GetComponent(LudoComponentsLookup.RoomVariable); } }
    public bool hasRoomVariable { get { return HasComponent(LudoComponentsLookup.RoomVariable); } }

    public void AddRoomVariable(Sfs2X.Entities.Variables.RoomVariable newValue) {
        var index = LudoComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public SlotComponent slot { get { return (SlotComponent)GetComponent(LudoComponentsLookup.Slot); } }
    public bool hasSlot { get { return HasComponent(LudoComponentsLookup.Slot); } }

    /// <summary>
    /// Only Replace is declared, so the first slot adds the component and later ones overwrite it.
    /// With a "slot" variable of 3, PlayerVariableSystem calls ReplaceSlot(3).
    /// </summary>
    public void ReplaceSlot(int newValue) {
        var index = LudoComponentsLookup.Slot;
        var component = (SlotComponent)CreateComponent(index, typeof(SlotComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public StartCountDownComponent startCountDown { get { return (StartCountDownComponent)GetComponent(LudoComponentsLookup.StartCountDown); } }
    public bool hasStartCountDown { get { return HasComponent(LudoComponentsLookup.StartCountDown); } }

    public TeenPattiRefsComponent teenPattiRefs { get { return (TeenPattiRefsComponent)GetComponent(LudoComponentsLookup.TeenPattiRefs); } }

    public void AddTeenPattiRefs(Refs newValue) {
        var index = LudoComponentsLookup.TeenPattiRefs;
        var component = (TeenPattiRefsComponent)CreateComponent(index, typeof(TeenPattiRefsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the stored Refs, or adds them if absent.
    /// </summary>
    public void ReplaceTeenPattiRefs(Refs newValue) {
        var index = LudoComponentsLookup.TeenPattiRefs;
        var component = (TeenPattiRefsComponent)CreateComponent(index, typeof(TeenPattiRefsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Only the getter and has-check exist for Time; no setter is declared on this class.
    /// </summary>
    public TimeComponent time { get { return (TimeComponent)GetComponent(LudoComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(LudoComponentsLookup.Time); } }

    public TimeoutsComponent timeouts { get { return (TimeoutsComponent)GetComponent(LudoComponentsLookup.Timeouts); } }
    public bool hasTimeouts { get { return HasComponent(LudoComponentsLookup.Timeouts); } }

    /// <summary>
    /// TimeoutIndicatorView, as an ITimeoutsListener, lights its first Value indicators. With Value
    /// 2 and three indicators, two take the highlight colour and one the normal colour. A Value of
    /// 0 or less leaves all of them normal, and a Value above the count highlights them all.
    /// </summary>
    public void ReplaceTimeouts(int newValue) {
        var index = LudoComponentsLookup.Timeouts;
        var component = (TimeoutsComponent)CreateComponent(index, typeof(TimeoutsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public TimeoutsListenerComponent timeoutsListener { get { return (TimeoutsListenerComponent)GetComponent(LudoComponentsLookup.TimeoutsListener); } }
    public bool hasTimeoutsListener { get { return HasComponent(LudoComponentsLookup.TimeoutsListener); } }

    public void ReplaceTimeoutsListener(System.Collections.Generic.List<ITimeoutsListener> newValue) {
        var index = LudoComponentsLookup.TimeoutsListener;
        var component = (TimeoutsListenerComponent)CreateComponent(index, typeof(TimeoutsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Follows the same list-append pattern as the other listener adders, so each
    /// TimeoutIndicatorView registered here goes into the entity's list.
    /// </summary>
    public void AddTimeoutsListener(ITimeoutsListener value) {
        var listeners = hasTimeoutsListener ? timeoutsListener.value : new System.Collections.Generic.List<ITimeoutsListener>();
        listeners.Add(value);
        ReplaceTimeoutsListener(listeners);
    }

    public ViewComponent view { get { return (ViewComponent)GetComponent(LudoComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(LudoComponentsLookup.View); } }

    /// <summary>
    /// Add only, so an entity holds one view, and a second AddView fails.
    /// </summary>
    public void AddView(Ludo.IView newValue) {
        var index = LudoComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public ViewIndexComponent viewIndex { get { return (ViewIndexComponent)GetComponent(LudoComponentsLookup.ViewIndex); } }

    /// <summary>
    /// ViewIndex has only an Add, and its getter has no has-check.
    /// </summary>
    public void AddViewIndex(int newValue) {
        var index = LudoComponentsLookup.ViewIndex;
        var component = (ViewIndexComponent)CreateComponent(index, typeof(ViewIndexComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
#pragma warning restore
