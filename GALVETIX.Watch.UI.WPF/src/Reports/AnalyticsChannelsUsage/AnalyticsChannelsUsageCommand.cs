/*
 * Requests channel usage for the command's filter and turns the reply into chart series on the
 * owning AnalyticsChannelsUsageControl. Execute raises the control's Loading flag and sends the
 * request built from m_target, with Callback as the completion handler. Callback does its work
 * inside a delegate posted through Framework.UI.PostNormal. There it either builds the series,
 * reports an empty result or passes on the server's error text. In every case it then clears the
 * loading state and writes the response time into the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsChannelsUsage
{
    public class AnalyticsChannelsUsageCommand : ReportCommand
    {
        AnalyticsChannelsUsageControl m_model;

        public AnalyticsChannelsUsageCommand(
            Client client,
            FilterModel target,
            AnalyticsChannelsUsageControl model,
            Action onCommandStartDelegate,
            Action<bool, bool> onCommandSuccessDelegate,
            Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();

            // Loading mirrors SplashScreenVisible, so the indicator is raised only for controls
            // set to show a splash screen; Callback clears it again.
            m_model.SetValue(AnalyticsChannelsUsageControl.LoadingProperty, m_model.SplashScreenVisible);

            m_request = new AnalyticsChannelsUsageRequest
            {
                Params = m_target
            };

            m_client.ExecuteAsyncCommand<AnalyticsChannelsUsageRequest, AnalyticsChannelsUsageResponse>((AnalyticsChannelsUsageRequest)m_request, Callback);
        }

        private void Callback(AnalyticsChannelsUsageRequest request, AnalyticsChannelsUsageResponse response)
        {
            Framework.UI.PostNormal(async () =>
            {
                // Both the transport flag and the server result code must indicate success;
                // otherwise the fail delegate receives ErrorText.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    // Availability depends on the average series alone; when it is empty the
                    // success delegate gets (false, false) and SetData is not called.
                    m_model.IsDataAvailable = response.AvgUsage.Any();

                    if (m_model.IsDataAvailable)
                    {
                        var range = request.Params.TimeParams.GetRange();
                        var timeframe = request.Params.TimeParams.GetTimeframe();
                        m_model.Range = range;
                        m_model.TimeFrame = timeframe;

                        var series = new List<SeriesInfo>();

                        // Index 0 is the cross-channel average and indices 1..Count are
                        // UsageByChannelMap entries in enumeration order. With exactly one channel
                        // the loop starts at 1, so no average is built and that channel is
                        // visible. Three channels give i = 0..3, four series, with only the
                        // average initially visible.
                        var show = response.UsageByChannelMap.Count == 1;
                        for (int i = show ? 1 : 0; i < response.UsageByChannelMap.Count + 1; i++)
                        {
                            BindingBase title;
                            List<ValueArgumentPoint> points;
                            if (i == 0)
                            {
                                title = new Reports_ChannelAvgUsage().ProvideBinding();
                                points = response.AvgUsage;
                            }
                            else
                            {
                                var item = response.UsageByChannelMap.ElementAt(i - 1);
                                var data = item.Key.ChannelKey;
                                title = ChartHelper.GetLocalizableChannelName(
                                    response.SystemNames[data.Guid],
                                    data.SiteId,
                                    data.PeerId, (int)data.Slot.Value);
                                points = item.Value;
                            }

                            var seriesInfo = SeriesFactory.Create(title, new Text_Load_LabelPattern().ProvideBinding(),
                                show || i == 0);

                            seriesInfo.AddRangeForSeriesWithDisconnects(points, timeframe, true);

                            series.Add(seriesInfo);
                        }


                        // The success delegate fires before the chart is filled; its second
                        // argument says whether the server capped the item count.
                        m_onSuccess?.Invoke(true, response.IsItemsLimitExceeded);

                        // SetData dereferences the control's Chart, which is looked up in OnLoad,
                        // so data is applied only after the Load awaitable completes.
                        await m_model.Load;

                        m_model.SetData(series.ToArray());
                    }
                    else
                    {
                        m_onSuccess?.Invoke(false, false);
                    }
                }
                else
                {
                    m_onFail?.Invoke(response.ErrorText);
                }

                m_model.SetValue(AnalyticsChannelsUsageControl.LoadingProperty, false);

                if (m_model.Chart != null)
                {
                    m_model.Chart.IsLoading = false;
                }

                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });


        }
    }
}
