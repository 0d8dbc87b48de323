// Plain in-process stand-in for the SmartFox game server (the real server is not rebuilt).
// Started by the host at a host and port; SmartFox.Connect to that address reaches it (no sockets).
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;

namespace Sfs2X.Server
{
    public class GameServer
    {
        static readonly Dictionary<string, GameServer> running = new Dictionary<string, GameServer>();

        readonly string address;
        readonly Dictionary<SmartFox, User> clients = new Dictionary<SmartFox, User>(); // user is null until login
        readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        int nextUserId = 1, nextRoomId = 1, guests;

        public List<IRequest> Received { get; } = new List<IRequest>();
        public event Action<User, IRequest> RequestReceived;

        GameServer(string address) { this.address = address; }

        public static GameServer Start(string host, int port)
        {
            lock (running)
            {
                string address = host + ":" + port;
                if (running.ContainsKey(address)) throw new InvalidOperationException("A server already runs at " + address);
                return running[address] = new GameServer(address);
            }
        }

        internal static GameServer Find(string host, int port)
        {
            lock (running) return running.TryGetValue(host + ":" + port, out var server) ? server : null;
        }

        public void Stop()
        {
            lock (running) if (running.TryGetValue(address, out var s) && s == this) running.Remove(address);
            foreach (var client in clients.Keys.ToList()) client.Lost();
            clients.Clear();
            foreach (var user in users.Values) user.client = null;
        }

        public Room CreateRoom(string name) => rooms[name] = new Room(nextRoomId++, name);

        public User AddUser(string roomName, string userName)
        {
            var room = rooms[roomName];
            if (!users.TryGetValue(userName, out var user)) users[userName] = user = new User(nextUserId++, userName);
            if (user.room != room) Join(user, room);
            return user;
        }

        public void RemoveUser(string roomName, string userName)
        {
            if (!users.TryGetValue(userName, out var user) || user.room?.Name != roomName) return;
            Leave(user);
            if (user.client == null) users.Remove(userName);
            else
            {
                user.client.LastJoinedRoom = null;
                user.client.Enqueue(SFSEvent.USER_EXIT_ROOM, "user", user);
            }
        }

        public void SetUserVariable(string userName, string name, object value) =>
            SetUserVariables(users[userName], new List<UserVariable> { new SFSUserVariable(name, value) });

        public void SetRoomVariable(string roomName, string name, object value)
        {
            var room = rooms[roomName];
            room.vars[name] = new SFSRoomVariable(name, value);
            foreach (var client in ClientsIn(room))
                client.Enqueue(SFSEvent.ROOM_VARIABLES_UPDATE, "room", room, "changedVars", new List<string> { name });
        }

        // roomName null: every logged-in client.
        public void SendExtensionResponse(string roomName, string cmd, ISFSObject parameters)
        {
            var to = roomName == null ? clients.Where(c => c.Value != null).Select(c => c.Key).ToList() : ClientsIn(rooms[roomName]);
            foreach (var client in to) client.Enqueue(SFSEvent.EXTENSION_RESPONSE, "cmd", cmd, "params", parameters);
        }

        public void DropConnections() { foreach (var client in clients.Keys) client.Enqueue(SFSEvent.CONNECTION_RETRY); }

        public void ResumeConnections() { foreach (var client in clients.Keys) client.Enqueue(SFSEvent.CONNECTION_RESUME); }

        internal void Connect(SmartFox client) => clients[client] = null;

        internal void Disconnect(SmartFox client)
        {
            if (!clients.TryGetValue(client, out var user)) return;
            clients.Remove(client);
            if (user == null) return;
            Leave(user);
            users.Remove(user.Name);
        }

        /// <summary>
        /// An ExtensionRequest only lands in Received and RequestReceived. No extension runs, and
        /// no response follows unless the host calls SendExtensionResponse.
        /// </summary>
        internal void Handle(SmartFox client, IRequest request)
        {
            Received.Add(request);
            clients.TryGetValue(client, out var me);
            switch (request)
            {
                case LoginRequest login:
                    string name = me != null || !string.IsNullOrEmpty(login.Name) ? login.Name : "Guest#" + ++guests;
                    if (me != null) client.Enqueue(SFSEvent.LOGIN_ERROR, "errorMessage", "Already logged in");
                    else if (users.ContainsKey(name)) client.Enqueue(SFSEvent.LOGIN_ERROR, "errorMessage", "User name " + name + " is taken");
                    else
                    {
                        clients[client] = users[name] = me = new User(nextUserId++, name) { client = client };
                        client.MySelf = client.View(me);
                        client.Enqueue(SFSEvent.LOGIN);
                    }
                    break;
                case JoinRoomRequest join:
                    if (me == null) client.Enqueue(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "Not logged in");
                    else if (!rooms.TryGetValue(join.RoomName ?? "", out var room)) client.Enqueue(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "No room " + join.RoomName);
                    else if (me.room == room) client.Enqueue(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "Already in room " + room.Name);
                    else
                    {
                        Join(me, room);
                        client.LastJoinedRoom = client.View(room);
                        client.Enqueue(SFSEvent.ROOM_JOIN, "room", room);
                    }
                    break;
                case LeaveRoomRequest _:
                    if (me?.room == null) break;
                    if (client.LastJoinedRoom?.Id == me.room.Id) client.LastJoinedRoom = null;
                    Leave(me);
                    break;
                case SetUserVariablesRequest set:
                    if (me != null) SetUserVariables(me, set.Variables);
                    break;
            }
            RequestReceived?.Invoke(me, request);
        }

        void Join(User user, Room room)
        {
            Leave(user);
            foreach (var client in ClientsIn(room)) client.Enqueue(SFSEvent.USER_ENTER_ROOM, "user", user);
            user.room = room;
            room.users.Add(user);
        }

        void Leave(User user)
        {
            var room = user.room;
            if (room == null) return;
            room.users.Remove(user);
            user.room = null;
            foreach (var client in ClientsIn(room)) client.Enqueue(SFSEvent.USER_EXIT_ROOM, "user", user);
        }

        // Stores copies (a null value removes the variable); tells every client in the user's room, the user's own too.
        void SetUserVariables(User user, List<UserVariable> variables)
        {
            foreach (var v in variables)
                if (v.Value == null) user.vars.Remove(v.Name);
                else user.vars[v.Name] = new SFSUserVariable(v.Name, v.Value);
            var to = user.room != null ? ClientsIn(user.room) : new List<SmartFox>();
            if (user.client != null && !to.Contains(user.client)) to.Add(user.client);
            foreach (var client in to)
                client.Enqueue(SFSEvent.USER_VARIABLES_UPDATE, "user", user, "changedVars", variables.Select(v => v.Name).ToList());
        }

        List<SmartFox> ClientsIn(Room room) => room.users.Where(u => u.client != null).Select(u => u.client).ToList();
    }
}
