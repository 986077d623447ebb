/*
 * Describes one client disconnect: the server, the client id, the reason and a message. All of
 * these are public mutable fields filled by the single constructor.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Shared.Network.Server;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    public class UserDisconnectedEventArgs
    {
        public int ClientId;
        public DisconnectReason Reason;
        public string Message;
        public GALVETIX.Shared.Network.Server.INetworkServer NetServer;

        public UserDisconnectedEventArgs(INetworkServer netServer, int clientId, DisconnectReason reason, string message)
        {
            NetServer = netServer;
            ClientId = clientId;
            Reason = reason;
            Message = message;
        }
    }
}
