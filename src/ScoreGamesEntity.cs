/*
 * Holds one scoring-game entity's state for the Entitas framework. Every piece of state is a
 * component stored under a fixed index from ScoreGamesComponentsLookup. Value components use a
 * has/get pair and Add, Replace and Remove. Add and Replace build the component with
 * CreateComponent before attaching it. Marker components are bool properties that attach a pooled
 * or shared instance. Listener components hold a List that the single-listener overloads grow and
 * shrink in place, then store again with Replace so the context sees a replacement.
 */
using System;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Combines every component accessor on one entity type, so one entity can hold player, room and
/// game-flow state at once. The interfaces it lists let code that only knows a single component's
/// interface accept this entity.
/// </summary>
public sealed class ScoreGamesEntity : Entity, IButtonClickEntity, IDestroyEntity, IGameOverEntity, IGameRunningEntity, IGameStateEntity, IHandIdEntity, ILastWinningAmountEntity, INotificationEntity, IPlayerActiveEntity, IPlayerChipsEntity, IPlayerEntity, IPlayerIdEntity, IPlayerNameEntity, IPlayerProfilePicEntity, IPlayerSelfEntity, IPlayerVariableEntity, IResetGameEntity, IResultDeclareCommandEntity, IRoomEntity, IRoomVariableEntity, ITeenPattiRefsEntity, ITimeEntity, IWinnerEntity {

    /// <summary>
    /// Casts whatever is stored at the ButtonClick index, so read it only after hasButtonClick is
    /// true; Entitas's GetComponent does not return a usable component for an index the entity
    /// lacks.
    /// </summary>
    public ButtonClickComponent buttonClick { get { return (ButtonClickComponent)GetComponent(ScoreGamesComponentsLookup.ButtonClick); } }
    public bool hasButtonClick {
        get { return HasComponent(ScoreGamesComponentsLookup.ButtonClick); }
    }

