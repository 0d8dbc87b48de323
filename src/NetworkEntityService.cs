using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

/// <summary>
/// Opens the connection to the game server (connect, log in to the zone, join the room that
/// connectionConfigs names) and turns messages for the server into Network entities.
/// The network systems process the connection's events and send those entities.
/// </summary>
public class NetworkEntityService : MonoBehaviour
{
    public ConnectionConfigs connectionConfigs;

    public static NetworkEntityService Singleton { get; private set; }

    private Contexts _contexts;
    private SmartFox _sfs;

    private void Awake()
    {
        Singleton = this;
    }

    public void Initialize(Contexts contexts, bool offline)
    {
        _contexts = contexts;
        if (offline) return;
        if (contexts.network.hasConnection && contexts.network.connection.value.IsConnected) return;

        contexts.network.ReplaceConnectionConfigs(connectionConfigs);
        _sfs = new SmartFox();
        _sfs.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        _sfs.AddEventListener(SFSEvent.LOGIN, OnLogin);
        _sfs.AddEventListener(SFSEvent.LOGIN_ERROR, OnError);
        _sfs.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnError);
        contexts.network.ReplaceConnection(_sfs);
        _sfs.Connect(connectionConfigs.host, connectionConfigs.port);
    }

    private void OnConnection(BaseEvent evt)
    {
        if (!(bool)evt.Params["success"])
        {
            Debug.LogError($"Connection to {connectionConfigs.host}:{connectionConfigs.port} failed");
            return;
        }
        _sfs.Send(new LoginRequest("", "", connectionConfigs.zone));
    }

    private void OnLogin(BaseEvent evt)
    {
        _sfs.Send(new JoinRoomRequest(connectionConfigs.roomName));
    }

    private void OnError(BaseEvent evt)
    {
        Debug.LogError($"{evt.Type}: {evt.Params["errorMessage"]}");
    }

    public void CreateObjectMessageEntity(CommandType command, SFSObject message, string roomName)
    {
        var entity = (_contexts ?? Contexts.sharedInstance).network.CreateEntity();
        entity.AddCommand(command);
        entity.AddObjectMessage(message);
        entity.AddRoomName(roomName);
    }
}
