/*
 * Requests text-message log records and puts them into a LogRecordsReportControl on the UI thread.
 * The model is typed as LogRecordsReportControl, so any control derived from it can be filled.
 * Success requires both the Success flag and the server success code. On failure, Data is set to
 * null and the error text goes to the fail delegate, and the header time is written either way.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportTextMessages;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Controls.Filter;

using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportTextMessages
{
    public class ReportTextMessagesCommand : ReportCommand
    {
        /// <summary>
        /// The log-record control that receives Data and IsDataAvailable.
        /// </summary>
        private LogRecordsReportControl m_model;

        public ReportTextMessagesCommand(Client client,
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
            
            // Unlike the other report requests, this one takes the filter through its constructor.
            m_request = new ReportTextMessagesRequest(m_target);
            m_client.ExecuteAsyncCommand<ReportTextMessagesRequest, ReportTextMessagesResponse>((ReportTextMessagesRequest)m_request, callback);
        }

        private void callback(ReportTextMessagesRequest request, ReportTextMessagesResponse response)
        {
            Framework.UI.PostNormal(() =>
                {
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        // A new collection replaces Data on every successful response.
                        m_model.Data = new ObservableCollection<LogRecord>(response.LogRecords);
                        m_model.IsDataAvailable = m_model.Data.Any();
                        // The second flag passes on the server's items-limit indicator.
                        m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(), response.IsItemsLimitExceeded);
                    }
                    else
                    {
                        // Clearing Data on failure keeps stale records from staying visible.
                        m_model.Data = null;
                        m_onFail?.Invoke(response.ErrorText);
                    }
                    WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
                });
        }
    }
}
