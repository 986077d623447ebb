/*
 * Shows two stacked DevExpress charts: the upper one plots event counts and the lower one plots
 * channel counts, with one visible series chosen from three channel series types. When the control
 * loads it finds both charts in the template, wires their selection, scroll and zoom events, hides
 * them until data arrives, and registers them for printing. The initial run, drill-down and
 * drill-up each build an AnalyticsAllChannelsBusyCommand from the current TargetParams and execute
 * it. SetData fills both charts, sizes the lower Y axis around a threshold and draws that
 * threshold as a dashed line. Scroll and zoom on either chart are copied to the other so their
 * time axes stay aligned.
 */
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsAllChannelsBusy {
    public class AnalyticsAllChannelsBusyControl : BaseAnalysisControl {



        /// <summary>
        /// Assigned from the template in OnLoad and null before then; SetData, the scroll toggles
        /// and the theme handler assume OnLoad has already run.
        /// </summary>
        public AnalyticsChartSandbox.SandBoxChartControl UpperChart { get; set; }


        public AnalyticsChartSandbox.SandBoxChartControl LowerChart { get; set; }



        /// <summary>
        /// Binds both header texts to localized resources and creates the two navigation commands.
        /// The selection starts at the first entry of SeriesTypes, which is All.
        /// </summary>
        public AnalyticsAllChannelsBusyControl() {
            SetBinding(UpperHeaderTextProperty, new txt_NumberOfEvents().ProvideBinding());
            SetBinding(BottomHeaderTextProperty, new txt_Report_Channels().ProvideBinding());
            GoToBlackoutsCmd = CommandHelper.Instance.NewCmd(OnGoToBlackouts, CanGoToBlackouts);
            GoToLoadingLevelsCmd = CommandHelper.Instance.NewCmd(OnGoToLoadingLevelsCmd, CanGoToLoadingLevelsCmd);
            SeriesTypes = new List<ChannelsSeriesType> { ChannelsSeriesType.All, ChannelsSeriesType.Busy, ChannelsSeriesType.Disconnected };
            SelectedChannelsSeriesType = SeriesTypes.FirstOrDefault();
        }

        protected override void OnLoad(EventArgs e) {

            base.OnLoad(e);

            // The "as" cast yields null if the template element is missing or has another type,
            // and the handler wiring below would then throw.
            UpperChart = (Template.FindName("upperChart", this)) as AnalyticsChartSandbox.SandBoxChartControl;
            // Removing each handler before adding it keeps one subscription per chart if OnLoad
            // runs more than once.
            UpperChart.ObjectSelected -= OnDrillDown;
            UpperChart.ObjectSelected += OnDrillDown;
            UpperChart.Scroll -= UpperChart_Scroll;
            UpperChart.Scroll += UpperChart_Scroll;
            UpperChart.Zoom -= UpperChart_Zoom;
            UpperChart.Zoom += UpperChart_Zoom;
            // Both charts stay collapsed until SetData first makes them visible, so no empty axes
            // are shown.
            UpperChart.Visibility = Visibility.Collapsed;

            // The title is a lambda, so it is built at print time and uses the header text current
            // at that moment.
            ElementsToPrintPerPage[UpperChart] = () => $"{Title?.Localize()} - {UpperHeaderText}";

            Charts.Add(UpperChart);

            LowerChart = (Template.FindName("lowerChart", this)) as AnalyticsChartSandbox.SandBoxChartControl;
            LowerChart.ObjectSelected -= OnDrillDown;
            LowerChart.ObjectSelected += OnDrillDown;
            LowerChart.Scroll -= LowerChart_Scroll;
            LowerChart.Scroll += LowerChart_Scroll;
            LowerChart.Zoom -= LowerChart_Zoom;
            LowerChart.Zoom += LowerChart_Zoom;
            LowerChart.Visibility = Visibility.Collapsed;
            // The lower chart's print title adds the localized name of the selected series type,
            // giving "<title> - <bottom header>: <series type>".
            ElementsToPrintPerPage[LowerChart] = () => $"{Title?.Localize()} - {BottomHeaderText}" + string.Format(": {0}",
new LanguageResourceConverter().Convert(SelectedChannelsSeriesType, typeof(string), "Enum", System.Globalization.CultureInfo.CurrentCulture));

            Charts.Add(LowerChart);
        }



        /// <summary>
        /// After the base setup, turns on the filter sections this report uses (objects, time
        /// threshold, quantity, work hours, time frame) and then lets the filter be reset.
        /// </summary>
        public override void SetFilter(FilterAnalyticsViewModel filter) {
            base.SetFilter(filter);

            filter.ShowObjects = true;
            filter.ShowTimeThreshold = true;
            filter.ShowQuantity = true;
            filter.ShowWorkHours = true;
            filter.ShowTimeFrame = true;
            filter.SetCanReset();
        }


        public override void RunCommand(Client client) {
            base.RunCommand(client);

            // The client is kept so drill-down and drill-up can run the query again; until this
            // method runs, both of them return early.
            this.Client = client;

            FilterModel filter = TargetParams;
            // ActualFilter is a view model wrapped around the TargetParams used for this run.
            ActualFilter = new FilterAnalyticsViewModel(filter, null);

            CurrentCommand = new AnalyticsAllChannelsBusyCommand(client, filter, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }


        /// <summary>
        /// Runs the base drill-up first, then restores the previous filter and runs the query again
        /// with the resulting TargetParams.
        /// </summary>
        protected override void OnDrillUpCmd(object obj) {
            base.OnDrillUpCmd(obj);

            if (Client == null)
                return;

            SetLastFilter();

            SetIsEnabledBackwardBtn();

            CurrentCommand = new AnalyticsAllChannelsBusyCommand(Client, TargetParams, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }


        /// <summary>
        /// Both charts are switched together whatever isBottom says, because their scroll positions
        /// are kept in step.
        /// </summary>
        protected override void OnScrollEnabled(bool? isBottom = null) {
            base.OnScrollEnabled(isBottom);
            UpperChart.EnableScroll = true;
            LowerChart.EnableScroll = true;
        }


        protected override void OnScrollDisabled(bool? isBottom) {
            base.OnScrollDisabled(isBottom);
            UpperChart.EnableScroll = false;
            LowerChart.EnableScroll = false;
        }



        public static readonly DependencyProperty SeriesTypesProperty = DependencyProperty.Register(
        "SeriesTypes", typeof(List<ChannelsSeriesType>), typeof(AnalyticsAllChannelsBusyControl), new PropertyMetadata(null));
        public List<ChannelsSeriesType> SeriesTypes {
            get => (List<ChannelsSeriesType>)GetValue(SeriesTypesProperty);
            set => SetValue(SeriesTypesProperty, value);
        }

        /// <summary>
        /// A change of value goes through PropertyChangedCallback, which reapplies series
        /// visibility on the lower chart.
        /// </summary>
        public static readonly DependencyProperty SelectedChannelsSeriesTypeProperty = DependencyProperty.Register(
"SelectedChannelsSeriesType", typeof(ChannelsSeriesType), typeof(AnalyticsAllChannelsBusyControl), new PropertyMetadata(PropertyChangedCallback));
        public ChannelsSeriesType SelectedChannelsSeriesType {
            get => (ChannelsSeriesType)GetValue(SelectedChannelsSeriesTypeProperty);
            set => SetValue(SelectedChannelsSeriesTypeProperty, value);
        }


        /// <summary>
        /// Only the lower chart is filtered by series type; the upper chart is left unchanged.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is AnalyticsAllChannelsBusyControl obj)
                obj.UpdateSeries(obj.LowerChart, (ChannelsSeriesType)e.NewValue);
        }



        public static readonly DependencyProperty GoToBlackoutsCmdProperty = DependencyProperty.Register("GoToBlackoutsCmd", typeof(ICommand), typeof(AnalyticsAllChannelsBusyControl));
        public ICommand GoToBlackoutsCmd {
            get => (ICommand)GetValue(GoToBlackoutsCmdProperty);
            set => SetValue(GoToBlackoutsCmdProperty, value);
        }

        /// <summary>
        /// Disables the command once it is invoked and enables it again when the completion
        /// callback given to the base OnGoToBlackouts runs, which blocks repeated clicks while
        /// navigation is under way.
        /// </summary>
        private bool m_canGoToBlackouts = true;
        private bool CanGoToBlackouts(object obj) {
            return m_canGoToBlackouts;
        }

        private void OnGoToBlackouts(object obj) {
            m_canGoToBlackouts = false;

            OnGoToBlackouts(this, null, (sender, args) => { m_canGoToBlackouts = true; });
        }

        public static readonly DependencyProperty GoToLoadingLevelsCmdProperty = DependencyProperty.Register("GoToLoadingLevelsCmd", typeof(ICommand), typeof(AnalyticsAllChannelsBusyControl));
        public ICommand GoToLoadingLevelsCmd {
            get => (ICommand)GetValue(GoToLoadingLevelsCmdProperty);
            set => SetValue(GoToLoadingLevelsCmdProperty, value);
        }
        /// <summary>
        /// Same pattern as the blackouts command: false from invocation until the completion
        /// callback passed to GoToLoadingLevels runs.
        /// </summary>
        private bool m_canGoToLoadingLevelsCmd = true;
        private bool CanGoToLoadingLevelsCmd(object obj) {
            return m_canGoToLoadingLevelsCmd;
        }

        private void OnGoToLoadingLevelsCmd(object obj) {
            m_canGoToLoadingLevelsCmd = false;

            GoToLoadingLevels(this, null, (sender, args) => { m_canGoToLoadingLevelsCmd = true; });
        }




        /// <summary>
        /// Replaces the content of both charts with new data and shows them. The upper Y axis uses
        /// the series maximum, or 1 when there is none.
        /// </summary>
        public void SetData(SeriesInfo seriesUpper, SeriesInfo[] seriesLower, int threshold) {

            // Upper Chart
            UpperChart.RemoveAllSeries();
            UpperChart.Set(Range, TimeFrame, seriesUpper);
            UpperChart.ConfigureYAxis(seriesUpper.MaxValue ?? 1, 4, x => x.ToString(), false);

            UpperChart.EnableInteraction = true;

            if (UpperChart.Visibility != Visibility.Visible)
                UpperChart.Visibility = Visibility.Visible;


            // Lower Chart
            LowerChart.RemoveAllSeries();
            LowerChart.Set(Range, TimeFrame, seriesLower);
            // The lower chart's Y ceiling is the largest series maximum plus 20%, rounded up, but
            // never below threshold + 1, so the limit line always sits inside the plot. Example: a
            // maximum of 10 with a threshold of 15 gives max(16, 12) = 16. With no series maximum
            // the ceiling falls back to threshold + 1.
            double ceiling = seriesLower.Select(x => x.MaxValue).Max() ?? 0;
            ceiling = Math.Max(threshold + 1, Math.Ceiling(1.2 * ceiling));

            LowerChart.ConfigureYAxis(ceiling, 4, x => x.ToString(), false);
            LowerChart.EnableInteraction = true;

            // Called after Set because newly added series are not yet filtered by the selected
            // type; this hides all but the selected one.
            UpdateSeries(LowerChart, SelectedChannelsSeriesType);
            if (LowerChart.Visibility != Visibility.Visible)
                LowerChart.Visibility = Visibility.Visible;

            // Added last, after the axis range has been set to include threshold + 1.
            AddThreshold(LowerChart, threshold);
        }



        /// <summary>
        /// Uses null-conditional calls, so it can run before OnLoad has assigned the charts.
        /// </summary>
        public void ClearData() {
            UpperChart?.RemoveAllSeries();
            LowerChart?.RemoveAllSeries();
        }



        /// <summary>
        /// Draws the threshold as a constant line behind the lower chart's series: width 2, dash
        /// pattern 1 on and 2 off, with a localized title. Clearing the collection first means
        /// repeated SetData calls leave a single threshold line.
        /// </summary>
        private void AddThreshold(SandBoxChartControl chart, int value) {
            var axisY = chart.GetDiagram2D().AxisY;

            var constantLine = new ConstantLine() { Value = value, Title = new ConstantLineTitle(), LineStyle = new LineStyle(2) { DashStyle = new DashStyle(new double[] { 1, 2 }, 0) } };
            ((FrameworkElement)constantLine.Title).SetBinding(TitleBase.ContentProperty, new SLA_ThresholdValue().ProvideBinding());
            axisY.ConstantLinesBehind.Clear();
            axisY.ConstantLinesBehind.Add(constantLine);
        }


        /// <summary>
        /// A series is visible only if its Tag is a ChannelsSeriesType equal to newType. Series
        /// with any other Tag, or none, are hidden.
        /// </summary>
        private void UpdateSeries(SandBoxChartControl chart, ChannelsSeriesType newType) {
            foreach (SeriesInfo si in chart.SeriesList) {
                if (si.Tag is ChannelsSeriesType sType && sType == newType)
                    si.Series.Visible = true;
                else
                    si.Series.Visible = false;
            }
        }


        /// <summary>
        /// Each chart's zoom and scroll handler passes the event to the other chart, so both always
        /// show the same time window.
        /// </summary>
        private void LowerChart_Zoom(object sender, XYDiagram2DZoomEventArgs e) {
            UpperChart.SetZoom(e);
        }


        private void LowerChart_Scroll(object sender, XYDiagram2DScrollEventArgs e) {
            UpperChart.SetScroll(e);
        }

        private void UpperChart_Zoom(object sender, XYDiagram2DZoomEventArgs e) {
            LowerChart.SetZoom(e);
        }

        private void UpperChart_Scroll(object sender, XYDiagram2DScrollEventArgs e) {
            LowerChart.SetScroll(e);
        }

        /// <summary>
        /// Drills into the period chosen on either chart by making it the new filter window, then
        /// runs the query again. Nothing happens before RunCommand has stored a client, or when the
        /// filter cannot apply a command.
        /// </summary>
        private void OnDrillDown(object sender, PeriodEventArgs e) {
            if (Client == null)
                return;

            if (!Filter.CanApplyCmd(null))
                return;

            SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
            SetIsEnabledBackwardBtn();

            CurrentCommand = new AnalyticsAllChannelsBusyCommand(Client, TargetParams, this, false, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }


        /// <summary>
        /// Reapplies theme colors to existing series. Every upper step series gets the event color,
        /// and lower series get a color according to their type. Here the lower Tag is cast
        /// directly, so every lower series is expected to carry a ChannelsSeriesType Tag.
        /// </summary>
        protected override void InstanceOnThemeChanged() {
            foreach (LineStepSeries2D series in UpperChart.GetLineStepSeriesList()) {
                series.SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.Event);
            }

            foreach (SeriesInfo si in LowerChart.SeriesList) {
                if ((ChannelsSeriesType)si.Tag == ChannelsSeriesType.Busy)
                    si.Series.SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.Event);
                if ((ChannelsSeriesType)si.Tag == ChannelsSeriesType.Disconnected)
                    si.Series.SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.AIChannelsDisconnected);
                if ((ChannelsSeriesType)si.Tag == ChannelsSeriesType.All)
                    si.Series.SegmentColorizer = ChartHelper.CreateSimpleColorizer(ThemeKeys.AITotalChannel);

            }
        }


    }



}
