/*
 * Event naming a login created with admin rights. The login is the only added field, and it is
 * used for the hash and the text and written after the common binary fields.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class UserCreatedWithAdminRightsEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.UserCreatedWithAdminRights;

        public string Login { get; set; } = string.Empty;

        public UserCreatedWithAdminRightsEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="login">Login</param>
        public UserCreatedWithAdminRightsEvent(DateTimeEx dateTime, string login)
            : base(dateTime)
        {
            // Stored as given, so null stays null until serialized.
            Login = login;
        }

        public override int GetHashForParams()
        {
            // Hashing the login alone makes repeat events for one user hash alike.
            return GetHash(Login);
        }

        public override string GetTextForParams()
        {
            return "Login: " + Login;
        }
	
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Null is written as empty, so ReadString below has a string to read.
            writer.Write(Login ?? "");
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            Login = reader.ReadString();
        }
    }
}
