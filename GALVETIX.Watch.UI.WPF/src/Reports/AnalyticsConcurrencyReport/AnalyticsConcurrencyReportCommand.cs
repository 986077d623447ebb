/*
 * Requests channel concurrency analytics from the server and draws the result as three time series
 * on an AnalyticsConcurrencyReportControl. Execute sends the filter as a request. Callback runs
 * through UI.PostNormal as an async delegate: it decides whether any data came back, picks the
 * chart's time frame, and builds unavailable, busy and combined series. It hands these series to
 * the control after the control's Load awaitable completes. The useDesiredFrames flag chooses
 * between a frame computed from the desired screen frame count and the frame stored in the
 * filter's time parameters.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsConcurrencyReport
{
    using GALVETIX.Watch.ClientAPI;
    using GALVETIX.Watch.Objects.Commands;
    using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport;
    using GALVETIX.Watch.Objects.Filter;
    using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
    using System;
    using System.Linq;
    using GALVETIX.Time;
    using GALVETIX.Watch.UI.WPF.Framework;
    using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
    using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
    using GALVETIX.Common.WPF.Framework.Theming;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
    using GALVETIX.Watch.UI.WPF.Properties.Bindings;

    public class AnalyticsConcurrencyReportCommand : ReportCommand
    {
        private AnalyticsConcurrencyReportControl m_model;
        /// <summary>
        /// Fixed at construction and read once per response to pick the time frame.
        /// </summary>
        private readonly bool m_useDesiredFrames;

        public AnalyticsConcurrencyReportCommand(Client client, FilterModel target, AnalyticsConcurrencyReportControl model, bool useDesiredFrames, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_useDesiredFrames = useDesiredFrames;
            this.m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            this.m_request = new AnalyticsConcurrencyReportRequest()
            {
                Params = this.m_target
            };
            this.m_client.ExecuteAsyncCommand<AnalyticsConcurrencyReportRequest, AnalyticsConcurrencyReportResponse>((AnalyticsConcurrencyReportRequest)this.m_request, this.Callback);
        }

        private void Callback(AnalyticsConcurrencyReportRequest request, AnalyticsConcurrencyReportResponse response)
        {
            UI.PostNormal(new Action(async delegate
            {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    // Data counts as available when at least one of the three channel lists is
                    // non-empty.
                    m_model.IsDataAvailable = response.UnavailableChannels.Any() || response.BusyChannels.Any() || response.BusyAndUnavChannels.Any();
                    if (m_model.IsDataAvailable)
                    {
                        Period range = request.Params.TimeParams.GetRange();
                        
                        // The desired frame count is read and truncated to int even when the
                        // filter's own time frame is used instead.
                        int framesCount = (int)request.Params.DesiredScreenFramesParams.Value;
                        // The chosen timeframe is stored on the control and used to place the
                        // points of all three series.
                        TimeFrame timeframe = m_useDesiredFrames ? new TimeFrameWatcher(range.Begin, range.End, framesCount).FrameBest : request.Params.TimeParams.GetTimeframe();
                        m_model.Range = range;
                        m_model.TimeFrame = timeframe;

                        // Each series gets its own maximum from the response and its own theme
                        // brush. The array below keeps them in the order unavailable, busy,
                        // combined.
                        SeriesInfo unavailableSeries = SeriesFactory.Create("", new Text_Channels_LabelPattern().ProvideBinding(), true, (double)response.UnavailableChannelsMaxValue, ChannelsSeriesType.Disconnected);
                        ChartHelper.AddRangeSimple(unavailableSeries, response.UnavailableChannels, ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartChannelsDisconnectedBrush), false, timeframe, true);
                        SeriesInfo busySeries = SeriesFactory.Create("", new Text_Channels_LabelPattern().ProvideBinding(), true, (double)response.BusyChannelsMaxValue, ChannelsSeriesType.Busy);
                        ChartHelper.AddRangeSimple(busySeries, response.BusyChannels, ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartChannelsBusyBrush), false, timeframe, true);
                        SeriesInfo busyAndUnavSeries = SeriesFactory.Create("", new Text_Channels_LabelPattern().ProvideBinding(), true, (double)response.BusyAndUnavChannelsMaxValue, ChannelsSeriesType.All);
                        ChartHelper.AddRangeSimple(busyAndUnavSeries, response.BusyAndUnavChannels, ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartChannelsAllBrush), false, timeframe, true);
                        SeriesInfo[] series = new SeriesInfo[] { unavailableSeries, busySeries, busyAndUnavSeries };

                        // Success is reported before the await, so the success delegate runs
                        // before SetData has applied the series.
                        this.m_onSuccess?.Invoke(true, false);
                        // Because the delegate is async, everything after this await is deferred
                        // until Load completes, including clearing Chart.IsLoading and calling
                        // WriteTime. The no-data and failure paths reach those steps without
                        // waiting.
                        await m_model.Load;
                        m_model.SetData(series);
                    }
                    else
                    {
                        this.m_onSuccess?.Invoke(false, false);
                    }
                }
                else
                {
                    this.m_onFail?.Invoke(response.ErrorText);
                }
                // Chart may be null, so the loading flag is cleared only when a chart exists.
                if (this.m_model.Chart != null)
                {
                    this.m_model.Chart.IsLoading = false;
                }
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            }));
        }
    }
}
