/*
 * Response carrying a success flag, login, host name, port, an optional Auth.Device and a
 * DateTimeEx, written and read in that order.
 */
using GALVETIX.Shared.Network;
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class LockConfigResponse : ResponseBase
    {
        public bool IsSuccess;
        /// <summary>
        /// Starting as empty strings lets a fresh instance serialize, since
        /// BinaryWriter.Write(string) throws on null.
        /// </summary>
        public string Login = "";
        public string Hostname = "";
        public int Port;

        public Auth.Device Device;
        public DateTimeEx LockDate;

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsSuccess);
            writer.Write(Login);
            writer.Write(Hostname);
            writer.Write(Port);
            // Device sits behind a presence flag and stays null when absent, but LockDate has none
            // and is always written and read.
            writer.Write(Device != null);
            Device?.Serialize(writer);
            LockDate.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsSuccess = reader.ReadBoolean();
            Login = reader.ReadString();
            Hostname = reader.ReadString();
            Port = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                Device = new Auth.Device();
                Device.Deserialize(reader);
            }

            LockDate = DateTimeEx.Deserialize(reader, false);
        }
    }
}
