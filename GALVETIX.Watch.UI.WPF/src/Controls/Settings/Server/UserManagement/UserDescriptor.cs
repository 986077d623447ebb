/*
 * Holds one connected user session for display: the login, remote host and port, device, session
 * start, session id and transport type. It can be built either from separate values or from a
 * UserDto.
 */
using System.Net;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    public class UserDescriptor
    {
        public string Login { get; set; }
        public string Hostname { get; set; }
        public int Port { get; set; }
        public Device Device { get; set; }
        public DateTimeEx SessionBegin { get; set; }
        public int SessionId { get; set; }
        public TransportType TransportType { get; set; }

        public UserDescriptor(string login, string hostname, int port, Device device, DateTimeEx sessionBegin,
                              int sessionId, TransportType transportType)
        {
            Login = login;
            Hostname = hostname;
            Port = port;
            Device = device;
            SessionBegin = sessionBegin;
            SessionId = sessionId;
            TransportType = transportType;
        }

        public UserDescriptor(UserDto dto)
        {
            Login = dto.Login;
            Hostname = dto.HostName;
            Port = dto.Port;
            Device = dto.Device;
            // A missing connection time becomes DateTimeEx.MinValue, so the session start always
            // holds a value.
            SessionBegin = dto.ConnectionTime ?? DateTimeEx.MinValue;
            SessionId = dto.SessionId;
            TransportType = dto.TransportType;
        }

    }
}
