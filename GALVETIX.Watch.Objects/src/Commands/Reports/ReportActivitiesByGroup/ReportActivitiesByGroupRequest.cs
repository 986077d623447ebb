/*
 * Activities-by-group report request; it adds only the command code to the inherited report
 * parameters.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup
{
    public class ReportActivitiesByGroupRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportActivitiesByGroupByServerRequest;
    }
}
