/*
 * Wraps one NotificationRecord as the body of an EditNotificationRecordRequest command, in the
 * record's own serialized form. Deserialize always builds a new record from the stream and
 * replaces whatever the property held, so NotificationRecord.Serialize and the
 * NotificationRecord(reader) constructor must agree on layout.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// Sends one notification record to be stored.
    /// </summary>
    public class NotificationRecordEditRequest : RequestBase
    {
        public NotificationRecord NotificationRecord { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.EditNotificationRecordRequest;
            }
        }

        /// <summary>
        /// Leaves NotificationRecord null until Deserialize sets it.
        /// </summary>
        public NotificationRecordEditRequest()
        {

        }

        public NotificationRecordEditRequest(NotificationRecord record)
        {
            NotificationRecord = record;
        }

        public override void Deserialize(BinaryReader reader)
        {
            NotificationRecord = new NotificationRecord(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            // NotificationRecord must be set, because there is no presence flag.
            NotificationRecord.Serialize(writer);
        }
    }
}
