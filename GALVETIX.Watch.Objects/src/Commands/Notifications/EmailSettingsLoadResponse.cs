/*
 * Reply carrying both the outgoing and the incoming mail settings. They are written back to back
 * with no presence flags, ConfigEmail first, and Deserialize always builds both.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class EmailSettingsLoadResponse : ResponseBase
    {
        public ConfigEmail ConfigEmail { get; set; }
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        protected override void OnDeserialize(BinaryReader reader)
        {
            ConfigEmail = new ConfigEmail(reader);
            ConfigEmailIncoming = new ConfigEmailIncoming(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Both properties must be set before sending, because each is dereferenced directly
            // here.
            ConfigEmail.Serialize(writer);
            ConfigEmailIncoming.Serialize(writer);
        }
    }
}
