/*
 * Hosts the analytics overview report, made of a protocols pie chart and a bottom
 * SandBoxChartControl. OnLoad places both charts into the template parts "protocolsChart" and
 * "bottomChart". RunCommand, drill-up and a selection in the bottom chart (OnForward) each build a
 * new AnalyticsDataOverviewCommand from TargetParams and execute it; the command later calls back
 * into SetData. OnLoad must have run before SetData, ClearData, OnScrollDisabled or a theme
 * change, because all of them dereference BottomChart.
 */
using System;
using System.Windows.Controls;

using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;

using GALVETIX.Logger;

using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;

using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsDataOverview
{
    public class AnalyticsDataOverviewControl : BaseAnalysisControl
    {
        public AnalyticsDataOverviewControl() : base()
        {
            // The pie chart is created in the constructor and shares the control's print and
            // export commands, so it exists before the template is applied. OnLoad only places it.
            ProtocolsChart = new ProtocolsPieChartControl(new txt_Report_MessagesByType().ProvideBinding())
            {
                PrintCmd = PrintCmd,
                ExportCmd = ExportCmd
            };
            // The bottom chart header is bound to localized text rather than set once.
            this.SetBinding(BottomHeaderTextProperty, new txt_Report_LoadingLevelsChannels().ProvideBinding());
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A missing template part is only logged, and execution continues to the assignment
            // below.
            var protocolsChart = Template.FindName("protocolsChart", this) as ContentControl;
            if (protocolsChart == null)
                Settings.Logger.WriteLog(LogSeverity.Error, "Incorrect load of AnalyticsDataOverviewControl");
            
            protocolsChart.Content = ProtocolsChart;

            BottomChart = Template.FindName("bottomChart", this) as SandBoxChartControl;
            if (BottomChart == null)
                Settings.Logger.WriteLog(LogSeverity.Error, "Incorrect load of AnalyticsDataOverviewControl");

            // Removing the handler before adding it means repeated OnLoad calls leave one
            // subscription. As a result, OnForward runs once per selection.
            BottomChart.ObjectSelected -= this.OnForward;
            BottomChart.ObjectSelected += this.OnForward;
            
            // Page titles are lambdas, so the localized title and header text are read at print
            // time, not at load time.
            ElementsToPrintPerPage[ProtocolsChart] = () => Title?.Localize() + " - " + ProtocolsChart.HeaderText;
            ElementsToPrintPerPage[BottomChart] = () => Title?.Localize() + " - " + BottomHeaderText;
            Charts.Add(ProtocolsChart);
            Charts.Add(BottomChart);
        }
        
        protected override void OnDrillUpCmd(object obj)
        {
            base.OnDrillUpCmd(obj);
            
            // Without a client, meaning RunCommand has not yet run, drill-up stops after the base
            // handling.
            if (Client == null)
                return;

            // SetLastFilter runs before TargetParams is read for the new command.
            SetLastFilter();
            SetIsEnabledBackwardBtn();
            CurrentCommand = new AnalyticsDataOverviewCommand(Client, TargetParams, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            // Turns on the object, work-hours, misc-options, timeframe and RSSI sections of the
            // filter panel.
            filter.ShowObjects = true;
            filter.ShowWorkHours = true;
            filter.ShowMiscOptions = true;
            filter.ShowTimeFrame = true;
            filter.ShowRssiLevel = true;
            filter.SetCanReset();
        }
        
        public override void RunCommand(Client client)
        {
            base.RunCommand(client);
            
            // The client is kept so that drill-up and OnForward can reissue commands later.
            Client = client;
            var param = TargetParams;
            // ActualFilter is built from the same params that the command sends.
            ActualFilter = new FilterAnalyticsViewModel(param, null);          
            CurrentCommand = new AnalyticsDataOverviewCommand(client, param, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }
        
         protected override void OnScrollDisabled(bool? isBottom)
        {
            base.OnScrollDisabled(isBottom);

            // When scrolling is disabled, the X axis visual range is reset to the whole range. For
            // example, a view zoomed to one hour of a day shows the full day again.
            var diagram = BottomChart.GetDiagram2D();

            diagram.ActualAxisX.VisualRange = new Range()
            {
                 MinValue = diagram.AxisX.WholeRange.MinValue,
                 MaxValue = diagram.AxisX.WholeRange.MaxValue  
            };
        }

         public ProtocolsPieChartControl ProtocolsChart { get; set; }

         public SandBoxChartControl BottomChart { get; set; }

         /// <summary>
         /// Replaces all bottom series with s. The chart uses the Range and TimeFrame that the
         /// command stored just before. Y labels use "P0", so a value of 0.5 shows as 50 percent.
         /// </summary>
         public void SetData(SeriesInfo s)
         {
             BottomChart.RemoveAllSeries();
             BottomChart.Set(Range, TimeFrame, s);
             BottomChart.ConfigureYAxis(1.0, 4, x => x.ToString("P0"), true, 2.0);
             BottomChart.EnableInteraction = true;
         }

         public void ClearData()
         {
             ProtocolsChart.Clear();
             BottomChart.RemoveAllSeries();
         }
        
        /// <summary>
        /// Each line-step series gets a fresh colorizer from ChartHelper, so segment colors are
        /// rebuilt when the theme changes.
        /// </summary>
        protected override void InstanceOnThemeChanged()
        {
          foreach (var chart in BottomChart.GetLineStepSeriesList())
          {
            chart.SegmentColorizer = ChartHelper.CreateConnectDisconnectColorizer();
          }
        }

         #region Внутренние методы и классы
         /// <summary>
         /// Handles a period selected in the bottom chart. It does nothing without a client or when
         /// the filter refuses to apply. Otherwise it narrows the filter to the selected begin, end
         /// and timeframe, then reruns the report.
         /// </summary>
         void OnForward(object sender, PeriodEventArgs e)
         {
            if (Client == null)
               return;

            if (!Filter.CanApplyCmd(null))
               return;

            SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
            SetIsEnabledBackwardBtn();
            CurrentCommand = new AnalyticsDataOverviewCommand(Client,
                                                              TargetParams,
                                                              this,
                                                              OnStart,
                                                              OnComplete,
                                                              OnError);
            CurrentCommand.Execute();
         }
         #endregion
    }
}
