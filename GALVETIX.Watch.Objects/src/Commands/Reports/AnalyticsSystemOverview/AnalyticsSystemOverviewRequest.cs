/*
 * Request for the analytics system overview. It adds HorizontalResolution as a 32-bit int after
 * the inherited report parameters.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview
{
    public class AnalyticsSystemOverviewRequest : ReportParamsRequest
    {
        public int HorizontalResolution
        {
            get; 
            set;
        }

        public override CommandEnum Command => CommandEnum.GetAnalyticsSystemOverview;

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            writer.Write(HorizontalResolution);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            // Read at the same position it was written, right after the base fields.
            HorizontalResolution = reader.ReadInt32();
        }
    }
}
