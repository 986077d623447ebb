/*
 * Response listing queued messages. Unlike the other report responses here, the
 * IsItemsLimitExceeded flag is written first. A count follows, then each message as a
 * length-prefixed byte block from ToBinary.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportQueued
{
    /// <summary>
    /// Ответ на запрос рапорта ReportQueuedRequest.
    /// </summary>
    public class ReportQueuedResponse : ResponseBase
    {
        public bool IsItemsLimitExceeded { get; set; }

        /// <summary>
        /// Список сообщений в очереди.
        /// </summary>
        public List<QueuedMessage> Messages { get; set; }

        #region Public methods

        #region Implementation of ISerializable<in BinaryWriter>

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsItemsLimitExceeded);
            // Messages has no initializer and is null on a new response, so it must be set before
            // serializing. Example: two messages of 10 and 12 bytes produce the flag, 2, 10, ten
            // bytes, 12, twelve bytes.
            writer.Write(Messages.Count);
            foreach (QueuedMessage message in Messages)
            {
                byte[] b = message.ToBinary();
                writer.Write(b.Length);
                writer.Write(b);
            }
        }

        #endregion

        #region Implementation of IDeserializable<in BinaryReader>

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsItemsLimitExceeded = reader.ReadBoolean();
            int count = reader.ReadInt32();
            Messages = new List<QueuedMessage>(count);
            for (int i = 0; i < count; i++)
            {
                // The length prefix tells ReadBytes how much to take. The decoded AtiaMessage is
                // then cast to QueuedMessage, which throws if it is some other type.
                Messages.Add((QueuedMessage)AtiaMessage.FromBinary(reader.ReadBytes(reader.ReadInt32())));
            }
        }

        #endregion

        #endregion
    }
}
