// Small working replacement for the SmartFox client API.
// The server keeps one User / Room per user / room; each client sees its own view of it (same id,
// name and variables), so IsItMe is true only on the client logged in as that user.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    public class User
    {
        internal readonly User core;          // the server's object (this, on the server side)
        internal readonly SmartFox viewer;    // the client this view belongs to (null on the server side)
        internal readonly Dictionary<string, UserVariable> vars;
        internal SmartFox client;             // server side: the client logged in as this user (null if none)
        internal Room room;                   // server side: the room the user is in

        public int Id { get; }
        public string Name { get; }
        public bool IsItMe => viewer != null && viewer.MySelf == this;

        internal User(int id, string name) { Id = id; Name = name; core = this; vars = new Dictionary<string, UserVariable>(); }
        internal User(User core, SmartFox viewer) { Id = core.Id; Name = core.Name; this.core = core; this.viewer = viewer; vars = core.vars; }

        public UserVariable GetVariable(string name) => vars.TryGetValue(name, out var v) ? v : null;
        public List<UserVariable> GetVariables() => vars.Values.ToList();
    }

    public class Room
    {
        internal readonly Room core;
        internal readonly SmartFox viewer;
        internal readonly Dictionary<string, RoomVariable> vars;
        internal readonly List<User> users;   // server-side users

        public int Id { get; }
        public string Name { get; }
        public List<User> UserList => users.Select(u => viewer == null ? u : viewer.View(u)).ToList();

        internal Room(int id, string name) { Id = id; Name = name; core = this; vars = new Dictionary<string, RoomVariable>(); users = new List<User>(); }
        internal Room(Room core, SmartFox viewer) { Id = core.Id; Name = core.Name; this.core = core; this.viewer = viewer; vars = core.vars; users = core.users; }

        public RoomVariable GetVariable(string name) => vars.TryGetValue(name, out var v) ? v : null;
        public List<RoomVariable> GetVariables() => vars.Values.ToList();
    }
}

namespace Sfs2X.Entities.Variables
{
    public interface UserVariable
    {
        string Name { get; }
        object Value { get; }
        int GetIntValue();
        string GetStringValue();
    }

    public interface RoomVariable : UserVariable { }

    public class SFSUserVariable : UserVariable
    {
        public string Name { get; }
        public object Value { get; }
        public SFSUserVariable(string name, object value) { Name = name; Value = value; }
        public int GetIntValue() => Convert.ToInt32(Value);
        public string GetStringValue() => Value?.ToString();
    }

    public class SFSRoomVariable : SFSUserVariable, RoomVariable
    {
        public SFSRoomVariable(string name, object value) : base(name, value) { }
    }
}
