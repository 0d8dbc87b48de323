// Small working replacement for the SmartFox client API.
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Requests
{
    public interface IRequest { }

    public class LoginRequest : IRequest
    {
        public string Name { get; }
        public string Zone { get; }
        /// <summary>
        /// The password is dropped; the SmartFox LoginRequest sends it to the server along with the
        /// name and zone.
        /// </summary>
        public LoginRequest(string userName, string password, string zoneName) { Name = userName; Zone = zoneName; }
    }

    public class JoinRoomRequest : IRequest
    {
        public string RoomName { get; }
        public JoinRoomRequest(string roomName) { RoomName = roomName; }
    }

    public class LeaveRoomRequest : IRequest { }

    public class SetUserVariablesRequest : IRequest
    {
        public List<UserVariable> Variables { get; }
        public SetUserVariablesRequest(List<UserVariable> userVariables) { Variables = userVariables; }
    }

    public class ExtensionRequest : IRequest
    {
        public string ExtCmd { get; }
        public ISFSObject Parameters { get; }
        public ExtensionRequest(string extCmd, ISFSObject parameters, Room room = null) { ExtCmd = extCmd; Parameters = parameters; }
        public override string ToString() => "ExtensionRequest " + ExtCmd + " " + Parameters;
    }
}
