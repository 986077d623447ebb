/*
 * Hosts the channel-usage chart, which plots usage fractions over time, and drives
 * AnalyticsChannelsUsageCommand. RunCommand, a drill-up and a period picked on the chart
 * (OnForward) each build a fresh command from the current TargetParams and execute it. The command
 * then calls SetData with the finished series. The chart comes from the template part "mainChart"
 * in OnLoad and stays hidden until SetData first makes it visible.
 */
using System.Windows;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsChannelsUsage
{
    public class AnalyticsChannelsUsageControl : BaseAnalysisControl
    {
        /// <summary>
        /// The command sets this when a request starts, and its callback clears it when the reply
        /// has been handled.
        /// </summary>
        public static readonly DependencyProperty LoadingProperty =
            DependencyProperty.Register("Loading", typeof(bool),
                typeof(AnalyticsChannelsUsageControl),
                new PropertyMetadata(false));

        public AnalyticsChannelsUsageControl()
        {
            SetBinding(UpperHeaderTextProperty, new Report_AverageVoiceDuration().ProvideBinding());
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            Chart = Template.FindName("mainChart", this) as SandBoxChartControl;
            // Unsubscribing first keeps a single handler if OnLoad runs more than once.
            Chart.ObjectSelected -= OnForward;
            Chart.ObjectSelected += OnForward;
            Chart.Visibility = Visibility.Hidden;
            // When printing, the localized report title becomes this chart's page caption.
            ElementsToPrintPerPage[Chart] = () => Title?.Localize();
            Charts.Add(Chart);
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
            // The same filter object feeds both ActualFilter and the command.
            Watch.Objects.Filter.FilterModel filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            CurrentCommand = new AnalyticsChannelsUsageCommand(client, filter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void OnDrillUpCmd(object obj)
        {
            base.OnDrillUpCmd(obj);

            // Client is stored by RunCommand; until then drill-up does nothing.
            if (Client == null)
            {
                return;
            }

            SetLastFilter();
            SetIsEnabledBackwardBtn();

            CurrentCommand = new AnalyticsChannelsUsageCommand(Client, TargetParams, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void OnScrollDisabled(bool? isBottom)
        {
            base.OnScrollDisabled(isBottom);
            var dia = Chart.GetDiagram2D();
            // Resets the visible X range to the axis's whole range, undoing any zoom or scroll.
            dia.ActualAxisX.VisualRange = new Range { MinValue = dia.AxisX.WholeRange.MinValue, MaxValue = dia.AxisX.WholeRange.MaxValue };
        }

        public bool Loading
        {
            get => (bool)GetValue(LoadingProperty);
            set => SetValue(LoadingProperty, value);
        }

        public SandBoxChartControl Chart { get; set; }

        public void SetData(params SeriesInfo[] series)
        {
            Chart.RemoveAllSeries();
            Chart.Set(Range, TimeFrame, series);

            // Values are fractions, so the Y axis is fixed at a maximum of 1 with four labels in
            // P0 format. For example, 0.25 is shown as 25 percent, spaced according to the current
            // culture.
            Chart.ConfigureYAxis(1f, labelCount: 4,
                (d) => d.ToString("P0"), showPercents: true);

            Chart.EnableInteraction = true;
            if (Chart.Visibility != Visibility.Visible)
            {
                Chart.Visibility = Visibility.Visible;
            }
        }

        public void ClearData()
        {
            Chart?.RemoveAllSeries();
        }

        private void OnForward(object sender, PeriodEventArgs e)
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

            // The selected chart period and its timeframe become the new filter before the report
            // is re-queried.
            SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
            SetIsEnabledBackwardBtn();

            CurrentCommand = new AnalyticsChannelsUsageCommand(Client, TargetParams, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        protected override void InstanceOnThemeChanged()
        {
            // After a theme change, each line-step series gets a newly created connect/disconnect
            // colorizer.
            foreach (var resource in Chart.GetLineStepSeriesList())
            {
                ((SegmentSeries2DBase)resource).SegmentColorizer = ChartHelper.CreateConnectDisconnectColorizer();
            }
        }
    }
}
