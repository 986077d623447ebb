/*
 * Requests a report for one slot. SlotId is written as one byte after the base report parameters,
 * and Deserialize must read those parameters first and then the byte.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class AnalyticsActivitiesByRadioQuantityRequest : ReportParamsRequest
    {
        public byte SlotId { get; set; }
        public override CommandEnum Command => (CommandEnum) 33562967;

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