    /// <summary>
    /// Stores any enum value, so one component can carry a click from any enum the caller chooses;
    /// the receiver has to know or test the concrete enum type.
    /// </summary>
    public void AddButtonClick(System.Enum newValue) {
        var index = ScoreGamesComponentsLookup.ButtonClick;
        // CreateComponent may hand back a recycled instance from this index's pool rather than a
        // fresh one, so value is set on every call and no earlier field is relied on.
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        // Entitas's AddComponent rejects an index the entity already has; call ReplaceButtonClick
        // when the component may already be present.
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not the component exists: it adds it when absent and otherwise
    /// swaps the old instance for this new one, raising a replaced event rather than an added one.
    /// </summary>
    public void ReplaceButtonClick(System.Enum newValue) {
        var index = ScoreGamesComponentsLookup.ButtonClick;
        var component = (ButtonClickComponent)CreateComponent(index, typeof(ButtonClickComponent));
        component.value = newValue;
        // Swapping in a new instance, rather than editing the old one's value, is what lets
        // reactive systems see the change as a replacement.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the component under this index; Entitas then returns the removed instance to the
    /// index's pool, where CreateComponent can reuse it later.
    /// </summary>
    public void RemoveButtonClick() {
        RemoveComponent(ScoreGamesComponentsLookup.ButtonClick);
    }

    /// <summary>
    /// Static, so a single instance is shared by every ScoreGamesEntity and is only attached when
    /// the Destroy pool is empty.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();

    /// <summary>
    /// A marker component reduced to a bool: true means the component is attached, false means it
    /// is absent.
    /// </summary>
    public bool isDestroy {
        get { return HasComponent(ScoreGamesComponentsLookup.Destroy); }
        set {
            // Skips the call when the state already matches. For example, setting isDestroy to
            // true twice adds the component once, and setting it to false on an entity without it
            // never calls RemoveComponent on a missing index.
            if (value != isDestroy) {
                var index = ScoreGamesComponentsLookup.Destroy;
                if (value) {
                    // Reusing a pooled instance first keeps the marker from allocating; the pool
                    // only holds instances that earlier removals returned.
                    var componentPool = GetComponentPool(index);
                    // When the pool is empty this falls back to the static shared instance instead
                    // of creating one.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyComponent;

                    AddComponent(index, component);
                } else {
                    // Removing puts the instance into the Destroy pool, so the next time any
                    // entity sets isDestroy to true it may get that instance back.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback for the GameOver marker; it is static and readonly, so every entity of this
    /// class gets the same object when the pool is empty.
    /// </summary>
    static readonly GameOverComponent gameOverComponent = new GameOverComponent();

    /// <summary>
    /// Marks game over on this entity. It is separate from the isGameOver bool carried inside
    /// ResultDeclareCommandComponent, so each has to be set on its own.
    /// </summary>
    public bool isGameOver {
        get { return HasComponent(ScoreGamesComponentsLookup.GameOver); }
        set {
            // Comparing with the current state first means only a real change fires an added or
            // removed event.
            if (value != isGameOver) {
                var index = ScoreGamesComponentsLookup.GameOver;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes a recycled GameOver instance when one is pooled; otherwise it uses
                    // gameOverComponent.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameOverComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag detaches the component and gives it back to the GameOver
                    // pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Fallback instance for the GameRunning marker, shared by all entities of this class.
    /// </summary>
    static readonly GameRunningComponent gameRunningComponent = new GameRunningComponent();

    /// <summary>
    /// True exactly when the GameRunning component is attached; reading it has no side effects.
    /// </summary>
    public bool isGameRunning {
        get { return HasComponent(ScoreGamesComponentsLookup.GameRunning); }
        set {
            // The same no-op guard as the other markers: setting true when already running does
            // nothing.
            if (value != isGameRunning) {
                var index = ScoreGamesComponentsLookup.GameRunning;
                if (value) {
                    // The pool at this index is filled only by earlier removals of GameRunning.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameRunningComponent;

                    AddComponent(index, component);
                } else {
                    // Removing the marker is how the game is shown as not running; no value is
                    // kept.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds the game state as a plain string; no set of allowed values is enforced here, so
    /// callers and listeners must agree on the text.
    /// </summary>
    public GameStateComponent gameState { get { return (GameStateComponent)GetComponent(ScoreGamesComponentsLookup.GameState); } }
    public bool hasGameState { get { return HasComponent(ScoreGamesComponentsLookup.GameState); } }

    /// <summary>
    /// Fails through AddComponent if a GameState is already attached; later state changes should go
    /// through ReplaceGameState.
    /// </summary>
    public void AddGameState(string newValue) {
        var index = ScoreGamesComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The usual way to move the state along, because it both creates the component the first time
    /// and replaces it afterwards.
    /// </summary>
    public void ReplaceGameState(string newValue) {
        var index = ScoreGamesComponentsLookup.GameState;
        var component = (GameStateComponent)CreateComponent(index, typeof(GameStateComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After this, gameState cannot be read until a new value is added.
    /// </summary>
    public void RemoveGameState() {
        RemoveComponent(ScoreGamesComponentsLookup.GameState);
    }

    /// <summary>
    /// Stores the hand identifier as a string; this code does not parse or check it.
    /// </summary>
    public HandIdComponent handId { get { return (HandIdComponent)GetComponent(ScoreGamesComponentsLookup.HandId); } }
    public bool hasHandId { get { return HasComponent(ScoreGamesComponentsLookup.HandId); } }

    /// <summary>
    /// Sets value on an instance that may come from the pool, so any earlier hand id on it is
    /// overwritten.
    /// </summary>
    public void AddHandId(string newValue) {
        var index = ScoreGamesComponentsLookup.HandId;
        var component = (HandIdComponent)CreateComponent(index, typeof(HandIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with an equal string still swaps in a new instance and raises a replaced event.
    /// </summary>
    public void ReplaceHandId(string newValue) {
        var index = ScoreGamesComponentsLookup.HandId;
        var component = (HandIdComponent)CreateComponent(index, typeof(HandIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the hand id component; hasHandId is false afterwards.
    /// </summary>
    public void RemoveHandId() {
        RemoveComponent(ScoreGamesComponentsLookup.HandId);
    }

    /// <summary>
    /// Keeps the last winning amount as a float, so it carries float rounding; for example, 0.1f
    /// plus 0.2f does not come out as exactly 0.3.
    /// </summary>
    public LastWinningAmountComponent lastWinningAmount { get { return (LastWinningAmountComponent)GetComponent(ScoreGamesComponentsLookup.LastWinningAmount); } }
    public bool hasLastWinningAmount { get { return HasComponent(ScoreGamesComponentsLookup.LastWinningAmount); } }

    /// <summary>
    /// Add fails if an amount is already stored; use ReplaceLastWinningAmount to update it each
    /// round.
    /// </summary>
    public void AddLastWinningAmount(float newValue) {
        var index = ScoreGamesComponentsLookup.LastWinningAmount;
        var component = (LastWinningAmountComponent)CreateComponent(index, typeof(LastWinningAmountComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored amount with the new float; the old amount is not added to the new one.
    /// </summary>
    public void ReplaceLastWinningAmount(float newValue) {
        var index = ScoreGamesComponentsLookup.LastWinningAmount;
        var component = (LastWinningAmountComponent)CreateComponent(index, typeof(LastWinningAmountComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the amount so hasLastWinningAmount reads false.
    /// </summary>
    public void RemoveLastWinningAmount() {
        RemoveComponent(ScoreGamesComponentsLookup.LastWinningAmount);
    }

    /// <summary>
    /// Wraps an Sfs2X ISFSObject, keeping the incoming data object itself rather than fields copied
    /// out of it.
    /// </summary>
    public NotificationComponent notification { get { return (NotificationComponent)GetComponent(ScoreGamesComponentsLookup.Notification); } }
    public bool hasNotification { get { return HasComponent(ScoreGamesComponentsLookup.Notification); } }

    /// <summary>
    /// Stores the reference as given; the caller still holds the same object, so changes made
    /// through either reference are seen by both.
    /// </summary>
    public void AddNotification(Sfs2X.Entities.Data.ISFSObject newValue) {
        var index = ScoreGamesComponentsLookup.Notification;
        var component = (NotificationComponent)CreateComponent(index, typeof(NotificationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps in a new component holding the new ISFSObject reference.
    /// </summary>
    public void ReplaceNotification(Sfs2X.Entities.Data.ISFSObject newValue) {
        var index = ScoreGamesComponentsLookup.Notification;
        var component = (NotificationComponent)CreateComponent(index, typeof(NotificationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing detaches the component; the ISFSObject itself is not otherwise changed here.
    /// </summary>
    public void RemoveNotification() {
        RemoveComponent(ScoreGamesComponentsLookup.Notification);
    }

    /// <summary>
    /// Shared fallback for the PlayerActive marker when its pool is empty.
    /// </summary>
    static readonly PlayerActiveComponent playerActiveComponent = new PlayerActiveComponent();

    /// <summary>
    /// Marks a player as active through the presence of a component rather than a stored bool.
    /// </summary>
    public bool isPlayerActive {
        get { return HasComponent(ScoreGamesComponentsLookup.PlayerActive); }
        set {
            // Setting the same state twice is a no-op, so toggling events fire only on real
            // transitions.
            if (value != isPlayerActive) {
                var index = ScoreGamesComponentsLookup.PlayerActive;
                if (value) {
                    // Uses the PlayerActive pool, which only holds instances freed from this
                    // index.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerActiveComponent;

                    AddComponent(index, component);
                } else {
                    // Making the player inactive removes the marker entirely.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Chip count stored as a float rather than an integer.
    /// </summary>
    public PlayerChipsComponent playerChips { get { return (PlayerChipsComponent)GetComponent(ScoreGamesComponentsLookup.PlayerChips); } }
    public bool hasPlayerChips { get { return HasComponent(ScoreGamesComponentsLookup.PlayerChips); } }

    /// <summary>
    /// Add only for an entity without chips yet; AddComponent rejects a second PlayerChips.
    /// </summary>
    public void AddPlayerChips(float newValue) {
        var index = ScoreGamesComponentsLookup.PlayerChips;
        var component = (PlayerChipsComponent)CreateComponent(index, typeof(PlayerChipsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole chip value; to change it by an amount, read playerChips.value, compute
    /// the sum and pass that in.
    /// </summary>
    public void ReplacePlayerChips(float newValue) {
        var index = ScoreGamesComponentsLookup.PlayerChips;
        var component = (PlayerChipsComponent)CreateComponent(index, typeof(PlayerChipsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing chips leaves hasPlayerChips false; it does not set the count to zero.
    /// </summary>
    public void RemovePlayerChips() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerChips);
    }

    /// <summary>
    /// Fallback instance for the Player marker, shared across every entity of this class.
    /// </summary>
    static readonly PlayerComponent playerComponent = new PlayerComponent();

    /// <summary>
    /// Tags the entity as a player; room and player entities are told apart by which markers are
    /// attached.
    /// </summary>
    public bool isPlayer {
        get { return HasComponent(ScoreGamesComponentsLookup.Player); }
        set {
            // The guard stops a repeated true from calling AddComponent, which would otherwise
            // fail on an existing index.
            if (value != isPlayer) {
                var index = ScoreGamesComponentsLookup.Player;
                if (value) {
                    // Pooled Player instances come from earlier removals of this marker.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the tag removes the Player component.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds a bool value. This is different from a marker: the component can be present with value
    /// false, so hasPlayerGameComplete and playerGameComplete.value answer different questions.
    /// </summary>
    public PlayerGameCompleteComponent playerGameComplete { get { return (PlayerGameCompleteComponent)GetComponent(ScoreGamesComponentsLookup.PlayerGameComplete); } }
    public bool hasPlayerGameComplete { get { return HasComponent(ScoreGamesComponentsLookup.PlayerGameComplete); } }

    /// <summary>
    /// Attaches the completion state; fails if a PlayerGameComplete is already present.
    /// </summary>
    public void AddPlayerGameComplete(bool newValue) {
        var index = ScoreGamesComponentsLookup.PlayerGameComplete;
        var component = (PlayerGameCompleteComponent)CreateComponent(index, typeof(PlayerGameCompleteComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates completion; for example, replacing true with false keeps the component attached and
    /// only changes value.
    /// </summary>
    public void ReplacePlayerGameComplete(bool newValue) {
        var index = ScoreGamesComponentsLookup.PlayerGameComplete;
        var component = (PlayerGameCompleteComponent)CreateComponent(index, typeof(PlayerGameCompleteComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the component, so the state is neither true nor false until it is added again.
    /// </summary>
    public void RemovePlayerGameComplete() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerGameComplete);
    }

    /// <summary>
    /// Holds the list of objects to notify about PlayerGameComplete; the list is kept by reference
    /// inside the component.
    /// </summary>
    public PlayerGameCompleteListenerComponent playerGameCompleteListener { get { return (PlayerGameCompleteListenerComponent)GetComponent(ScoreGamesComponentsLookup.PlayerGameCompleteListener); } }
    public bool hasPlayerGameCompleteListener { get { return HasComponent(ScoreGamesComponentsLookup.PlayerGameCompleteListener); } }

    /// <summary>
    /// Stores the given list as is; the caller still holds the same list object.
    /// </summary>
    public void AddPlayerGameCompleteListener(List<IPlayerGameCompleteListener> newValue) {
        var index = ScoreGamesComponentsLookup.PlayerGameCompleteListener;
        var component = (PlayerGameCompleteListenerComponent)CreateComponent(index, typeof(PlayerGameCompleteListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a list, even the same list object, puts a new component instance in place.
    /// </summary>
    public void ReplacePlayerGameCompleteListener(List<IPlayerGameCompleteListener> newValue) {
        var index = ScoreGamesComponentsLookup.PlayerGameCompleteListener;
        var component = (PlayerGameCompleteListenerComponent)CreateComponent(index, typeof(PlayerGameCompleteListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener list at once, unlike the per-listener overload below.
    /// </summary>
    public void RemovePlayerGameCompleteListener() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerGameCompleteListener);
    }

    /// <summary>
    /// Adds one listener by reusing the stored list when present, or starting a new one. Trace:
    /// with none stored, adding a gives [a] and the component is added by Replace; adding b then
    /// gives [a, b] in the same list object.
    /// </summary>
    public void AddPlayerGameCompleteListener(IPlayerGameCompleteListener value) {
        // The has check lets the first listener work without a separate Add call, because
        // ReplacePlayerGameCompleteListener also adds a missing component.
        var listeners = hasPlayerGameCompleteListener
                ? playerGameCompleteListener.value
                : new List<IPlayerGameCompleteListener>();
        // List.Add does not check for duplicates, so adding the same listener twice stores it
        // twice.
        listeners.Add(value);
        // Stores the list under a new component instance, even though the list was already changed
        // in place, so the context sees a replacement.
        ReplacePlayerGameCompleteListener(listeners);
    }

    /// <summary>
    /// Removes one listener. It reads playerGameCompleteListener.value directly with no has check,
    /// so the component must already be present.
    /// </summary>
    public void RemovePlayerGameCompleteListener(IPlayerGameCompleteListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerGameCompleteListener.value;
        // List.Remove deletes only the first match and returns false without changing anything if
        // the listener is not in the list; the code goes on in either case.
        listeners.Remove(value);
        // Trace: the list [b] becomes [] and, with the default removeComponentWhenEmpty of true,
        // the whole component is removed; with false it stays attached with an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerGameCompleteListener();
        } else {
            // Reached when items remain or emptying is allowed; the list is stored again through
            // Replace.
            ReplacePlayerGameCompleteListener(listeners);
        }
    }

    /// <summary>
    /// The player id component names its field Value with a capital V, unlike the lowercase value
    /// used by most components here, so readers must use playerId.Value.
    /// </summary>
    public PlayerIdComponent playerId { get { return (PlayerIdComponent)GetComponent(ScoreGamesComponentsLookup.PlayerId); } }
    public bool hasPlayerId { get { return HasComponent(ScoreGamesComponentsLookup.PlayerId); } }

    /// <summary>
    /// Sets Value on a component that may be recycled, then adds it; fails if a player id is
    /// already attached.
    /// </summary>
    public void AddPlayerId(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the player id string with the one given.
    /// </summary>
    public void ReplacePlayerId(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerId;
        var component = (PlayerIdComponent)CreateComponent(index, typeof(PlayerIdComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After removal, hasPlayerId is false and playerId must not be read.
    /// </summary>
    public void RemovePlayerId() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerId);
    }

    /// <summary>
    /// Display name as a string; this field is the lowercase value.
    /// </summary>
    public PlayerNameComponent playerName { get { return (PlayerNameComponent)GetComponent(ScoreGamesComponentsLookup.PlayerName); } }
    public bool hasPlayerName { get { return HasComponent(ScoreGamesComponentsLookup.PlayerName); } }

    /// <summary>
    /// Add fails when a name is already set; renaming goes through ReplacePlayerName.
    /// </summary>
    public void AddPlayerName(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a component with the new name.
    /// </summary>
    public void ReplacePlayerName(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerName;
        var component = (PlayerNameComponent)CreateComponent(index, typeof(PlayerNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the name component from this entity.
    /// </summary>
    public void RemovePlayerName() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerName);
    }

    /// <summary>
    /// Profile picture reference as a string in a field named Value with a capital V, like
    /// PlayerId.
    /// </summary>
    public PlayerProfilePicComponent playerProfilePic { get { return (PlayerProfilePicComponent)GetComponent(ScoreGamesComponentsLookup.PlayerProfilePic); } }
    public bool hasPlayerProfilePic { get { return HasComponent(ScoreGamesComponentsLookup.PlayerProfilePic); } }

    /// <summary>
    /// Sets Value on the possibly pooled instance before attaching it.
    /// </summary>
    public void AddPlayerProfilePic(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored picture string; the string is not checked here.
    /// </summary>
    public void ReplacePlayerProfilePic(string newValue) {
        var index = ScoreGamesComponentsLookup.PlayerProfilePic;
        var component = (PlayerProfilePicComponent)CreateComponent(index, typeof(PlayerProfilePicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the profile picture component.
    /// </summary>
    public void RemovePlayerProfilePic() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerProfilePic);
    }

    /// <summary>
    /// Player score stored as a float. It sits next to playerChips but is a separate component, so
    /// changing one does not touch the other.
    /// </summary>
    public PlayerScoreComponent playerScore { get { return (PlayerScoreComponent)GetComponent(ScoreGamesComponentsLookup.PlayerScore); } }
    public bool hasPlayerScore { get { return HasComponent(ScoreGamesComponentsLookup.PlayerScore); } }

    /// <summary>
    /// Adds the first score; AddComponent rejects a second PlayerScore.
    /// </summary>
    public void AddPlayerScore(float newValue) {
        var index = ScoreGamesComponentsLookup.PlayerScore;
        var component = (PlayerScoreComponent)CreateComponent(index, typeof(PlayerScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the score; a running total has to be computed by the caller before this call.
    /// </summary>
    public void ReplacePlayerScore(float newValue) {
        var index = ScoreGamesComponentsLookup.PlayerScore;
        var component = (PlayerScoreComponent)CreateComponent(index, typeof(PlayerScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the score rather than setting it to zero.
    /// </summary>
    public void RemovePlayerScore() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerScore);
    }

    /// <summary>
    /// List of score listeners, kept by reference inside the component.
    /// </summary>
    public PlayerScoreListenerComponent playerScoreListener { get { return (PlayerScoreListenerComponent)GetComponent(ScoreGamesComponentsLookup.PlayerScoreListener); } }
    public bool hasPlayerScoreListener { get { return HasComponent(ScoreGamesComponentsLookup.PlayerScoreListener); } }

    /// <summary>
    /// Stores the caller's list without copying it.
    /// </summary>
    public void AddPlayerScoreListener(List<IPlayerScoreListener> newValue) {
        var index = ScoreGamesComponentsLookup.PlayerScoreListener;
        var component = (PlayerScoreListenerComponent)CreateComponent(index, typeof(PlayerScoreListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace swaps the component instance even when it holds the same list.
    /// </summary>
    public void ReplacePlayerScoreListener(List<IPlayerScoreListener> newValue) {
        var index = ScoreGamesComponentsLookup.PlayerScoreListener;
        var component = (PlayerScoreListenerComponent)CreateComponent(index, typeof(PlayerScoreListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every score listener in one call.
    /// </summary>
    public void RemovePlayerScoreListener() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerScoreListener);
    }

    /// <summary>
    /// Grows the stored list in place, or starts a new list when none exists, then stores it with
    /// Replace.
    /// </summary>
    public void AddPlayerScoreListener(IPlayerScoreListener value) {
        var listeners = hasPlayerScoreListener
                ? playerScoreListener.value
                : new List<IPlayerScoreListener>();
        // A listener added twice is called twice for as long as both entries stay.
        listeners.Add(value);
        ReplacePlayerScoreListener(listeners);
    }

    /// <summary>
    /// Needs a PlayerScoreListener component to be present, because playerScoreListener is read
    /// with no has check.
    /// </summary>
    public void RemovePlayerScoreListener(IPlayerScoreListener value, bool removeComponentWhenEmpty = true) {
        var listeners = playerScoreListener.value;
        listeners.Remove(value);
        // An empty list removes the component only when removeComponentWhenEmpty is true;
        // otherwise an empty list stays attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemovePlayerScoreListener();
        } else {
            ReplacePlayerScoreListener(listeners);
        }
    }

    /// <summary>
    /// Fallback instance for the PlayerSelf marker, shared by every entity of this class.
    /// </summary>
    static readonly PlayerSelfComponent playerSelfComponent = new PlayerSelfComponent();

    /// <summary>
    /// Marks the entity as the local player; nothing in this class stops more than one entity from
    /// carrying the marker.
    /// </summary>
    public bool isPlayerSelf {
        get { return HasComponent(ScoreGamesComponentsLookup.PlayerSelf); }
        set {
            // No-op guard, so reassigning the same value raises no event.
            if (value != isPlayerSelf) {
                var index = ScoreGamesComponentsLookup.PlayerSelf;
                if (value) {
                    // Reuses an instance from the PlayerSelf pool when one is there.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerSelfComponent;

                    AddComponent(index, component);
                } else {
                    // Unmarks the entity by removing the component.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds two fields, a user id string and an Sfs2X UserVariable; both are set together on every
    /// Add or Replace.
    /// </summary>
    public PlayerVariableComponent playerVariable { get { return (PlayerVariableComponent)GetComponent(ScoreGamesComponentsLookup.PlayerVariable); } }
    public bool hasPlayerVariable { get { return HasComponent(ScoreGamesComponentsLookup.PlayerVariable); } }

    /// <summary>
    /// Both arguments go onto a single component, so the id and the variable always arrive
    /// together.
    /// </summary>
    public void AddPlayerVariable(string newUserId, Sfs2X.Entities.Variables.UserVariable newValue) {
        var index = ScoreGamesComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields at once; to change only one, pass the current value of the other, read
    /// from playerVariable.
    /// </summary>
    public void ReplacePlayerVariable(string newUserId, Sfs2X.Entities.Variables.UserVariable newValue) {
        var index = ScoreGamesComponentsLookup.PlayerVariable;
        var component = (PlayerVariableComponent)CreateComponent(index, typeof(PlayerVariableComponent));
        component.userId = newUserId;
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the id and the variable together.
    /// </summary>
    public void RemovePlayerVariable() {
        RemoveComponent(ScoreGamesComponentsLookup.PlayerVariable);
    }

    /// <summary>
    /// Shared fallback instance for the ResetGame marker.
    /// </summary>
    static readonly ResetGameComponent resetGameComponent = new ResetGameComponent();

    /// <summary>
    /// Requests a game reset through the presence of a component, so systems watching this index
    /// can react when it is added.
    /// </summary>
    public bool isResetGame {
        get { return HasComponent(ScoreGamesComponentsLookup.ResetGame); }
        set {
            // Setting true while already set does nothing, so repeated requests do not add the
            // marker again.
            if (value != isResetGame) {
                var index = ScoreGamesComponentsLookup.ResetGame;
                if (value) {
                    // Uses a pooled ResetGame instance when one is available.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : resetGameComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the request detaches the marker.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Command component whose single field, isGameOver, tells whether the declared result ends the
    /// game.
    /// </summary>
    public ResultDeclareCommandComponent resultDeclareCommand { get { return (ResultDeclareCommandComponent)GetComponent(ScoreGamesComponentsLookup.ResultDeclareCommand); } }
    public bool hasResultDeclareCommand { get { return HasComponent(ScoreGamesComponentsLookup.ResultDeclareCommand); } }

    /// <summary>
    /// Adding while a command is still attached fails; Replace or Remove the old command first.
    /// </summary>
    public void AddResultDeclareCommand(bool newIsGameOver) {
        var index = ScoreGamesComponentsLookup.ResultDeclareCommand;
        var component = (ResultDeclareCommandComponent)CreateComponent(index, typeof(ResultDeclareCommandComponent));
        component.isGameOver = newIsGameOver;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the pending command with one carrying the new isGameOver bool.
    /// </summary>
    public void ReplaceResultDeclareCommand(bool newIsGameOver) {
        var index = ScoreGamesComponentsLookup.ResultDeclareCommand;
        var component = (ResultDeclareCommandComponent)CreateComponent(index, typeof(ResultDeclareCommandComponent));
        component.isGameOver = newIsGameOver;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the command.
    /// </summary>
    public void RemoveResultDeclareCommand() {
        RemoveComponent(ScoreGamesComponentsLookup.ResultDeclareCommand);
    }

    /// <summary>
    /// Fallback instance for the Room marker, shared by every entity of this class.
    /// </summary>
    static readonly RoomComponent roomComponent = new RoomComponent();

    /// <summary>
    /// Tags the entity as a room; roomVariable is a separate component and is not added with this
    /// marker.
    /// </summary>
    public bool isRoom {
        get { return HasComponent(ScoreGamesComponentsLookup.Room); }
        set {
            // Guards against adding a second Room component, which AddComponent would reject.
            if (value != isRoom) {
                var index = ScoreGamesComponentsLookup.Room;
                if (value) {
                    // Reuses a Room instance from the pool when one is there.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roomComponent;

                    AddComponent(index, component);
                } else {
                    // Removing the tag leaves any RoomVariable component in place.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds one Sfs2X RoomVariable reference; only one can be stored per entity at a time.
    /// </summary>
    public RoomVariableComponent roomVariable { get { return (RoomVariableComponent)GetComponent(ScoreGamesComponentsLookup.RoomVariable); } }
    public bool hasRoomVariable { get { return HasComponent(ScoreGamesComponentsLookup.RoomVariable); } }

    /// <summary>
    /// Fails if a RoomVariable is already attached to this entity.
    /// </summary>
    public void AddRoomVariable(Sfs2X.Entities.Variables.RoomVariable newValue) {
        var index = ScoreGamesComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps the single stored RoomVariable for the new one; earlier ones are not kept.
    /// </summary>
    public void ReplaceRoomVariable(Sfs2X.Entities.Variables.RoomVariable newValue) {
        var index = ScoreGamesComponentsLookup.RoomVariable;
        var component = (RoomVariableComponent)CreateComponent(index, typeof(RoomVariableComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the stored RoomVariable.
    /// </summary>
    public void RemoveRoomVariable() {
        RemoveComponent(ScoreGamesComponentsLookup.RoomVariable);
    }

    /// <summary>
    /// Listener list for game over on any entity; it is held on whichever entity the caller
    /// registers it with.
    /// </summary>
    public ScoreGamesAnyGameOverListenerComponent scoreGamesAnyGameOverListener { get { return (ScoreGamesAnyGameOverListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener); } }
    public bool hasScoreGamesAnyGameOverListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener); } }

    /// <summary>
    /// Stores the caller's list as given.
    /// </summary>
    public void AddScoreGamesAnyGameOverListener(List<IScoreGamesAnyGameOverListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener;
        var component = (ScoreGamesAnyGameOverListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyGameOverListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts a new component in place holding the given list.
    /// </summary>
    public void ReplaceScoreGamesAnyGameOverListener(List<IScoreGamesAnyGameOverListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener;
        var component = (ScoreGamesAnyGameOverListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyGameOverListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all game-over listeners at once.
    /// </summary>
    public void RemoveScoreGamesAnyGameOverListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameOverListener);
    }

    /// <summary>
    /// Starts a list on first use, otherwise appends to the stored one; the same listener can end
    /// up in it twice.
    /// </summary>
    public void AddScoreGamesAnyGameOverListener(IScoreGamesAnyGameOverListener value) {
        var listeners = hasScoreGamesAnyGameOverListener
                ? scoreGamesAnyGameOverListener.value
                : new List<IScoreGamesAnyGameOverListener>();
        listeners.Add(value);
        // Replace is used for the first and every later listener, so no separate Add is needed.
        ReplaceScoreGamesAnyGameOverListener(listeners);
    }

    /// <summary>
    /// Expects the component to exist; the value is read with no has check.
    /// </summary>
    public void RemoveScoreGamesAnyGameOverListener(IScoreGamesAnyGameOverListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesAnyGameOverListener.value;
        listeners.Remove(value);
        // For example, removing the last listener with the default true removes the component;
        // passing false keeps an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesAnyGameOverListener();
        } else {
            ReplaceScoreGamesAnyGameOverListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for GameState changes on any entity.
    /// </summary>
    public ScoreGamesAnyGameStateListenerComponent scoreGamesAnyGameStateListener { get { return (ScoreGamesAnyGameStateListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener); } }
    public bool hasScoreGamesAnyGameStateListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener); } }

    /// <summary>
    /// Stores the given list without copying it.
    /// </summary>
    public void AddScoreGamesAnyGameStateListener(List<IScoreGamesAnyGameStateListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener;
        var component = (ScoreGamesAnyGameStateListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyGameStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing raises a replaced event for this listener index.
    /// </summary>
    public void ReplaceScoreGamesAnyGameStateListener(List<IScoreGamesAnyGameStateListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener;
        var component = (ScoreGamesAnyGameStateListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyGameStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops every GameState listener.
    /// </summary>
    public void RemoveScoreGamesAnyGameStateListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesAnyGameStateListener);
    }

    /// <summary>
    /// Appends in place, so any code still holding the old list reference sees the new item.
    /// </summary>
    public void AddScoreGamesAnyGameStateListener(IScoreGamesAnyGameStateListener value) {
        var listeners = hasScoreGamesAnyGameStateListener
                ? scoreGamesAnyGameStateListener.value
                : new List<IScoreGamesAnyGameStateListener>();
        listeners.Add(value);
        // Stores the changed list again through Replace.
        ReplaceScoreGamesAnyGameStateListener(listeners);
    }

    /// <summary>
    /// Removes only the first match of the listener; the component must already be attached.
    /// </summary>
    public void RemoveScoreGamesAnyGameStateListener(IScoreGamesAnyGameStateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesAnyGameStateListener.value;
        listeners.Remove(value);
        // Empty and removeComponentWhenEmpty true means the component goes away; otherwise the
        // list is stored again.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesAnyGameStateListener();
        } else {
            ReplaceScoreGamesAnyGameStateListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for HandId changes on any entity.
    /// </summary>
    public ScoreGamesAnyHandIdListenerComponent scoreGamesAnyHandIdListener { get { return (ScoreGamesAnyHandIdListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener); } }
    public bool hasScoreGamesAnyHandIdListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener); } }

    /// <summary>
    /// Stores the caller's list as given.
    /// </summary>
    public void AddScoreGamesAnyHandIdListener(List<IScoreGamesAnyHandIdListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener;
        var component = (ScoreGamesAnyHandIdListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyHandIdListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Puts a new component in place holding the list.
    /// </summary>
    public void ReplaceScoreGamesAnyHandIdListener(List<IScoreGamesAnyHandIdListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener;
        var component = (ScoreGamesAnyHandIdListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyHandIdListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every HandId listener.
    /// </summary>
    public void RemoveScoreGamesAnyHandIdListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesAnyHandIdListener);
    }

    /// <summary>
    /// Appends the listener to the stored list, or to a new one if none exists.
    /// </summary>
    public void AddScoreGamesAnyHandIdListener(IScoreGamesAnyHandIdListener value) {
        var listeners = hasScoreGamesAnyHandIdListener
                ? scoreGamesAnyHandIdListener.value
                : new List<IScoreGamesAnyHandIdListener>();
        listeners.Add(value);
        // Stores the list again so the change goes through Replace.
        ReplaceScoreGamesAnyHandIdListener(listeners);
    }

    /// <summary>
    /// Requires an existing HandId listener component.
    /// </summary>
    public void RemoveScoreGamesAnyHandIdListener(IScoreGamesAnyHandIdListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesAnyHandIdListener.value;
        listeners.Remove(value);
        // An empty list is removed or kept depending on removeComponentWhenEmpty.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesAnyHandIdListener();
        } else {
            ReplaceScoreGamesAnyHandIdListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for ResetGame on any entity.
    /// </summary>
    public ScoreGamesAnyResetGameListenerComponent scoreGamesAnyResetGameListener { get { return (ScoreGamesAnyResetGameListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener); } }
    public bool hasScoreGamesAnyResetGameListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener); } }

    /// <summary>
    /// Stores the given list by reference.
    /// </summary>
    public void AddScoreGamesAnyResetGameListener(List<IScoreGamesAnyResetGameListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener;
        var component = (ScoreGamesAnyResetGameListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyResetGameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component that holds the ResetGame listeners.
    /// </summary>
    public void ReplaceScoreGamesAnyResetGameListener(List<IScoreGamesAnyResetGameListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener;
        var component = (ScoreGamesAnyResetGameListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyResetGameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all ResetGame listeners.
    /// </summary>
    public void RemoveScoreGamesAnyResetGameListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesAnyResetGameListener);
    }

    /// <summary>
    /// Appends in place; a new list is created only when the component is missing.
    /// </summary>
    public void AddScoreGamesAnyResetGameListener(IScoreGamesAnyResetGameListener value) {
        var listeners = hasScoreGamesAnyResetGameListener
                ? scoreGamesAnyResetGameListener.value
                : new List<IScoreGamesAnyResetGameListener>();
        listeners.Add(value);
        // Replace also adds the component when it was missing.
        ReplaceScoreGamesAnyResetGameListener(listeners);
    }

    /// <summary>
    /// The component must be present; a listener not in the list is simply not found.
    /// </summary>
    public void RemoveScoreGamesAnyResetGameListener(IScoreGamesAnyResetGameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesAnyResetGameListener.value;
        listeners.Remove(value);
        // Removing the last listener removes the component unless removeComponentWhenEmpty is
        // false.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesAnyResetGameListener();
        } else {
            ReplaceScoreGamesAnyResetGameListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for Time changes on any entity.
    /// </summary>
    public ScoreGamesAnyTimeListenerComponent scoreGamesAnyTimeListener { get { return (ScoreGamesAnyTimeListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener); } }
    public bool hasScoreGamesAnyTimeListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener); } }

    /// <summary>
    /// Stores the given list as is.
    /// </summary>
    public void AddScoreGamesAnyTimeListener(List<IScoreGamesAnyTimeListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener;
        var component = (ScoreGamesAnyTimeListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyTimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component holding the Time listeners.
    /// </summary>
    public void ReplaceScoreGamesAnyTimeListener(List<IScoreGamesAnyTimeListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener;
        var component = (ScoreGamesAnyTimeListenerComponent)CreateComponent(index, typeof(ScoreGamesAnyTimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every Time listener.
    /// </summary>
    public void RemoveScoreGamesAnyTimeListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesAnyTimeListener);
    }

    /// <summary>
    /// Adds one Time listener, making a list if none exists yet.
    /// </summary>
    public void AddScoreGamesAnyTimeListener(IScoreGamesAnyTimeListener value) {
        var listeners = hasScoreGamesAnyTimeListener
                ? scoreGamesAnyTimeListener.value
                : new List<IScoreGamesAnyTimeListener>();
        listeners.Add(value);
        // Stores the list again so the context sees a replacement.
        ReplaceScoreGamesAnyTimeListener(listeners);
    }

    /// <summary>
    /// Reads the stored list directly, so call this only while the component exists.
    /// </summary>
    public void RemoveScoreGamesAnyTimeListener(IScoreGamesAnyTimeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesAnyTimeListener.value;
        listeners.Remove(value);
        // Trace: [t] becomes [] and, with the default true, the component is removed.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesAnyTimeListener();
        } else {
            ReplaceScoreGamesAnyTimeListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for PlayerChips on this entity, kept by reference.
    /// </summary>
    public ScoreGamesPlayerChipsListenerComponent scoreGamesPlayerChipsListener { get { return (ScoreGamesPlayerChipsListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener); } }
    public bool hasScoreGamesPlayerChipsListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener); } }

    /// <summary>
    /// Stores the caller's list.
    /// </summary>
    public void AddScoreGamesPlayerChipsListener(List<IScoreGamesPlayerChipsListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener;
        var component = (ScoreGamesPlayerChipsListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerChipsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component holding the PlayerChips listeners.
    /// </summary>
    public void ReplaceScoreGamesPlayerChipsListener(List<IScoreGamesPlayerChipsListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener;
        var component = (ScoreGamesPlayerChipsListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerChipsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all PlayerChips listeners.
    /// </summary>
    public void RemoveScoreGamesPlayerChipsListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerChipsListener);
    }

    /// <summary>
    /// Appends to the existing list or a new one; duplicates are allowed.
    /// </summary>
    public void AddScoreGamesPlayerChipsListener(IScoreGamesPlayerChipsListener value) {
        var listeners = hasScoreGamesPlayerChipsListener
                ? scoreGamesPlayerChipsListener.value
                : new List<IScoreGamesPlayerChipsListener>();
        listeners.Add(value);
        // Stores the list again with Replace.
        ReplaceScoreGamesPlayerChipsListener(listeners);
    }

    /// <summary>
    /// Needs the component to be present before it is called.
    /// </summary>
    public void RemoveScoreGamesPlayerChipsListener(IScoreGamesPlayerChipsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesPlayerChipsListener.value;
        listeners.Remove(value);
        // Emptying the list removes the component unless removeComponentWhenEmpty is false.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesPlayerChipsListener();
        } else {
            ReplaceScoreGamesPlayerChipsListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for PlayerName on this entity.
    /// </summary>
    public ScoreGamesPlayerNameListenerComponent scoreGamesPlayerNameListener { get { return (ScoreGamesPlayerNameListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener); } }
    public bool hasScoreGamesPlayerNameListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener); } }

    /// <summary>
    /// Stores the caller's list as given.
    /// </summary>
    public void AddScoreGamesPlayerNameListener(List<IScoreGamesPlayerNameListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener;
        var component = (ScoreGamesPlayerNameListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerNameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component holding the name listeners.
    /// </summary>
    public void ReplaceScoreGamesPlayerNameListener(List<IScoreGamesPlayerNameListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener;
        var component = (ScoreGamesPlayerNameListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerNameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all name listeners.
    /// </summary>
    public void RemoveScoreGamesPlayerNameListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerNameListener);
    }

    /// <summary>
    /// Appends one listener to the stored or a new list.
    /// </summary>
    public void AddScoreGamesPlayerNameListener(IScoreGamesPlayerNameListener value) {
        var listeners = hasScoreGamesPlayerNameListener
                ? scoreGamesPlayerNameListener.value
                : new List<IScoreGamesPlayerNameListener>();
        listeners.Add(value);
        // Stores the list again through Replace.
        ReplaceScoreGamesPlayerNameListener(listeners);
    }

    /// <summary>
    /// Reads the list with no has check, so the component must exist.
    /// </summary>
    public void RemoveScoreGamesPlayerNameListener(IScoreGamesPlayerNameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesPlayerNameListener.value;
        listeners.Remove(value);
        // Empty with the default true removes the component; otherwise the list is stored again.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesPlayerNameListener();
        } else {
            ReplaceScoreGamesPlayerNameListener(listeners);
        }
    }

    /// <summary>
    /// Listener list for PlayerProfilePic on this entity.
    /// </summary>
    public ScoreGamesPlayerProfilePicListenerComponent scoreGamesPlayerProfilePicListener { get { return (ScoreGamesPlayerProfilePicListenerComponent)GetComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener); } }
    public bool hasScoreGamesPlayerProfilePicListener { get { return HasComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener); } }

    /// <summary>
    /// Stores the given list by reference.
    /// </summary>
    public void AddScoreGamesPlayerProfilePicListener(List<IScoreGamesPlayerProfilePicListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener;
        var component = (ScoreGamesPlayerProfilePicListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerProfilePicListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component holding the picture listeners.
    /// </summary>
    public void ReplaceScoreGamesPlayerProfilePicListener(List<IScoreGamesPlayerProfilePicListener> newValue) {
        var index = ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener;
        var component = (ScoreGamesPlayerProfilePicListenerComponent)CreateComponent(index, typeof(ScoreGamesPlayerProfilePicListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes all picture listeners.
    /// </summary>
    public void RemoveScoreGamesPlayerProfilePicListener() {
        RemoveComponent(ScoreGamesComponentsLookup.ScoreGamesPlayerProfilePicListener);
    }

    /// <summary>
    /// Appends one listener, creating a list when none is stored.
    /// </summary>
    public void AddScoreGamesPlayerProfilePicListener(IScoreGamesPlayerProfilePicListener value) {
        var listeners = hasScoreGamesPlayerProfilePicListener
                ? scoreGamesPlayerProfilePicListener.value
                : new List<IScoreGamesPlayerProfilePicListener>();
        listeners.Add(value);
        // Stores the list again with Replace.
        ReplaceScoreGamesPlayerProfilePicListener(listeners);
    }

    /// <summary>
    /// The component must already exist when this is called.
    /// </summary>
    public void RemoveScoreGamesPlayerProfilePicListener(IScoreGamesPlayerProfilePicListener value, bool removeComponentWhenEmpty = true) {
        var listeners = scoreGamesPlayerProfilePicListener.value;
        listeners.Remove(value);
        // Empty with removeComponentWhenEmpty true removes the component; false keeps an empty
        // list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveScoreGamesPlayerProfilePicListener();
        } else {
            ReplaceScoreGamesPlayerProfilePicListener(listeners);
        }
    }

    /// <summary>
    /// Holds a Refs object under the TeenPattiRefs index.
    /// </summary>
    public TeenPattiRefsComponent teenPattiRefs { get { return (TeenPattiRefsComponent)GetComponent(ScoreGamesComponentsLookup.TeenPattiRefs); } }
    public bool hasTeenPattiRefs { get { return HasComponent(ScoreGamesComponentsLookup.TeenPattiRefs); } }

    /// <summary>
    /// Stores the Refs reference without copying it; fails if one is already attached.
    /// </summary>
    public void AddTeenPattiRefs(Refs newValue) {
        var index = ScoreGamesComponentsLookup.TeenPattiRefs;
        var component = (TeenPattiRefsComponent)CreateComponent(index, typeof(TeenPattiRefsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a component holding the new Refs reference.
    /// </summary>
    public void ReplaceTeenPattiRefs(Refs newValue) {
        var index = ScoreGamesComponentsLookup.TeenPattiRefs;
        var component = (TeenPattiRefsComponent)CreateComponent(index, typeof(TeenPattiRefsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the Refs component.
    /// </summary>
    public void RemoveTeenPattiRefs() {
        RemoveComponent(ScoreGamesComponentsLookup.TeenPattiRefs);
    }

    /// <summary>
    /// Holds an int time value; its unit is not fixed here, so writers and readers must use the
    /// same one.
    /// </summary>
    public TimeComponent time { get { return (TimeComponent)GetComponent(ScoreGamesComponentsLookup.Time); } }
    public bool hasTime { get { return HasComponent(ScoreGamesComponentsLookup.Time); } }

    /// <summary>
    /// Adds the time; AddComponent rejects a second Time.
    /// </summary>
    public void AddTime(int newValue) {
        var index = ScoreGamesComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// For example, replacing 10 with 9 keeps the component attached, changes value to 9 and raises
    /// a replaced event.
    /// </summary>
    public void ReplaceTime(int newValue) {
        var index = ScoreGamesComponentsLookup.Time;
        var component = (TimeComponent)CreateComponent(index, typeof(TimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the time component.
    /// </summary>
    public void RemoveTime() {
        RemoveComponent(ScoreGamesComponentsLookup.Time);
    }

    /// <summary>
    /// Fallback instance for the Winner marker, shared by every entity of this class.
    /// </summary>
    static readonly WinnerComponent winnerComponent = new WinnerComponent();

    /// <summary>
    /// Marks a winner; nothing here limits how many entities are marked at once.
    /// </summary>
    public bool isWinner {
        get { return HasComponent(ScoreGamesComponentsLookup.Winner); }
        set {
            // Setting the same state again does nothing and raises no event.
            if (value != isWinner) {
                var index = ScoreGamesComponentsLookup.Winner;
                if (value) {
                    // Reuses a Winner instance from the pool when one exists.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : winnerComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the mark removes the Winner component.
                    RemoveComponent(index);
                }
            }
        }
    }
}
