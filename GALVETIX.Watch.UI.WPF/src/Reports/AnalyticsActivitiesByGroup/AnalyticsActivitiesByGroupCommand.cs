/*
 * Requests the activities-by-group analytics report from the server and loads the answer into an
 * AnalyticsActivitiesByGroupControl. Execute wraps the filter given to the constructor in a
 * request and sends it asynchronously. Callback then handles the response inside a delegate passed
 * to UI.PostNormal. It fills the control's table, pie charts and range, and reports the outcome
 * through the start, success and failure delegates held by the ReportCommand base.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByGroup
{
    using GALVETIX.Watch.ClientAPI;
    using GALVETIX.Watch.Objects.Commands;
    using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;
    using GALVETIX.Watch.Objects.Filter;
    using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using GALVETIX.Time;
    using GALVETIX.Watch.UI.WPF.Framework;
    using GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByGroup;

    public class AnalyticsActivitiesByGroupCommand : ReportCommand
    {
        private AnalyticsActivitiesByGroupControl m_model;

        public AnalyticsActivitiesByGroupCommand(Client client, FilterModel target, AnalyticsActivitiesByGroupControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            this.m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            // The request is stored in the base's m_request field, so it is cast back to its
            // concrete type for the typed ExecuteAsyncCommand call.
            this.m_request = new AnalyticsActivitiesByGroupRequest()
            {
                Params = this.m_target
            };
            this.m_client.ExecuteAsyncCommand<AnalyticsActivitiesByGroupRequest, AnalyticsActivitiesByGroupResponse>((AnalyticsActivitiesByGroupRequest)this.m_request, this.Callback);
        }

        private void Callback(AnalyticsActivitiesByGroupRequest request, AnalyticsActivitiesByGroupResponse response)
        {
            UI.PostNormal(new Action(delegate
            {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
	                var res = response.SystemResult;
					m_model.IsDataAvailable = res.SourceRecords.Any();
					// Processing stops here only when both the records and the pie sources are
					// empty. In that case success is reported with false and the WriteTime call at
					// the end is skipped. If the records are empty but the sources are not,
					// processing continues with a total of zero.
					if (res.SourceRecords.Count == 0 && res.Sources.Count == 0)
					{
						this.m_onSuccess?.Invoke(false, false);
						return;
					}

					// Every row gets the same grand total. For example, records with 30 and 70
					// voice calls each receive 100.
					var total = res.SourceRecords.Sum(el => el.TotalVoiceCalls);
					m_model.Report.Data = new ObservableCollection<GroupActivityReportRecord>(res.SourceRecords.Select(el => new GroupActivityReportRecord(el, total)));
	                m_model.Report.IsDataAvailable = true;
	                m_model.PieCharts.Sources = res.Sources;
	                m_model.PieCharts.FilterInfo = request.Params.GetInfo();
	                m_model.Range = res.Range;
	                // The second argument is false on every path in this callback.
	                this.m_onSuccess?.Invoke(res.SourceRecords.Any(), false);
				}
                else
                {
	                this.m_onFail?.Invoke(response.ErrorText);
                }
                // This runs after both the success and failure branches, but not after the early
                // return above.
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            }));
        }
    }
}
