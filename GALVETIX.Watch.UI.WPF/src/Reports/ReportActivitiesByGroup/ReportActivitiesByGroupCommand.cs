/*
 * Requests the group activity report for the filter params and writes the result into a
 * ReportActivitiesByGroupControl. Execute starts the asynchronous call. Callback runs inside
 * Framework.UI.PostNormal and either fills Data with one record per item or clears Data and passes
 * the error text on. In both cases it stamps the control's HeaderText through WriteTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByGroup
{
    /// <summary>
    /// Requests the group activity report; each record gets its share of all voice calls.
    /// </summary>
    public class ReportActivitiesByGroupCommand : ReportCommand
    {
        private ReportActivitiesByGroupControl m_model;

        public ReportActivitiesByGroupCommand(Client client,
                                              FilterModel target,
                                              ReportActivitiesByGroupControl model,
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

            // The request is stored in the base field, then cast back to its own type for the
            // typed call.
            m_request = new ReportActivitiesByGroupRequest
            {
                Params = m_target
            };

            m_client.ExecuteAsyncCommand<ReportActivitiesByGroupRequest, ReportActivitiesByGroupResponse>((ReportActivitiesByGroupRequest)m_request, Callback);
        }

        private void Callback(ReportActivitiesByGroupRequest request, ReportActivitiesByGroupResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // Success needs both the transport flag and the server result code.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    // Example: items with 30 and 10 voice calls give a total of 40, and each
                    // record gets its item and 40. No items give an empty Data and
                    // onSuccess(false, false).
                    var total = response.Items.Sum(el => el.TotalVoiceCalls);
                    m_model.Data = new ObservableCollection<GroupActivityReportRecord>(response.Items.Select(el => new GroupActivityReportRecord(el, total)));
                    m_model.IsDataAvailable = m_model.Data.Any();
                    // The limit flag is always passed as false here.
                    m_onSuccess?.Invoke(m_model.IsDataAvailable, false);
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
