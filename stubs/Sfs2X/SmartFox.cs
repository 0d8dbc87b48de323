// Small working replacement for the SmartFox client API.
// Events are queued and reach the listeners only in ProcessEvents, as under Unity.
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X.Server;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public string Type { get; }
        public IDictionary<string, object> Params { get; }
        public BaseEvent(string type, IDictionary<string, object> args) { Type = type; Params = args ?? new Dictionary<string, object>(); }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public const string ROOM_VARIABLES_UPDATE = "roomVariablesUpdate";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public SFSEvent(string type, IDictionary<string, object> args) : base(type, args) { }
    }
}

namespace Sfs2X
{
    public class SmartFox
    {
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        readonly Queue<BaseEvent> queue = new Queue<BaseEvent>();
        readonly Dictionary<int, User> userViews = new Dictionary<int, User>();
        readonly Dictionary<int, Room> roomViews = new Dictionary<int, Room>();
        internal GameServer server;

        public bool IsConnected => server != null;
        public User MySelf { get; internal set; }
        public Room LastJoinedRoom { get; internal set; }

        public void AddEventListener(string type, EventListenerDelegate listener)
        {
            if (!listeners.TryGetValue(type, out var list)) listeners[type] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void Connect(string host, int port)
        {
            if (server != null) Disconnect();
            var found = GameServer.Find(host, port);
            if (found != null) { server = found; found.Connect(this); }
            Enqueue(SFSEvent.CONNECTION, "success", found != null);
        }

        /// <summary>
        /// No event is queued; the SmartFox client dispatches CONNECTION_LOST after a disconnect,
        /// and that type has no constant here.
        /// </summary>
        public void Disconnect()
        {
            if (server == null) return;
            server.Disconnect(this);
            Lost();
        }

        public void Send(IRequest request) => server?.Handle(this, request);

        // Dispatches the events queued so far; events queued meanwhile wait for the next call.
        public void ProcessEvents()
        {
            BaseEvent[] pending;
            lock (queue) { pending = queue.ToArray(); queue.Clear(); }
            foreach (var evt in pending)
                if (listeners.TryGetValue(evt.Type, out var list))
                    foreach (var listener in list.ToArray()) listener(evt);
        }

        // Queues an event; server-side users and rooms in the arguments become this client's views.
        internal void Enqueue(string type, params object[] keysAndValues)
        {
            var args = new Dictionary<string, object>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                object v = keysAndValues[i + 1];
                args[(string)keysAndValues[i]] = v is User u ? View(u) : v is Room r ? View(r) : v;
            }
            lock (queue) queue.Enqueue(new SFSEvent(type, args));
        }

        internal User View(User user)
        {
            if (!userViews.TryGetValue(user.Id, out var view)) userViews[user.Id] = view = new User(user.core, this);
            return view;
        }

        internal Room View(Room room)
        {
            if (!roomViews.TryGetValue(room.Id, out var view)) roomViews[room.Id] = view = new Room(room.core, this);
            return view;
        }

        internal void Lost()
        {
            server = null; MySelf = null; LastJoinedRoom = null;
            userViews.Clear(); roomViews.Clear();
        }
    }
}
