/*
 * Requests the call interruptions report under its command code, using the shared report
 * parameters.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions
{
    public class ReportCallInterruptionsRequest : ReportParamsRequest
    {
        public override CommandEnum Command { get { return CommandEnum.ReportCallInterruptions; } }
    }
}
