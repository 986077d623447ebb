/*
 * Requests the RCM message log and writes the records into a LogRecordsReportControl.
 * ReportRCMMessagesControl sets the params' MessagesParams to RCM notifications before it builds
 * this command, so m_target already carries that restriction. Execute starts the asynchronous
 * call. The callback, inside Framework.UI.PostNormal, fills or nulls Data, reports success or the
 * error text, and always stamps HeaderText through WriteTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportRCMMessages;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportRCMMessages
{
    /// <summary>
    /// Requests the RCM message log and fills the shared log records view, as
    /// ReportTextMessagesCommand does for text messages.
    /// </summary>
    public class ReportRCMMessagesCommand : ReportCommand
    {
        private LogRecordsReportControl m_model;

        public ReportRCMMessagesCommand(Client client, FilterModel target, LogRecordsReportControl model,
                                        Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            // m_target is handed over as is; this command adds no message restriction of its own.
            m_request = new ReportRCMMessagesRequest { Params = m_target };
            m_client.ExecuteAsyncCommand<ReportRCMMessagesRequest, ReportRCMMessagesResponse>((ReportRCMMessagesRequest)m_request, callback);
        }

        private void callback(ReportRCMMessagesRequest request, ReportRCMMessagesResponse response)
        {
            Framework.UI.PostNormal(() =>
                {
                    // Both the transport flag and the server result code must show success.
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        m_model.Data = new ObservableCollection<LogRecord>(response.LogRecords);
                        m_model.IsDataAvailable = m_model.Data.Any();
                        // An empty log gives IsDataAvailable false and onSuccess(false, limit
                        // flag); the limit flag comes from the server.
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
