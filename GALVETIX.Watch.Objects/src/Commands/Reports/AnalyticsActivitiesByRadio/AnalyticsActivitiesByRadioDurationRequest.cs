/*
 * Requests a report for one slot: SlotId adds a single byte after the fields written by the base
 * report parameters, and Deserialize reads both back in that same order.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class AnalyticsActivitiesByRadioDurationRequest : ReportParamsRequest
    {
        public byte SlotId { get; set; }
        public override CommandEnum Command => (CommandEnum) 33562950;

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(SlotId);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            SlotId = reader.ReadByte();
        }
    }
}
