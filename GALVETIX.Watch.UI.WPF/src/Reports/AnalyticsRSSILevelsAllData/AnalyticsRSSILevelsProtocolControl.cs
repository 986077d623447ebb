/*
 * Hosts the RSSI-levels analysis view: a pie chart of record counts per RSSI threshold range and a
 * frequency chart of rounded RSSI values. RunCommand builds and starts the request command, and
 * that command writes the server data into SlotProtocols and RangeSet and then calls RefreshData
 * to fill both charts. Clicking a pie slice opens, or brings forward, a single reused
 * activities-over-time report filtered to that slice's RSSI range. That report runs with the
 * Client stored by RunCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesOverTime;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
    public class AnalyticsRSSILevelsProtocolControl : BaseAnalysisControl
    {
        private ContentControl m_toolbarChartUpper;
        private ContentControl m_toolbarChartLover;
        private ReportActivitiesOverTimeControl m_report;

        public AnalyticsRSSILevelsProtocolControl()
        {
            // Both charts share this control's print and export commands and hide their back
            // buttons.
            PieCharts = new ToolbarPieChartControl(new Reports_RssiByThresholds().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd, ShowBackButton = false };
            ToolbarChart = new ToolbarChartControl(new Reports_RssiFriequencyByThresholds().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd, ShowBackButton = false };
            IsEnabledSettingsBtn = true;
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            // The title delegates run at print time, so each printed page uses the current title
            // and chart header.
            ElementsToPrintPerPage[PieCharts] = () => Title?.Localize() + " - " + PieCharts.HeaderText;
            ElementsToPrintPerPage[ToolbarChart] = () => Title?.Localize() + " - " + ToolbarChart.HeaderText;

            // Each chart is placed into its template slot only when that named part exists.
            m_toolbarChartUpper = Template.FindName("toolbarChartUpper", this) as ContentControl;
            if (m_toolbarChartUpper != null) { m_toolbarChartUpper.Content = PieCharts; }
            PieCharts.RangeClicked += PieChartsOnRangeClicked;

            m_toolbarChartLover = Template.FindName("toolbarChartLover", this) as ContentControl;
            if (m_toolbarChartLover != null) { m_toolbarChartLover.Content = ToolbarChart; }
        }

        public bool OnlyRssiWithGps { get; set; }
        //data from server response
        public List<RSSILogRecord> SlotProtocols { get; set; }

        public RangeSetVm RangeSet { get; set; }

        public ToolbarPieChartControl PieCharts { get; set; }

        public ToolbarChartControl ToolbarChart { get; set; }

        /// <inheritdoc />
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowObjects = true;
            filter.ShowSubscribersSource = true;
            filter.ShowSubscribersTarget = true;
            filter.ShowWorkHours = true;
            filter.ShowRssiLevel = true;
            filter.SetCanReset();
        }

        /// <inheritdoc />
        public override void RunCommand(Client client)
        {
            Client = client;
            var newRequest = TargetParams;
            // ActualFilter and the command both use the same TargetParams snapshot, and the
            // command receives this control as its model so it can set the data and call
            // RefreshData.
            ActualFilter = new FilterAnalyticsViewModel(newRequest);
            CurrentCommand = new AnalyticsRssiLevelsAllDataCommand(client, newRequest, OnlyRssiWithGps, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        public void RefreshData()
        {
            if (ToolbarChart == null || PieCharts == null ||
                !SlotProtocols.Any())
            {
                return;
            }

            // Thresholds sorted from highest to lowest; a range with no Value sorts last, treated
            // as Double.MinValue.
            var items = RangeSet?.Items.OrderByDescending(x => x.Value ?? Double.MinValue).ToList();
            if (items == null) return;
            if (!items.Any())
            {
                return;
            }
            // One counter per threshold, indexed from the lowest threshold upward: list[0] belongs
            // to the last item in the sorted list.
            var list = new int[items.Count()];

            var rssiDictionary = new Dictionary<double, double>();
            var minValue = items.Min(el => el.Value ?? Double.MinValue);

            // Readings below the lowest threshold are raised to it by Math.Max, so each record
            // lands in some bucket and index is never left at -1.
            for (int i = SlotProtocols.Count - 1; i >= 0; i--)
            {
                int index = -1;
                // Walks thresholds from lowest to highest and counts those the reading meets. With
                // thresholds -50, -70, -90, a reading of -75 passes -90 and then stops at -70,
                // giving index 0 (the -90 bucket). A reading of -40 gives index 2 (the -50
                // bucket), and -100 is clamped to -90 and gives index 0.
                for (int j = items.Count() - 1; j >= 0; j--)
                {
                    var rssi = Math.Max(SlotProtocols[i].AvgRSSI, minValue);
                    if (rssi < (items.ElementAt(j).Value ?? Double.MinValue))
                    {
                        break;
                    }
                    index++;
                }

                int round = 0;
                // Frequency keys are whole numbers. Math.Round defaults to rounding half to even,
                // so -72.5 becomes -72 and -73.5 becomes -74.
                var key = Math.Round(Math.Max(SlotProtocols[i].AvgRSSI, minValue), round);
                list[index]++;

                // The most recently added key is compared first; a repeat of a non-adjacent value
                // is added to the count already stored under that key.
                if (rssiDictionary.Count == 0)
                {
                    rssiDictionary.Add(key, 1);
                }
                else if (rssiDictionary.ElementAt(rssiDictionary.Count - 1).Key == key)
                {
                    rssiDictionary[key] = rssiDictionary.ElementAt(rssiDictionary.Count - 1).Value + 1;
                }
                else
                {
                    rssiDictionary[key] = rssiDictionary.TryGetValue(key, out var count) ? count + 1 : 1;
                }
            }
            PieCharts.RssiThresholdsValues.Clear();
            // Maps counters back to thresholds: i = Count pairs items[0], the highest threshold,
            // with list[Count-1], and i = 1 pairs the lowest with list[0].
            for (var i = items.Count; i > 0; i--)
            {
                PieCharts.RssiThresholdsValues.Add(items.ElementAt(items.Count - i), list[i - 1]);
            }
            // The points are rebuilt before the palette is set, so slice colours line up with the
            // new points.
            PieCharts.UpdatePoints();
            PieCharts.RangeSet = RangeSet;
            PieCharts.SetPalette();
            ToolbarChart.RssiFrequencies =
                new System.Collections.ObjectModel.ObservableCollection<(double, double)>(rssiDictionary.Select(x => (x.Key, x.Value)));
            // RecordsCount is the number of raw records, including those clamped to the lowest
            // threshold.
            ToolbarChart.RecordsCount = SlotProtocols.Count;
            ToolbarChart.RangeSet = RangeSet;
        }

        private void PieChartsOnRangeClicked(object sender, (double? min, double? max) e)
        {
            // One report control is created on first click and reused for every later click.
            if (m_report == null) { m_report = new ReportActivitiesOverTimeControl(); }
            m_report.SplashScreenVisible = true;
            var owner = Window.GetWindow(m_report);
            // The report is shown in a new window only when it is not in a visible window.
            // Otherwise a minimized window is restored, or a normal one is brought to the front.
            if (owner == null || !owner.IsVisible)
            {
                GALVETIX.Watch.UI.WPF.Services.Windows.ShowWindow(m_report, GALVETIX.Watch.UI.WPF.Services.Windows.WindowType.REPORTS, m_report,
                    Window.GetWindow(this), (o, args) =>
                    {
                    }, (o, args) =>
                    {
                    }, new Header_AllData().ProvideBinding());
            }
            else
            {
                if (owner.WindowState == WindowState.Minimized)
                {
                    owner.WindowState = WindowState.Normal;
                }
                else owner.Activate();
            }

            // The drill-down filter copies the current TargetParams and adds an RSSI range. An
            // open lower or upper bound becomes Int32.MinValue or Int32.MaxValue.
            var newRequest = new FilterModel(TargetParams)
            {
                RssiLevelModel =
                {
                    IsEnabled = true,
                    Scale = FilterLevelScale.Range,
                    ValueMin = e.min ?? Int32.MinValue,
                    ValueMax = e.max ?? Int32.MaxValue,
                }
            };
            var filter = new FilterAnalyticsViewModel(newRequest);
            m_report.SetFilter(filter);
            m_report.ActualFilter = filter;
            m_report.GroupBySource = true;

            m_report.HeaderText = Properties.Resources.Header_AllData;
            // Open bounds are shown as −∞ or +∞ in the report's filter text.
            m_report.FilterInfo = string.Format(
                Properties.Resources.txt_RssiFromTo,
                e.min?.ToString() ?? "−∞", e.max?.ToString() ?? "+∞");
            // The report gets empty start, complete and error callbacks, so its outcome is not
            // passed back to this control.
            m_report.OnStart = () => { };
            m_report.OnComplete = (b, b1) => { };
            m_report.OnError = (s) => { };
            m_report.Title = this.Title;
            m_report.RunCommand(this.Client);
        }
    }
}
