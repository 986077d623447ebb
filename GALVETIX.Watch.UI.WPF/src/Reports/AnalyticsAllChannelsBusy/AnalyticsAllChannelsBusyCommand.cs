/*
 * Runs the all-channels-busy analytics report. Execute builds a request from the filter target and
 * sends it asynchronously through the client. Callback handles the reply by posting an async
 * delegate through Framework.UI. On success with data, it works out the time range and frame,
 * builds four chart series, waits for the control to load and hands them over; otherwise it
 * reports the error. Except on the no-data path, it then clears both charts' loading flags and
 * writes the reply time into the header.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsAllChannelsBusy
{
    public class AnalyticsAllChannelsBusyCommand : ReportCommand
    {
        private AnalyticsAllChannelsBusyControl m_model;

        /// <summary>
        /// When true, the chart frame comes from TimeFrameWatcher using the desired screen-frame
        /// count; otherwise it comes from the time parameters' own timeframe.
        /// </summary>
        private readonly bool m_useDesiredFrames;

        public AnalyticsAllChannelsBusyCommand(ClientAPI.Client client,
            Objects.Filter.FilterModel target,
            AnalyticsAllChannelsBusyControl model,
            bool useDesiredFrames,
            Action onCommandStartDelegate,
            Action<bool, bool> onCommandSuccessDelegate,
            Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate,
            onCommandSuccessDelegate,
            commandFailDelegate)
        {
            m_useDesiredFrames = useDesiredFrames;
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            // The request is kept in the inherited m_request field and cast back to its concrete
            // type for the typed async call.
            m_request = new AnalyticsAllChannelsBusyRequest
            {
                Params = m_target,
            };
            m_client.ExecuteAsyncCommand<AnalyticsAllChannelsBusyRequest, AnalyticsAllChannelsBusyResponse>(
                (AnalyticsAllChannelsBusyRequest)m_request, Callback);
        }

        private void Callback(AnalyticsAllChannelsBusyRequest request, AnalyticsAllChannelsBusyResponse response)
        {
            Framework.UI.PostNormal(async () =>
            {
                // Both the transport flag and the server result code must indicate success;
                // anything else takes the failure branch with the response's error text.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    m_model.IsDataAvailable = response.MaxLevels.Any();

                    // With no max levels it reports success with no data and returns early, so the
                    // loading flags and header below are not touched on this path.
                    if (!m_model.IsDataAvailable)
                    {
                        m_onSuccess?.Invoke(false, false);
                        return;
                    }
                    // Auto quantity takes the server's channel count; otherwise the requested
                    // value is cast to int, so 12.0 gives 12.
                    int count = request.Params.QuantityParams.IsAuto
                        ? response.ChannelCount
                        : (int)request.Params.QuantityParams.Value;
                    string.Format(Resources.AllChannelsBusyTrh, count);
                    Watch.Objects.Filter.Conditions.Models.Time.Utils.Period timeRange = request.Params.TimeParams.GetRange();
                    TimeFrame frame = m_useDesiredFrames ? new TimeFrameWatcher(timeRange.Begin, timeRange.End, (int)request.Params.DesiredScreenFramesParams.Value).FrameBest :
                        request.Params.TimeParams.GetTimeframe();
                    m_model.Range = timeRange;
                    m_model.TimeFrame = frame;
                    // Points must be non-empty here, because Max throws on an empty sequence.
                    var max = await Task.Run(() => response.Points.Max(x => x.Value));
                    var busyOrDiscSeries = SeriesFactory.Create(string.Empty, null, true, max);
                    busyOrDiscSeries.AddRangeSimple(response.Points,
                        ChartHelper.CreateSimpleColorizer(ThemeKeys.All_Yellow_S_0E), frame: frame);
                    // Busy counts come from each max level's primary Value.
                    var pointsBusy = response.MaxLevels.Select(x => new SeriesPoint((DateTime)x.Argument, x.Value)).ToList();
                    var busyMax = await Task.Run(() => pointsBusy.Max(x => x.Value));
                    var busySeries = SeriesFactory.Create(string.Empty, new Text_Channels_LabelPattern().ProvideBinding(),
                        true, busyMax, ChannelsSeriesType.Busy);
                    busySeries.AddRangeSimple(pointsBusy, ChartHelper.CreateSimpleColorizer(ThemeKeys.All_Yellow_S_0E), frame: frame);
                    // Disconnected counts come from the first secondary value, so every max level
                    // needs at least one secondary value.
                    var pointsDisc = response.MaxLevels.Select(x => new SeriesPoint((DateTime)x.Argument, x.SecondaryValues[0])).ToList();
                    var discMax = await Task.Run(() => pointsDisc.Max(x => x.Value));
                    var discSeries = SeriesFactory.Create(string.Empty, new Text_Channels_LabelPattern().ProvideBinding(),
                        true, discMax, ChannelsSeriesType.Disconnected);
                    discSeries.AddRangeSimple(pointsDisc, ChartHelper.CreateSimpleColorizer(ThemeKeys.All_Red_D), frame: frame);
                    // The combined series adds busy and disconnected per timestamp, so 5 busy and
                    // 2 disconnected plot as 7.
                    var pointsBusyOrDisc = response.MaxLevels.Select(x => new SeriesPoint((DateTime)x.Argument, x.Value + x.SecondaryValues[0])).ToList();
                    var max2 = await Task.Run(() => pointsBusyOrDisc.Max(x => x.Value));
                    var busyDiscSeries = SeriesFactory.Create(string.Empty, new Text_Channels_LabelPattern().ProvideBinding(),
                        true, max2, ChannelsSeriesType.All);
                    busyDiscSeries.AddRangeSimple(pointsBusyOrDisc, ChartHelper.CreateSimpleColorizer(ThemeKeys.All_Yellow_0E), frame: frame);
                    // Success is signalled before the data is set; SetData waits on the control's
                    // Load task first.
                    m_onSuccess?.Invoke(true, false);
                    await m_model.Load;

                    // The point series goes in as the main series, the three level series as the
                    // array, with the resolved channel count.
                    m_model.SetData(busyOrDiscSeries, new SeriesInfo[]
                    {
                        busySeries,
                        discSeries,
                        busyDiscSeries,
                    }, count);
                }
                else
                {
                    m_onFail?.Invoke(response.ErrorText);
                }
                // Either chart may be null, so each is checked before its loading flag is cleared.
                if (m_model.UpperChart != null)
                    m_model.UpperChart.IsLoading = false;
                if (m_model.LowerChart != null)
                    m_model.LowerChart.IsLoading = false;
                WriteTime(m_model.HeaderText, response, GALVETIX.Time.DateTimeEx.Now);
            });
        }
    }
}
