/*
 * Sends the analytics overview request built from the current filter and fills the owning
 * AnalyticsDataOverviewControl from the response. Execute runs the base setup, stores the request
 * in the inherited m_request and passes Callback to the client's async call. Callback posts its
 * work through Framework.UI.PostNormal, so all control updates happen inside one async lambda.
 * When data exists, it sets TimeFrame and Range first and reports success. It then waits for the
 * control's Load before filling the protocols pie chart and the bottom series. On every path it
 * clears the bottom chart's loading flag and writes the response time into the header.
 */
using System;
using System.Linq;

using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsDataOverview
{
    public class AnalyticsDataOverviewCommand : ReportCommand
    {
        /// <summary>
        /// The control being filled. It also supplies the awaited Load task, the protocols chart
        /// and the bottom chart, so each command instance serves exactly one control.
        /// </summary>
        private AnalyticsDataOverviewControl m_model;

        public AnalyticsDataOverviewCommand(Client client,
                                        FilterModel target,
                                        AnalyticsDataOverviewControl model,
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

            // The filter handed to the constructor becomes the request parameters. The cast on the
            // next line relies on m_request holding exactly this request type.
            m_request = new AnalyticsDataOverviewRequest
            {
                Params = m_target   
            };
            m_client.ExecuteAsyncCommand<AnalyticsDataOverviewRequest, AnalyticsDataOverviewResponse>((AnalyticsDataOverviewRequest)m_request, Callback);
        }

        private void Callback(AnalyticsDataOverviewRequest request, AnalyticsDataOverviewResponse response)
        {
            // The lambda is async so it can await the control's Load partway through the update.
            Framework.UI.PostNormal(async () =>
                {
                    // The transport Success flag and the server result code must both indicate
                    // success. Anything else sends the response's error text to the fail delegate.
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        // Data counts as present when either list is non-empty. For example, with
                        // no protocols but five points the flag is true, and both charts are still
                        // filled.
                        m_model.IsDataAvailable = response.SystemResult.Protocols.Any() || response.SystemResult.Points.Any();
                        if (m_model.IsDataAvailable)
                        {
                            var range = response.SystemResult.Range;

                            // The timeframe comes from the request's time parameters, not the
                            // response. It is stored on the control before SetData, which reads
                            // TimeFrame and Range when it builds the bottom chart.
                            var timeFrame = request.Params.TimeParams.GetTimeframe();
                            m_model.TimeFrame = timeFrame;
                            
                            m_model.Range = range;
                            // The first argument is true because data exists. The second argument
                            // is always false in this command.
                            m_onSuccess?.Invoke(true, false);
                      
                            //чтобы успел отрисоваться верхний график
                            await m_model.Load;
                            // Filter info and protocols are assigned before UpdatePoints, which
                            // redraws the pie from them.
                            m_model.ProtocolsChart.FilterInfo = request.Params.GetInfo();

                            m_model.ProtocolsChart.Protocols = response.SystemResult.Protocols;
                            m_model.ProtocolsChart.UpdatePoints();
                            
                            // A series with an empty name, a label bound through
                            // Text_Load_LabelPattern, and markers drawn on each point.
                            var dataSeries =
                                SeriesFactory
                                    .Create("",
                                     new Text_Load_LabelPattern()
                                         .ProvideBinding(), drawMarkers: true);

                            // The response points are added to the series together with the
                            // request's timeframe.
                            ChartHelper.AddRangeForSeriesWithDisconnects(dataSeries, response.SystemResult.Points, timeFrame);
                           
                            m_model.SetData(dataSeries);
                        }
                        else
                        {
                            // An empty result still reports success, only with false as the data
                            // flag.
                            m_onSuccess?.Invoke(false, false);
                        }
                    }
                    else
                    {
                        m_onFail?.Invoke(response.ErrorText);
                    }
                    // Runs after success, empty and failed responses alike. BottomChart is
                    // assigned only in the control's OnLoad, hence the null check.
                    if (m_model.BottomChart != null)
                    {
                      m_model.BottomChart.IsLoading = false;
                    }
                    WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
                });
        }
    }
}
