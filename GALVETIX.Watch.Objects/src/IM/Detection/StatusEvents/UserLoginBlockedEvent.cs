/*
 * Event for a blocked user trying to log in. It stores the login, host and host name, hashes by
 * login only and appends the three strings after the common binary fields in that order.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class UserLoginBlockedEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.BlockedUserTriesToLogin;

        public string Login { get; set; } = string.Empty;
        public string Host { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;

        public UserLoginBlockedEvent()
        {
        }
        
        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="login">Login</param>
        /// <param name="host">Host</param>
        /// <param name="hostName">Host name</param>
        public UserLoginBlockedEvent(DateTimeEx dateTime, string login, string host, string hostName)
            : base(dateTime)
        {
            // Values are kept as given, including null, until Serialize turns null into an empty
            // string.
            Login = login;
            Host = host;
            HostName = hostName;
        }

        public override int GetHashForParams()
        {
            // Host data is excluded, so attempts by one blocked login from any host hash alike.
            return GetHash(Login);
        }

        public override string GetTextForParams()
        {
            // Shows host name before host, unlike the write order below.
            return "Login: " + Login + ", Host name: " + HostName + ", Host: " + Host;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Nulls become empty strings, and Deserialize reads the same three strings in the same
            // order.
            writer.Write(Login ?? "");
            writer.Write(Host ?? "");
            writer.Write(HostName ?? "");
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            Login = reader.ReadString();
            Host = reader.ReadString();
            HostName = reader.ReadString();
        }
    }
}
