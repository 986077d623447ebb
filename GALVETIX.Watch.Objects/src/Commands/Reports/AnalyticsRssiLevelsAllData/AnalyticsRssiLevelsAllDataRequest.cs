/*
 * Request for all analytics RSSI level data. It extends the inherited report parameters with one
 * flag, OnlyRssiWithGps. The flag is written after the base parameters and read back at the same
 * position, so both sides must keep that order.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRssiLevelsAllData
{
    public class AnalyticsRssiLevelsAllDataRequest : ReportParamsRequest
    {
        private bool m_onlyRssiWithGps;

        public bool OnlyRssiWithGps
        {
            get
            {
                return m_onlyRssiWithGps;
            }
            set
            {
                m_onlyRssiWithGps = value;
            }
        }

        public override CommandEnum Command => CommandEnum.GetAnalyticsRssiLevelsAllData;

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            writer.Write(OnlyRssiWithGps);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            OnlyRssiWithGps = reader.ReadBoolean();
        }
    }
}
