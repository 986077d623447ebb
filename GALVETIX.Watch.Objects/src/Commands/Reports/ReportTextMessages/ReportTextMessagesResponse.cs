/*
 * Returns text message log records and whether the item limit was exceeded. The records are
 * serialized through the shared collection wrapper, followed by the flag, and read back in that
 * order.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportTextMessages
{
    public class ReportTextMessagesResponse : ResponseBase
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
            // The wrapper is handed a newly created list, so the result holds only what this read
            // produced.
            LogRecords = new List<LogRecord>();

            SerializableCollection<LogRecord> records = new SerializableCollection<LogRecord>(LogRecords);
            records.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }
    }
}
