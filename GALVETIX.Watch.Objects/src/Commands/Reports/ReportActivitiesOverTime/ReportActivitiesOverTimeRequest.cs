/*
 * Request for the activities-over-time report. It can be built empty or from a FilterModel, which
 * is handed to the base report parameters.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesOverTime
{
    public class ReportActivitiesOverTimeRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportActivitiesOverTime;

        public ReportActivitiesOverTimeRequest()
        {
        }

        public ReportActivitiesOverTimeRequest(FilterModel filterModel)
            :base(filterModel)
        {    
        }
    }
}
