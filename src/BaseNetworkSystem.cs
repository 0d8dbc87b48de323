/*
 * Binds Entitas to a SmartFox connection held in the Network context. Initialize registers
 * listeners for server events, and Execute pumps those events and sends queued outgoing entities.
 * The virtual hooks let a subclass turn users, variables and responses into its own entities.
 * Events are delivered only while Execute calls ProcessEvents, so handlers run inside the game
 * loop in the order received. Each outgoing entity is sent once and then marked isDestroy rather
 * than removed here.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

/// <summary>
/// Runs the connection stored in the Network context: each frame it dispatches the server's events
/// to the hooks below and sends the Network entities meant for the server (ObjectMessage entities as
/// extension requests named by their Command, LeaveRoomCommand entities as a leave-room request).
/// Offline (no connection) it does nothing.
/// </summary>
public class BaseNetworkSystem : IInitializeSystem, IExecuteSystem
{
    protected readonly Contexts _contexts;
    protected Sfs2X.SmartFox _sfs;
    /// <summary>
    /// A subclass sets this to have room joins and user entries create players. Left false, no
    /// players are made.
    /// </summary>
    protected bool IsCreatePlayer;

    private readonly IGroup<NetworkEntity> _objectMessages;
    private readonly IGroup<NetworkEntity> _leaveRoomCommands;

    public BaseNetworkSystem(Contexts contexts)
    {
        _contexts = contexts;
        // Entitas groups update as entities gain or lose components, so messages created later
        // show up in Execute without another query.
        _objectMessages = contexts.network.GetGroup(NetworkMatcher.ObjectMessage);
        _leaveRoomCommands = contexts.network.GetGroup(NetworkMatcher.LeaveRoomCommand);
    }

    public virtual void Initialize()
    {
        // With no connection entity, _sfs stays null and Execute returns at once every frame.
        if (!_contexts.network.hasConnection) return;

        _sfs = _contexts.network.connection.value;
        _sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
        _sfs.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
        _sfs.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUserEnterRoom);
        // Only the leaving user's name is passed to RemovePlayer.
        _sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, evt => RemovePlayer(((User)evt.Params["user"]).Name));
        _sfs.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, OnUserVariablesUpdate);
        _sfs.AddEventListener(SFSEvent.ROOM_VARIABLES_UPDATE, OnRoomVariablesUpdate);
        _sfs.AddEventListener(SFSEvent.CONNECTION_RETRY, evt => ShowReconnectUi());
        _sfs.AddEventListener(SFSEvent.CONNECTION_RESUME, evt => HideReconnectUi());
    }

    public void Execute()
    {
        if (_sfs == null) return;
        _sfs.ProcessEvents();

        foreach (var entity in _objectMessages.GetEntities())
        {
            // Entities already marked isDestroy are skipped, so a message still waiting for
            // cleanup is not sent a second time.
            if (entity.isDestroy) continue;
            // The enum's name becomes the extension command, addressed to the last joined room.
            // For example, CommandType.ScoreGameOver goes out as "ScoreGameOver".
            _sfs.Send(new ExtensionRequest(entity.command.value.ToString(), entity.objectMessage.value, _sfs.LastJoinedRoom));
            entity.isDestroy = true;
        }

        foreach (var entity in _leaveRoomCommands.GetEntities())
        {
            if (entity.isDestroy) continue;
            _sfs.Send(new LeaveRoomRequest());
            entity.isDestroy = true;
        }
    }

    private void OnRoomJoin(BaseEvent evt)
    {
        var room = (Room)evt.Params["room"];
        // Players already in the room are added only when IsCreatePlayer is set. Room variables
        // are always turned into entities, and RoomJoined runs last.
        if (IsCreatePlayer)
        {
            foreach (var user in room.UserList)
                AddPlayer(user);
        }
        foreach (var variable in room.GetVariables())
            CreateRoomVariableEntity(variable);
        RoomJoined();
    }

    private void OnUserEnterRoom(BaseEvent evt)
    {
        if (IsCreatePlayer) AddPlayer((User)evt.Params["user"]);
    }

    /// <summary>
    /// A user seen for the first time becomes a player, with the variables it already holds.
    /// </summary>
    private void AddPlayer(User user)
    {
        // The base check always answers false, so without an override every call creates a player,
        // including repeats for the same user.
        if (IsPlayerEntityExist(user.Name)) return;
        CreatePlayerEntity(user);
        foreach (var variable in user.GetVariables())
            CreateUserVariableEntity(user, variable);
    }

    private void OnUserVariablesUpdate(BaseEvent evt)
    {
        var user = (User)evt.Params["user"];
        // Only the names listed as changed are looked up. A name whose variable is now gone
        // returns null and is skipped.
        foreach (var name in (List<string>)evt.Params["changedVars"])
        {
            var variable = user.GetVariable(name);
            if (variable != null) CreateUserVariableEntity(user, variable);
        }
    }

    private void OnRoomVariablesUpdate(BaseEvent evt)
    {
        var room = (Room)evt.Params["room"];
        foreach (var name in (List<string>)evt.Params["changedVars"])
        {
            var variable = room.GetVariable(name);
            if (variable != null) CreateRoomVariableEntity(variable);
        }
    }

    protected virtual void OnExtensionResponse(BaseEvent evt) { }

    protected virtual void ShowReconnectUi() { }

    protected virtual void HideReconnectUi() { }

    protected virtual void CreateUserVariableEntity(User user, UserVariable var) { }

    protected virtual void CreateRoomVariableEntity(RoomVariable var) { }

    protected virtual void CreatePlayerEntity(User user) { }

    protected virtual bool IsPlayerEntityExist(string userId) => false;

    protected virtual bool IsPlayerEntitySelf(string userId) => false;

    protected virtual void RemovePlayer(string userId) { }

    protected virtual void RoomJoined() { }
}
