/*
 * Runs the AC power stability report for one filter and loads the result into its control. Execute
 * wraps the command's target filter in a request and sends it asynchronously through the client.
 * Callback receives the response and passes its work through Framework.UI.PostNormal before
 * touching the control's dependency properties. On success the radio status records become the
 * control's Data; on failure Data is cleared and the error text is forwarded. In both cases the
 * response time is written to the control's header.
 */
using System.Linq;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportACPowerStability;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportACPowerStability
{
    public class ReportACPowerStabilityCommand : ReportCommand
    {
        private ReportACPowerStabilityControl m_model;

        public ReportACPowerStabilityCommand(
            Client client,
            Objects.Filter.FilterModel target,
            ReportACPowerStabilityControl model,
            System.Action onCommandStartDelegate,
            System.Action<bool, bool> onCommandSuccessDelegate,
            System.Action<string> commandFailDelegate) :
        base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            this.m_request = new ReportACPowerStabilityRequest() { Params = m_target };
            this.m_client.ExecuteAsyncCommand<ReportACPowerStabilityRequest, ReportACPowerStabilityResponse>(
                (ReportACPowerStabilityRequest)this.m_request,
                Callback);
        }

        private void Callback(ReportACPowerStabilityRequest request, ReportACPowerStabilityResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // Both the transport flag and the server result code must show success; if either
                // fails, the error branch runs.
                if (response.Success && response.Result == Objects.Commands.ServerResultCodes.SuccessCode)
                {
                    m_model.Data = new System.Collections.ObjectModel.ObservableCollection<Objects.TrboSystem.Diagnostics.RadioStatus.RadioStatusRecord>(response.RadioStatusRecords);
                    m_model.IsDataAvailable = m_model.Data.Any();
                    // The first flag is true only when at least one record arrived, so an empty
                    // result is reported as no data.
                    m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(), response.IsItemsLimitExceeded);
                }
                else
                {
                    m_model.Data = null;
                    m_onFail?.Invoke(response.ErrorText);
                }
                WriteTime(m_model.HeaderText, response, Time.DateTimeEx.Now);
            });
        }
    }
}
