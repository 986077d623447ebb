/*
 * Returns the outgoing and incoming mail settings as two back-to-back objects, outgoing first.
 * Nothing marks where one ends, so ConfigEmail(reader) must consume exactly what
 * ConfigEmail.Serialize wrote before ConfigEmailIncoming is read.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// There are no presence flags, so both objects must be non-null before serializing.
    /// </summary>
    public class EmailSettingsEditResponse : ResponseBase
    {
        public ConfigEmail ConfigEmail { get; set; }
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        protected override void OnDeserialize(BinaryReader reader)
        {
            ConfigEmail = new ConfigEmail(reader);
            // Starts reading where the outgoing settings ended.
            ConfigEmailIncoming = new ConfigEmailIncoming(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            ConfigEmail.Serialize(writer);

            ConfigEmailIncoming.Serialize(writer);
        }
    }
}
