/*
 * Text messages report request. It can be built empty or from a FilterModel, which is passed on to
 * the base report parameters.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportTextMessages
{
    public class ReportTextMessagesRequest : ReportParamsRequest
    {
        public override CommandEnum Command => CommandEnum.GetReportTextMessages;

        public ReportTextMessagesRequest()
        {
        }

        public ReportTextMessagesRequest(FilterModel filterModel)
            :base(filterModel)
        {    
        }
    }
}
