/*
 * Request for the RCM messages report; only its command code is added.
 */
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportRCMMessages
{
    public class ReportRCMMessagesRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportRCMMessages;
    }
}
