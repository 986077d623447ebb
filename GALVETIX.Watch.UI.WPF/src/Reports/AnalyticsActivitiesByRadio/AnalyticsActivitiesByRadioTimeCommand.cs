/*
 * Requests time-distribution figures for radio traffic and turns four result lists into pie-chart
 * data for the shared report control. Execute and Callback follow the same pattern as the quantity
 * command: the request is sent asynchronously, and the reply is handled inside
 * Framework.UI.PostNormal. Each of the four lists (incoming and outgoing queries and responses) is
 * grouped by protocol into SourcePieModel entries for its own chart. Each list also sets a no-data
 * flag on the control.
 */
using System;
using System.Linq;
using System.Text;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
    public class AnalyticsActivitiesByRadioTimeCommand : ReportCommand
    {
        AnalyticsActivitiesByRadioControl m_model;

        public AnalyticsActivitiesByRadioTimeCommand(
            Client client, FilterModel target, AnalyticsActivitiesByRadioControl model,
            Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<String> commandFailDelegate
        )
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();

            // The request carries the current filter model as its parameters and is kept in the
            // inherited m_request.
            m_request = new AnalyticsActivitiesByRadioTimeRequest {
                Params = m_target
            };
            m_client.ExecuteAsyncCommand<AnalyticsActivitiesByRadioTimeRequest, AnalyticsActivitiesByRadioTimeResponse>((AnalyticsActivitiesByRadioTimeRequest)m_request, Callback);
        }

        private void Callback(AnalyticsActivitiesByRadioTimeRequest request, AnalyticsActivitiesByRadioTimeResponse response)
        {
            Framework.UI.PostNormal(() => {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode) {
                    // Only when all four lists are empty does the report count as having no data;
                    // the early return also skips WriteTime.
                    if (
                        response.ResultValue.RadioInQuery.Count == 0
                        && response.ResultValue.RadioOutQuery.Count == 0
                        && response.ResultValue.RadioInResponses.Count == 0
                        && response.ResultValue.RadioOutResponses.Count == 0
                    ) {
                        m_onSuccess?.Invoke(false, false);
                        return;
                    }

                    // Only the range is copied here; this command sets no time frame on the
                    // control.
                    m_model.Range = response.ResultValue.Range;

                    // Обработка данных входящих запросов
                    m_model.InQueryChart.Data =
                        response.ResultValue.RadioInQuery
                            .GroupBy(el => el.Protocol)
                            .Select(el => new SourcePieModel(
                                el.Key, el.ToList()
                            )
                        )
                        .ToList();
                    // Each chart above gets one SourcePieModel per distinct Protocol, in
                    // first-seen order. For example, entries tagged Ars, Gps and Ars give two
                    // models, Ars with two items and Gps with one. This flag is true when the list
                    // is empty or every Value is 0. For example, two entries with Values 0 and 0
                    // give true, while the chart still gets a model whose Items are empty, because
                    // SourcePieModel drops non-positive values.
                    m_model.IsInQueryNoData =
                        response.ResultValue.RadioInQuery.Count == 0
                        || response.ResultValue.RadioInQuery.All(el => el.Value == 0);

                    // Обработка данных исходящих запросов
                    m_model.OutQueryChart.Data =
                        response.ResultValue.RadioOutQuery
                            .GroupBy(el => el.Protocol)
                            .Select(el => new SourcePieModel(
                                el.Key, el.ToList()
                            )
                        )
                        .ToList();
                    // Same rule for outgoing queries: an empty list or all-zero values set the
                    // flag.
                    m_model.IsOutQueryNoData =
                        response.ResultValue.RadioOutQuery.Count == 0
                        || response.ResultValue.RadioOutQuery.All(el => el.Value == 0);

                    // Обработка данных входящих ответов
                    m_model.InResponsesChart.Data =
                        response.ResultValue.RadioInResponses
                            .GroupBy(el => el.Protocol)
                            .Select(el => new SourcePieModel(
                                el.Key, el.ToList()
                            )
                        )
                        .ToList();
                    // Incoming responses feed the IsInAnswerNoData flag by the same
                    // empty-or-all-zero rule.
                    m_model.IsInAnswerNoData =
                        response.ResultValue.RadioInResponses.Count == 0
                        || response.ResultValue.RadioInResponses.All(el => el.Value == 0);

                    // Обработка данных исходящих ответов
                    m_model.OutResponsesChart.Data =
                        response.ResultValue.RadioOutResponses
                            .GroupBy(el => el.Protocol)
                            .Select(el => new SourcePieModel(
                                el.Key, el.ToList()
                            )
                        )
                        .ToList();
                    // Outgoing responses feed IsOutAnswerNoData by the same rule.
                    m_model.IsOutAnswerNoData =
                        response.ResultValue.RadioOutResponses.Count == 0
                        || response.ResultValue.RadioOutResponses.All(el => el.Value == 0);

                    // Reached only when at least one of the four lists has entries.
                    m_onSuccess?.Invoke(true, false);
                } else {
                    m_onFail(response.ErrorText);
                }

                // Timing is written under a localized resource string rather than a control
                // header; this runs after success and failure, but not after the empty-data
                // return.
                WriteTime(Properties.Resources.ResourceManager.GetString("Report_TimeSpent"), response, DateTimeEx.Now);
            });
        }
    }
}
