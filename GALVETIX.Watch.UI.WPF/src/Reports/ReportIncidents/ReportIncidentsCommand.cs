/*
 * Runs the incidents report and loads the returned incident records into the control. Execute
 * sends the target filter as an asynchronous request. Callback passes its work through
 * Framework.UI.PostNormal, then either replaces Data with the records or clears Data and passes on
 * the error text. Finally it writes the response time to the header.
 */
using System.Linq;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportIncidents;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportIncidents
{
    public class ReportIncidentsCommand : ReportCommand
    {
        private readonly ReportIncidentsControl m_model;

        public ReportIncidentsCommand(
            Client client,
            Objects.Filter.FilterModel target, 
            ReportIncidentsControl model,
            System.Action onCommandStartDelegate,
            System.Action<bool, bool> onCommandSuccessDelegate,
            System.Action<string> commandFailDelegate)
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            this.m_request = new ReportIncidentsRequest() { Params = m_target };
            m_client.ExecuteAsyncCommand<ReportIncidentsRequest, ReporIncidentsResponse>(this.m_request as ReportIncidentsRequest, this.Callback);
        }

        private void Callback(ReportIncidentsRequest request, ReporIncidentsResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // Success needs both the transport flag and the server success code.
                if (response.Success && response.Result == Objects.Commands.ServerResultCodes.SuccessCode)
                {
                    m_model.Data = new System.Collections.ObjectModel.ObservableCollection<Objects.IM.IncidentRecord>(response.Items);
                    m_model.IsDataAvailable = m_model.Data.Any();
                    // The success flag is true only when at least one incident came back; the
                    // limit flag is passed through unchanged.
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
