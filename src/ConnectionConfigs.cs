using UnityEngine;

/// <summary>
/// Where NetworkEntityService connects: the server address, the zone to log in to and the room to join.
/// </summary>
[CreateAssetMenu]
public class ConnectionConfigs : ScriptableObject
{
    public string host;
    public int port;
    public string zone;
    public string roomName;
}
