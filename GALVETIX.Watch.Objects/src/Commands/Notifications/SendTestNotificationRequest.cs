/*
 * Request for the SendNotificationRecordRequest command. It carries a Preset together with a
 * caption and a message text to send through it.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class SendTestNotificationRequest : RequestBase
    {
        public Preset Preset { get; set; }

        public string Caption { get; set; }

        public string MessageText { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.SendNotificationRecordRequest;
            }
        }

        public SendTestNotificationRequest()
        {

        }
        /// <summary>
        /// The parameters come in the order preset, caption, text, which differs from the wire
        /// order the methods below use.
        /// </summary>
        public SendTestNotificationRequest(Preset records, string caption, string messageText)
        {
            Preset = records;
            Caption = caption;
            MessageText = messageText;
        }

        public override void Deserialize(BinaryReader reader)
        {
            // The layout is MessageText, then Caption, then the Preset. Serialize writes in the
            // same order and turns null texts into empty strings.
            MessageText = reader.ReadString();
            Caption = reader.ReadString();
            Preset = new Preset(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(MessageText ?? "");
            writer.Write(Caption ?? "");
            // Preset has no presence flag, so it must be set before sending.
            Preset.Serialize(writer);
        }
    }
}
