/*
 * Sends an optional RangeSet and a sequence of RSSILogRecord values, and receives them into
 * RangeSet and LogRecords. Source can only be set, and is used only when sending; LogRecords is
 * filled only when reading.
 */
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Config.Ranges;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsGPSOnly
{
    public class AnalyticsRssiLevelsGpsOnlyResponse : ResponseBase
    {
        public IEnumerable<RSSILogRecord> Source { private get; set; }

        public List<RSSILogRecord> LogRecords { get; private set; }

        public RangeSet RangeSet { get; set; }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            writer.Write(RangeSet != null);
            if (RangeSet != null)
                RangeSet.Serialize(writer);
            // Each record is prefixed by true and the list ends with false, so no count is needed
            // and Source is enumerated only once. Source must be set first, or the foreach throws.
            foreach (var record in Source)
            {
                writer.Write(true);
                record.Serialize(writer);
            }
            writer.Write(false);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadBoolean())
                RangeSet = new RangeSet(reader);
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
