/*
 * Returns RCM message log records plus a flag telling whether the item limit was exceeded. The
 * records pass through the shared collection wrapper with the flag written after them, and reading
 * keeps the same order.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportRCMMessages
{
    public class ReportRCMMessagesResponse : ResponseBase
    {
        private List<LogRecord> m_logRecords = new List<LogRecord>();

        public List<LogRecord> LogRecords
        {
            get
            {
                return m_logRecords;
            }
            set
            {
                m_logRecords = value;
            }
        }

        public bool IsItemsLimitExceeded { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            SerializableCollection<LogRecord> records = new SerializableCollection<LogRecord>(LogRecords);
            records.Serialize(writer);
            writer.Write(IsItemsLimitExceeded);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Assigning a fresh list before wrapping means records from an earlier read are not
            // kept.
            LogRecords = new List<LogRecord>();

            SerializableCollection<LogRecord> records = new SerializableCollection<LogRecord>(LogRecords);
            records.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }
    }
}
