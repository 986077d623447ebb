/*
 * Asks for the activities-by-group analytics report; it differs from the shared report request
 * only in the command value it returns.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup
{
    public class AnalyticsActivitiesByGroupRequest : ReportParamsRequest
    {
        #region property
        public override CommandEnum Command
        {
            get { return CommandEnum.Command_Data_Instance_Reports_AnalyticsActivitiesByGroup; }
        }
        #endregion
    }
}
