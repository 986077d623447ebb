/*
 * Carries the RSSI log records of the analytics report, with an optional range set. Writing takes
 * records from the write-only Source, while reading fills the read-only LogRecords, so a sender
 * sets Source and a receiver reads LogRecords. The stream holds a presence flag, then the range
 * set if present, then each record preceded by a true marker, and ends with a single false marker.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config.Ranges;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRssiLevelsAllData
{
    public class AnalyticsRssiLevelsAllDataResponse : ResponseBase
    {
        /// <summary>
        /// Only OnSerialize reads this, and it enumerates it directly, so it must be set before
        /// serializing.
        /// </summary>
        public IEnumerable<RSSILogRecord> Source
        {
            private get;
            set;
        }

        public List<RSSILogRecord> LogRecords
        {
            get; 
            private set;
        }

        public RangeSet RangeSet
        {
            get;
            set;
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(RangeSet != null);
            if (RangeSet != null)
            {
                RangeSet.Serialize(writer);
            }

            // Marking each record means the count need not be known in advance, so a lazy sequence
            // can be written in one pass. Example: two records produce true, record, true, record,
            // false.
            foreach (var item in Source)
            {
                writer.Write(true);
                item.Serialize(writer);
            }

            writer.Write(false);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            var hasRangeSet = reader.ReadBoolean();
            if (hasRangeSet)
            {
                RangeSet = new RangeSet(reader);
            }

            List<RSSILogRecord> logRecords = new List<RSSILogRecord>();

            var hasData = reader.ReadBoolean();

            // Reads records until a false marker. The list is empty when the first flag read is
            // false.
            while (hasData)
            {
                var rssiLogRecord = new RSSILogRecord();
                rssiLogRecord.Deserialize(reader);
                logRecords.Add(rssiLogRecord);

                hasData = reader.ReadBoolean();
            }

            LogRecords = logRecords;
        }
    }
}
