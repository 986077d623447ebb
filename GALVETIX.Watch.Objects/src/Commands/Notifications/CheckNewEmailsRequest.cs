/*
 * Request for the ConfigEmailCheckEmails command that may carry incoming-mail settings. Serialize
 * and Deserialize share one layout: a presence flag, then the settings only when the flag is true.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class CheckNewEmailsRequest : RequestBase
    {
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.ConfigEmailCheckEmails;
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // A false flag leaves ConfigEmailIncoming as it was, which is null on a fresh
            // instance, and nothing more is read.
            if (reader.ReadBoolean())
            {
                ConfigEmailIncoming = new ConfigEmailIncoming();
                ConfigEmailIncoming.Deserialize(reader);
            }
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(ConfigEmailIncoming != null);
            ConfigEmailIncoming?.Serialize(writer);
        }
    }
}
