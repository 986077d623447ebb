/*
 * Requests the log records for the filter params and writes them into a LogRecordsReportControl,
 * which ReportActivitiesOverTimeControl passes as itself. Execute builds the request from m_target
 * and starts the asynchronous call. Callback runs inside Framework.UI.PostNormal: on success it
 * copies the records into a new ObservableCollection, otherwise it sets Data to null and passes
 * the error text on. It then always stamps HeaderText through WriteTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesOverTime;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesOverTime
{
    /// <summary>
    /// Requests the log records of the period and fills the shared log records view.
    /// </summary>
    public class ReportActivitiesOverTimeCommand : ReportCommand
    {
        /// <summary>
        /// Typed as the shared base view, so any log records report control can receive the rows.
        /// </summary>
        private LogRecordsReportControl m_model;

        public ReportActivitiesOverTimeCommand(Client client,
                                               FilterModel target,
                                               LogRecordsReportControl model,
                                               Action onCommandStartDelegate,
                                               Action<bool, bool> onCommandSuccessDelegate,
                                               Action<string> commandFailDelegate)
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();

            m_request = new ReportActivitiesOverTimeRequest(m_target);
            m_client.ExecuteAsyncCommand<ReportActivitiesOverTimeRequest, ReportActivitiesOverTimeResponse>((ReportActivitiesOverTimeRequest)m_request, Callback);
        }

        private void Callback(ReportActivitiesOverTimeRequest request, ReportActivitiesOverTimeResponse response)
        {
            Framework.UI.PostNormal(() =>
                {
                    // Success needs both the transport flag and the server result code; anything
                    // else takes the failure branch.
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        m_model.Data = new ObservableCollection<LogRecord>(response.LogRecords);
                        m_model.IsDataAvailable = m_model.Data.Any();
                        // Passes whether any rows came and the server's flag that the item limit
                        // was exceeded; an empty list gives (false, flag).
                        m_onSuccess?.Invoke(m_model.Data.Any(), response.IsItemsLimitExceeded);
                    }
                    else
                    {
                        m_model.Data = null;
                        m_onFail?.Invoke(response.ErrorText);
                    }
                    WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
                });
        }
    }
}
