/*
 * Carries the analytics frequency usage result, which is a frequency table plus a flag telling
 * whether the item limit was exceeded. Both directions keep the same order: the table first, then
 * the flag.
 */
using System.IO;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsFrequencyUsage
{
    public class AnalyticsFrequencyUsageResponse : ResponseBase
    {
        public bool IsItemsLimitExceeded { get; set; }

        public FrequencyUsageDataTable FrequencyData { get; set; } = new FrequencyUsageDataTable();

        protected override void OnSerialize(BinaryWriter writer)
        {
            FrequencyData.Serialize(writer);
            writer.Write(IsItemsLimitExceeded);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {   
            // A new table is used for each read, so settings from an earlier table, such as a row
            // count override, are not carried over.
            FrequencyData = new FrequencyUsageDataTable();
            FrequencyData.Deserialize(reader);
            IsItemsLimitExceeded = reader.ReadBoolean();
        }
    }
}
