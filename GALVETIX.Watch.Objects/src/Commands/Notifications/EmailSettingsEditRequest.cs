/*
 * Request for EditEmailSettingsRequest carrying outgoing and incoming mail settings, either of
 * which may be absent. Each one is preceded by its own presence flag, ConfigEmail first and then
 * ConfigEmailIncoming, and Deserialize must read them in that same order.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class EmailSettingsEditRequest : RequestBase
    {
        public ConfigEmail ConfigEmail { get; set; }
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.EditEmailSettingsRequest;
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // A false flag skips construction and leaves the property unchanged. The second flag
            // is read right after.
            if (reader.ReadBoolean())
                ConfigEmail = new ConfigEmail(reader);
            if (reader.ReadBoolean())
                ConfigEmailIncoming = new ConfigEmailIncoming(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(ConfigEmail != null);
            ConfigEmail?.Serialize(writer);
            writer.Write(ConfigEmailIncoming != null);
            ConfigEmailIncoming?.Serialize(writer);
        }
    }
}
