/*
 * Runs the system overview report: it builds one view model that both charts in its template
 * share, sets up the filter panel, opens a legend window for help, and starts the report command.
 * The constructor creates the model. OnApplyTemplate finds the two charts, gives each the same
 * model, binds their headers to the title and registers how each one's page header is built for
 * printing. RunCommand rejects time ranges shorter than MinTime minutes. Otherwise it records the
 * filter it will use and starts an AnalyticsSystemOverviewCommand that reports back through the
 * start, complete and error callbacks.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Materials;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Services;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using ControlResources = GALVETIX.Watch.UI.WPF.Properties.Resources;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview
{
    public class AnalyticsSystemOverviewControl : BaseAnalysisControl
    {
        /// <summary>
        /// Shortest time range, in minutes, that RunCommand accepts; the same value is put into the
        /// error message so the user sees the limit.
        /// </summary>
        const int MinTime = 45;
        public AnalyticsSystemOverviewControl()
        {
            // One instance, created here, is handed to both charts in OnApplyTemplate so they work
            // from the same view model.
            Model = new OverviewControl.OverviewAnalyticViewModel()
            {
                OverviewHistoryLimit = 2,
                OtherCrosshair = true
            };
            IsEnabledHelpBtn = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are looked up by name in the applied template; a missing or differently typed
            // part leaves the property null and its setup below is skipped.
            HistoryPartChart = Template.FindName
            ("OverviewHistoryPartChart", this) as OverviewHistoryPartChartControl;
            MainChart = Template.FindName
           ("OverviewMainChart", this) as OverviewMainChartControl;

            if (HistoryPartChart != null)
            {
                HistoryPartChart.Vm = Model;
                HistoryPartChart.SetBinding(BaseChartControl.HeaderTextProperty, new LanguageResourceExtension(Title).ResourceBinding);
                // The header text is produced by a function called when printing, so it reflects
                // the current title and selected series type at that moment; the converter with
                // the "Enum" parameter turns the enum value into localized text.
                ElementsToPrintPerPage[HistoryPartChart] = () =>
                {
                    return $"{Title?.Localize()}" + $": {new LanguageResourceConverter().Convert(HistoryPartChart.SelectedChannelsSeriesType, typeof(string), "Enum", CultureInfo.CurrentCulture)}";
                };
            }
            if (MainChart != null)
            {
                MainChart.Vm = Model;
                MainChart.SetBinding(BaseChartControl.HeaderTextProperty, new LanguageResourceExtension(Title).ResourceBinding);
                ElementsToPrintPerPage[MainChart] = () =>
                {
                    return $"{Title?.Localize()}" + $": {new LanguageResourceConverter().Convert(HistoryPartChart.SelectedChannelsSeriesType, typeof(string), "Enum", CultureInfo.CurrentCulture)}";
                };
            }
        }

        public OverviewControl.OverviewAnalyticViewModel Model { get; set; }
        public OverviewMainChartControl MainChart { get; set; }
        public OverviewHistoryPartChartControl HistoryPartChart { get; set; }
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            // Base setup runs first, then these flags adjust which filter options this report
            // shows before SetCanReset is called.
            filter.ShowObjects = true;
            filter.ShowWorkHours = true;
            filter.Show15Min = false;
            filter.SetCanReset();
        }

        public override void HelpCommand()
        {
            var legendWindow = new OverviewControl.OverviewLegend();
            // The closing callback ignores both of its arguments and does nothing.
            Services.Windows.ShowWindow(legendWindow, Services.Windows.WindowType.OVERVIEWLEGEND, legendWindow, Window.GetWindow(this), (_, __) => { return; });
        }

        public override void RunCommand(Client client)
        {
            SetLastFilter();
            var filterModel = TargetParams;

            // Span is end minus begin; for example 10:00 to 10:30 gives 30 minutes, below 45, so
            // the error is reported and no command is created, while exactly 45 minutes passes.
            if ((filterModel.TimeParams.Range.End-filterModel.TimeParams.Range.Begin).TotalMinutes < MinTime)
            {
                string msg = string.Format(ControlResources.txt_error_SystemOverview_timefilter, MinTime);
                OnError.Invoke(msg);
                return;
            }
            // Assigned only after the range check, so a rejected run leaves the previous
            // ActualFilter in place.
            ActualFilter = new FilterAnalyticsViewModel(filterModel, null);
            // The command gets this control and the three callbacks, and it is stored in
            // CurrentCommand before it runs.
            CurrentCommand = new AnalyticsSystemOverviewCommand(
                    client,
                    RollbackParams,
                    filterModel,
                   this,
                    OnStart,
                    OnComplete,
                    OnError
                 );
            CurrentCommand.Execute();
        }
    }
}
