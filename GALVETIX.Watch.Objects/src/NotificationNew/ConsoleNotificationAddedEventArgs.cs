/*
 * Event data carrying one NotificationRecord, which can also write and read itself as binary data
 * whose content is exactly that record's own serialized form.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.NotificationNew
{
    /// <summary>
    /// Событие, которое возникает, когда создана запись уведомления
    /// </summary>
    public class ConsoleNotificationAddedEventArgs : EventArgs, ISerializableObject
    {
        /// <summary>
        /// Запись уведомления
        /// </summary>
        public NotificationRecord Notification { get; private set; }

        public ConsoleNotificationAddedEventArgs(NotificationRecord notification)
        {
            Notification = notification;
        }

        /// <summary>
        /// The reader must be positioned at data written by Serialize, since the record is read
        /// straight from it.
        /// </summary>
        public ConsoleNotificationAddedEventArgs(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void Deserialize(BinaryReader reader)
        {
            Notification = new NotificationRecord(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            Notification.Serialize(writer);
        }
    }
}
