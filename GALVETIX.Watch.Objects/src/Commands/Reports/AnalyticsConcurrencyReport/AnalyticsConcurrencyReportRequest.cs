/*
 * Requests a concurrency report with a caller-chosen ChartAliasingType. The enum travels as an
 * Int32 after the base report parameters and is cast back on read, with no check that the number
 * names a defined value.
 */
using System;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport
{
    public class AnalyticsConcurrencyReportRequest: ReportParamsRequest
    {
        public ChartAliasingType Type { get; set; }

        #region Overriden Methods

        public override CommandEnum Command => (CommandEnum)33562998;

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write((Int32)Type);
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            Type = (ChartAliasingType)reader.ReadInt32();
        }

        #endregion
    }
}
