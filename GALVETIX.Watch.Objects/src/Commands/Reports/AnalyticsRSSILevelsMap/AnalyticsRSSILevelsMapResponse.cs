/*
 * Streams RSSILogRecord values from Source and reads them back into LogRecords, with no leading
 * count.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsMap
{
    public class AnalyticsRSSILevelsMapResponse : ResponseBase
    {
        public IEnumerable<RSSILogRecord> Source { private get; set; }

        public List<RSSILogRecord> LogRecords { get; private set; }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            // Two records are written as true, record, true, record, false. An empty Source writes
            // only false, which the reader turns into an empty list.
            foreach (var record in Source)
            {
                writer.Write(true);
                record.Serialize(writer);
            }
            writer.Write(false);
        }

        /// <summary>
        /// LogRecords stays null until a stream has been read.
        /// </summary>
        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            List<RSSILogRecord> retVal = new List<RSSILogRecord>();
            var hasNext = reader.ReadBoolean();
            while (hasNext)
            {
                var record = new RSSILogRecord();
                record.Deserialize(reader);
                retVal.Add(record);
                hasNext = reader.ReadBoolean();
            }   
            LogRecords = retVal;
        }
    }
}
