/*
 * Frequency usage report request; only the command code differs from the inherited parameters.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage
{
    public class ReportFrequencyUsageRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportFrequencyUsage;
    }
}
