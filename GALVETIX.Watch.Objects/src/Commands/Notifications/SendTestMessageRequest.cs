/*
 * Carries a target address and optional outgoing mail settings under the SmtpTestSend command.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class SendTestMessageRequest : RequestBase
    {
        public ConfigEmail ConfigEmail { get; set; }
        public string Email { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.SmtpTestSend;
            }
        }

        /// <summary>
        /// Email comes first, then the optional settings behind a presence flag. Serialize writes
        /// in the same order.
        /// </summary>
        public override void Deserialize(BinaryReader reader)
        {
            Email = reader.ReadString();
            if (reader.ReadBoolean())
            {
                ConfigEmail = new ConfigEmail(reader);
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            // A null Email is written as empty, because BinaryWriter.Write(string) throws on null.
            // The reader then gets an empty string, never null.
            writer.Write(Email ?? string.Empty);
            // The flag tells the reader whether ConfigEmail follows. When it is false, the
            // receiver's ConfigEmail keeps its earlier value.
            writer.Write(ConfigEmail != null);
            ConfigEmail?.Serialize(writer);
        }
    }
}
