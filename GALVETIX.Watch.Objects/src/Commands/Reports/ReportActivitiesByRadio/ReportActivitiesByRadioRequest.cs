/*
 * Requests the activities-by-radio report under the DiagnosticSystemActivity command, using the
 * shared report parameters.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio
{
    public class ReportActivitiesByRadioRequest : ReportParamsRequest
    {
        public override CommandEnum Command { get { return CommandEnum.DiagnosticSystemActivity; } }
    }
}
