/*
 * Requests a data overview report using only the base report parameters.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview
{
    public class AnalyticsDataOverviewRequest : ReportParamsRequest
    {
        public override CommandEnum Command => (CommandEnum)33562964;
    }
}
