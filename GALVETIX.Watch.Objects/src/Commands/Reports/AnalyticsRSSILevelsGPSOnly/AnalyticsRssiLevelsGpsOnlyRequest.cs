/*
 * Requests an RSSI levels report. OnlyRssiWithGps defaults to false and is written as one boolean
 * after the base report parameters, which Deserialize reads back in that order.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsGPSOnly
{
    public class AnalyticsRssiLevelsGpsOnlyRequest : ReportParamsRequest
    {
        public override CommandEnum Command => (CommandEnum)33562952;
        public bool OnlyRssiWithGps { get; set; } = false;

        #region Overrides

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(OnlyRssiWithGps);
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            OnlyRssiWithGps = reader.ReadBoolean();
        }

        #endregion
    }
}
