/*
 * Fetches the queued-message report for a filter and loads it into a ReportQueuedControl as grid
 * rows. Execute sends the request through the client. Callback, run through
 * Framework.UI.PostNormal, converts each message to a QueuedRow while holding a lock on the
 * control, calls the success or fail delegate, and then writes the request time to the header.
 */
using GALVETIX.Lock;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportQueued;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportQueued
{
    internal class ReportQueuedCommand : ReportCommand
    {
        /// <summary>
        /// Control that owns the row collection; it is also the object locked while the rows are
        /// replaced.
        /// </summary>
        private readonly ReportQueuedControl m_model;

        public ReportQueuedCommand(Client client, FilterModel target, ReportQueuedControl model, Action onCommandStartDelegate, Action<bool,bool> onCommandSuccessDelegate, Action<string> commandFailDelegate):
            base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate) {

            m_model = model;
        }

        public override void Execute() {
            base.Execute();

            m_request = new ReportQueuedRequest()
            {
                Params = m_target
            };
            m_client.ExecuteAsyncCommand<ReportQueuedRequest, ReportQueuedResponse>((ReportQueuedRequest)m_request, Callback);
        }

        private void Callback(ReportQueuedRequest request, ReportQueuedResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // The lock covers the success and failure updates of Data and IsDataAvailable;
                // WriteTime runs after the lock is released.
                using (LockManager.Lock(m_model))
                {
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        m_model.Data = new ObservableCollection<ReportQueuedControl.QueuedRow>(response.Messages.Select(x => new ReportQueuedControl.QueuedRow(x)));

                        // An empty message list gives an empty collection rather than null, so
                        // this is false and the success delegate is told there is no data. The
                        // item-limit flag is passed on as the server gave it.
                        m_model.IsDataAvailable = m_model.Data.Any();

                        m_onSuccess?.Invoke(m_model.Data?.Any() == true, response.IsItemsLimitExceeded);
                    }
                    else
                    {
                        // On failure Data is cleared to null before the fail delegate runs.
                        m_model.Data = null;

                        m_onFail?.Invoke(response.ErrorText);
                    }
                }
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
