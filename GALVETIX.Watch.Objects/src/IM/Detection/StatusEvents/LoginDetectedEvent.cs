/*
 * Event for a login attempt, and the class that GetType picks for the wrong-password type number.
 * It stores the login, host and host name, hashes by login alone and appends the three strings
 * after the common binary fields.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class LoginDetectedEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.TryingToLogInWithWrongPassword;

        public string Login { get; set; } = string.Empty;
        public string Host { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;

        public LoginDetectedEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="login">Login</param>
        /// <param name="host">Host</param>
        /// <param name="hostName">Host name</param>
        public LoginDetectedEvent(DateTimeEx dateTime, string login, string host, string hostName)
            : base(dateTime)
        {
            Login = login;
            Host = host;
            HostName = hostName;
        }

        public override int GetHashForParams()
        {
            // Only the login feeds the hash, so the same login from two hosts hashes alike.
            return GetHash(Login);
        }

        public override string GetTextForParams()
        {
            // The text order is login, host name, host, which differs from the stored order.
            return "Login: " + Login + ", Host name: " + HostName + ", Host: " + Host;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Null values are written as empty strings and read back as empty, so keep this order
            // in step with Deserialize.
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
