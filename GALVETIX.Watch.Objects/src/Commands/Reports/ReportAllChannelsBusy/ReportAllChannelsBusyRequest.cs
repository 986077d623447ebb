/*
 * Request for the all-channels-busy report, adding only its command code.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy
{
    public class ReportAllChannelsBusyRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportAllChannelsBusy;
    }
}
