/*
 * Event for a login that passed the attempt limit. It stores the login, host and host name, hashes
 * by login alone and writes the three strings after the common binary fields.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class LoginAttemptLimitExceededEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.LoginAttemptLimitExceeded;

        public string Login { get; set; } = string.Empty;
        public string Host { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;

        public LoginAttemptLimitExceededEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="login">Login</param>
        /// <param name="host">Host</param>
        /// <param name="hostName">Host name</param>
        public LoginAttemptLimitExceededEvent(DateTimeEx dateTime, string login, string host, string hostName)
            : base(dateTime)
        {
            // Values are stored as given, including null, and Serialize later writes null as
            // empty.
            Login = login;
            Host = host;
            HostName = hostName;
        }

        public override int GetHashForParams()
        {
            // Host and host name are left out, so attempts with one login from different hosts
            // hash alike.
            return GetHash(Login);
        }

        public override string GetTextForParams()
        {
            // The text lists host name before host, while the binary layout stores host first.
            return "Login: " + Login + ", Host name: " + HostName + ", Host: " + Host;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Null strings are written as empty, and Deserialize must read them in this same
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
