using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    /// <summary>
    /// Requests the per-protocol request/response counts by radio.
    /// </summary>
    public class AnalyticsActivitiesByRadioTimeRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.Command_Data_Instance_Reports_AnalyticsActivitiesByRadioTime;
    }
}
