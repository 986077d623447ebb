/*
 * Returns the frequency usage report as one FrequencyUsageDataTable, written and read through the
 * table's own serializer.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage
{
    public class ReportFrequencyUsageResponse : ResponseBase
    {
        public FrequencyUsageDataTable FrequencyData { get; set; } = new FrequencyUsageDataTable();

        protected override void OnSerialize(BinaryWriter writer)
        {
            FrequencyData.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {   
            // A new table per read keeps any row count override set on the previous table from
            // carrying over.
            FrequencyData = new FrequencyUsageDataTable();
            FrequencyData.Deserialize(reader);
        }
    }
}
