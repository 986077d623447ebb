/*
 * Requests RSSI and noise records for a filter and loads them into a ReportRSSINoiseControl.
 * Execute sends the request through the client. Callback, posted through Framework.UI.PostNormal,
 * replaces the control's Data, calls the success or fail delegate, and writes the request time to
 * the header in both cases.
 */
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportRSSINoise;
using System;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportRSSINoise {
    public class ReportRSSINoiseCommand : ReportCommand {
        private ReportRSSINoiseControl m_model;

        public ReportRSSINoiseCommand(Client client, FilterModel target, ReportRSSINoiseControl model, Action onCommandStartDelegate, Action<bool,bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate) {
            m_model = model;
        }

        public override void Execute() {
            base.Execute();

            // m_request lives on the base ReportCommand, and it is cast back to the concrete type
            // for the typed ExecuteAsyncCommand call.
            this.m_request = new ReportRSSINoiseRequest { Params = this.m_target };
            this.m_client.ExecuteAsyncCommand<ReportRSSINoiseRequest, ReportRSSINoiseResponse>((ReportRSSINoiseRequest)this.m_request, this.Callback);
        }

        private void Callback(ReportRSSINoiseRequest request, ReportRSSINoiseResponse response) {
            Framework.UI.PostNormal(() => {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode) {
                    // The records are copied into a new ObservableCollection each time, so the
                    // control gets a fresh Data value and the earlier list is not updated.
                    this.m_model.Data = new System.Collections.ObjectModel.ObservableCollection<GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus.RSSINoiseRecord>(response.RadioStatusRecords);
                    this.m_model.IsDataAvailable = this.m_model.Data.Count > 0;
                    // The first argument tells whether any record arrived; the second passes on
                    // the server's item-limit flag.
                    this.m_onSuccess?.Invoke(this.m_model.Data != null && this.m_model.Data.Count > 0, response.IsItemsLimitExceeded);
                } else {
                    // On failure Data is set to null before the fail delegate runs.
                    this.m_model.Data = null;
                    this.m_onFail?.Invoke(response.ErrorText);
                }
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
