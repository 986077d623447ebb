/*
 * Analytics frequency usage request: the inherited report parameters, tagged with its own command
 * code.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsFrequencyUsage
{
    public class AnalyticsFrequencyUsageRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetAnalyticsFrequencyUsage;
    }
}
