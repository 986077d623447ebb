/*
 * Shows channel concurrency over time as three kinds of series: All, Busy and Disconnected. The
 * user picks one kind to view. Running the report, drilling up or selecting a period on the chart
 * each create an AnalyticsConcurrencyReportCommand from the current TargetParams and execute it;
 * the command fills the chart through SetData. The chart comes from the template part "mainChart"
 * in OnLoad and stays hidden until SetData first runs. Series are matched by a ChannelsSeriesType
 * in their Tag, both to show only the selected kind and to pick theme colors. The loading-levels
 * and blackouts commands disable themselves until the completion callback they hand on runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsConcurrencyReport
{
    public class AnalyticsConcurrencyReportControl : BaseAnalysisControl
    {
        /// <summary>
        /// Options for the series-type selector; the constructor fills it with All, Busy and
        /// Disconnected in that order.
        /// </summary>
        public static readonly DependencyProperty SeriesTypesProperty =
            DependencyProperty.Register("SeriesTypes", typeof(List<ChannelsSeriesType>),
                typeof(AnalyticsConcurrencyReportControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Changing the selection calls UpdateSeries through PropertyChangedCallback, so the
        /// visible series follows the selector.
        /// </summary>
        public static readonly DependencyProperty SelectedChannelsSeriesTypeProperty =
            DependencyProperty.Register("SelectedChannelsSeriesType", typeof(ChannelsSeriesType),
                typeof(AnalyticsConcurrencyReportControl),
                new PropertyMetadata(PropertyChangedCallback));

        public static readonly DependencyProperty GoToLoadingLevelsCmdProperty =
            DependencyProperty.Register("GoToLoadingLevelsCmd", typeof(ICommand),
                typeof(AnalyticsConcurrencyReportControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty GoToBlackoutsCmdProperty =
            DependencyProperty.Register("GoToBlackoutsCmd", typeof(ICommand),
                typeof(AnalyticsConcurrencyReportControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Cleared when loading-levels navigation starts and set again by its completion callback;
        /// CanGoToLoadingLevelsCmd returns it, so the command stays disabled in between.
        /// </summary>
        bool m_canGoToLoadingLevelsCmd = true;

        /// <summary>
        /// The same guard for the blackouts command.
        /// </summary>
        bool m_canGoToBlackouts = true;

        public AnalyticsConcurrencyReportControl()
        {
            SetBinding(UpperHeaderTextProperty, new txt_Report_Channels().ProvideBinding());

            GoToBlackoutsCmd = CommandHelper.Instance.NewCmd(OnGoToBlackouts, CanGoToBlackouts);
            GoToLoadingLevelsCmd = CommandHelper.Instance.NewCmd(OnGoToLoadingLevelsCmd, CanGoToLoadingLevelsCmd);

            SeriesTypes = new List<ChannelsSeriesType>
            {
                ChannelsSeriesType.All,
                ChannelsSeriesType.Busy,
                ChannelsSeriesType.Disconnected,
            };

            // The initial selection is the first option, All.
            SelectedChannelsSeriesType = SeriesTypes.FirstOrDefault();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Chart = Template.FindName("mainChart", this) as SandBoxChartControl;
            Chart.ObjectSelected -= OnDrillDown;
            Chart.ObjectSelected += OnDrillDown;
            Chart.Visibility = Visibility.Hidden;
            // The print caption is the report title, a colon, and the selected type's name
            // converted with the "Enum" parameter in the current culture.
            ElementsToPrintPerPage[Chart] = () => Title?.Localize() + ": " + new LanguageResourceConverter().Convert(SelectedChannelsSeriesType, typeof(string), "Enum", System.Globalization.CultureInfo.CurrentCulture);
            Charts.Add(Chart);
        }

        public SandBoxChartControl Chart { get; set; }

        internal void SetData(params SeriesInfo[] series)
        {
            Chart.RemoveAllSeries();
            Chart.Set(Range, TimeFrame, series);
            // The Y maximum is the largest MaxValue over the series. If every MaxValue is null, or
            // there are no series, Max yields null and the axis falls back to 1. For example,
            // maxima 12, null and 7 give 12. Labels are plain counts, not percentages.
            Chart.ConfigureYAxis(series.Select(x => x.MaxValue).Max() ?? 1d,
                4, x => x.ToString(), showPercents: false);
            Chart.EnableInteraction = true;
            // Set adds new series, so the current selection is reapplied to them here.
            UpdateSeries(SelectedChannelsSeriesType);

            if (Chart.Visibility != Visibility.Visible)
            {
                Chart.Visibility = Visibility.Visible;
            }
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowObjects = true;
            filter.ShowWorkHours = true;
            filter.ShowTimeFrame = true;
            filter.SetCanReset();
        }

        public override void RunCommand(Client client)
        {
            base.RunCommand(client);
            Client = client;
            FilterModel filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            CurrentCommand = new AnalyticsConcurrencyReportCommand(client, filter, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void OnDrillUpCmd(object e)
        {
            if (Client == null)
            {
                return;
            }

            // The backward-button state is refreshed, the previous filter is restored, and the
            // report is then re-queried with it.
            SetIsEnabledBackwardBtn();
            SetLastFilter();

            CurrentCommand = new AnalyticsConcurrencyReportCommand(Client, TargetParams, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void OnScrollDisabled(bool? isBottom = null)
        {
            base.OnScrollDisabled(isBottom);
            var dia = Chart.GetDiagram2D();
            dia.ActualAxisX.VisualRange = new Range { MinValue = dia.AxisX.WholeRange.MinValue, MaxValue = dia.AxisX.WholeRange.MaxValue };
        }

        public List<ChannelsSeriesType> SeriesTypes
        {
            get { return (List<ChannelsSeriesType>)GetValue(SeriesTypesProperty); }
            set { SetValue(SeriesTypesProperty, value); }
        }

        public ChannelsSeriesType SelectedChannelsSeriesType
        {
            get { return (ChannelsSeriesType)GetValue(SelectedChannelsSeriesTypeProperty); }
            set { SetValue(SelectedChannelsSeriesTypeProperty, value); }
        }

        /// <summary>
        /// The callback is static and shared by all instances; it forwards the new value to the
        /// instance whose property changed.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AnalyticsConcurrencyReportControl control)
            {
                control.UpdateSeries((ChannelsSeriesType)e.NewValue);
            }
        }

        public ICommand GoToLoadingLevelsCmd
        {
            get => (ICommand)GetValue(GoToLoadingLevelsCmdProperty);
            set => SetValue(GoToLoadingLevelsCmdProperty, value);
        }

        private bool CanGoToLoadingLevelsCmd(object obj) => m_canGoToLoadingLevelsCmd;

        private void OnGoToLoadingLevelsCmd(object obj)
        {
            m_canGoToLoadingLevelsCmd = false;
            GoToLoadingLevels(this, null, (sender, args) =>
            {
                m_canGoToLoadingLevelsCmd = true;
            });
        }

        public ICommand GoToBlackoutsCmd
        {
            get => (ICommand)GetValue(GoToBlackoutsCmdProperty);
            set => SetValue(GoToBlackoutsCmdProperty, value);
        }

        private bool CanGoToBlackouts(object obj) => m_canGoToBlackouts;

        private void OnGoToBlackouts(object obj)
        {
            m_canGoToBlackouts = false;
            // Calls the three-argument OnGoToBlackouts overload with a completion callback that
            // re-enables the command.
            OnGoToBlackouts(this, null, (sender, args) =>
            {
                m_canGoToBlackouts = true;
            });
        }

        private void UpdateSeries(ChannelsSeriesType newType)
        {
            foreach (var info in Chart.SeriesList)
            {
                // Only series whose Tag equals the selected type stay visible; untagged series are
                // hidden. Selecting Busy, for example, hides the All and Disconnected series.
                if (info.Tag is ChannelsSeriesType type && type == newType)
                {
                    info.Series.Visible = true;
                }
                else
                {
                    info.Series.Visible = false;
                }
            }
        }

        /// <summary>
        /// Opens a channel-usage report in a separate analysis window for this control's Filter and
        /// Client. The child's splash screen is enabled, so its Loading flag is raised, and its
        /// command starts before the window is shown.
        /// </summary>
        private void ConcurrenceChartOnGoToLoadingLevels(object sender, PeriodEventArgs e)
        {
            var analyticsChannelsUsageControl = new AnalyticsChannelsUsageControl();
            analyticsChannelsUsageControl.SplashScreenVisible = true;
            analyticsChannelsUsageControl.SetFilter(Filter);
            analyticsChannelsUsageControl.HeaderText = Properties.Resources.ChannelUsage;
            analyticsChannelsUsageControl.RunCommand(Client);

            Services.Windows.ShowWindow(analyticsChannelsUsageControl, Services.Windows.WindowType.ANALYSIS, analyticsChannelsUsageControl, Window.GetWindow(this), (obj, args) =>
            {
            });
        }

        private void OnDrillDown(object sender, PeriodEventArgs e)
        {
            if (Client == null)
            {
                return;
            }

            // The drill-down is ignored when Filter.CanApplyCmd refuses.
            if (!Filter.CanApplyCmd(null))
            {
                return;
            }

            // The selected period and its timeframe become the new filter, and the report is
            // re-queried.
            SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
            SetIsEnabledBackwardBtn();

            CurrentCommand = new AnalyticsConcurrencyReportCommand(Client, TargetParams, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void InstanceOnThemeChanged()
        {
            // Colors are chosen by tag: Busy gets the positive theme key, Disconnected the
            // negative one and All the bidirectional one, each as a newly created colorizer.
            foreach (var info in Chart.SeriesList)
            {
                if ((ChannelsSeriesType)info.Tag == ChannelsSeriesType.Busy)
                {
                    ((SegmentSeries2DBase)info.Series).SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartSeriesPositive);
                }

                if ((ChannelsSeriesType)info.Tag == ChannelsSeriesType.Disconnected)
                {
                    ((SegmentSeries2DBase)info.Series).SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartSeriesNegative);
                }

                if ((ChannelsSeriesType)info.Tag == ChannelsSeriesType.All)
                {
                    ((SegmentSeries2DBase)info.Series).SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.ChartSeriesBidirectional);
                }
            }
        }
    }
}
