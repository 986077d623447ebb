/*
 * Drives the duration variant of the per-radio analytics report, where the top level is a grid and
 * pie charts for all radios and the next level is voice and data charts for one radio. The
 * constructor routes grid rows, pie clicks, chart selections and back buttons to the handlers
 * here. Drilling into a radio pushes the current Filter onto Filters. BackCommand calls
 * SetLastFilter and then uses the size of Filters to choose between rerunning the all-radios
 * report and rerunning the single-radio charts. Each step replaces CurrentCommand and executes it.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioDuration
{
    public class AnalyticsActivitiesByRadioDurationControl : AnalyticsActivitiesByRadioControl
    {
        public AnalyticsActivitiesByRadioDurationControl():base()
        {
            // Grid row selection and pie subscriber clicks share one handler, so both lead to the
            // same single-radio drill-down.
            ReportActivitiesByRadio.RowSelected += RadioSelected;
            PieCharts.SubscriberClicked += RadioSelected;
            PieCharts.ChartClicked += ChartSelected;
            PieCharts.OnBack += BackCommand;

            // Both charts are set to duration mode before any command fills them.
            VoiceChart.IsLoadedForDuration = true;
            VoiceChart.ObjectSelected += RadioCallsChartOnObjectSelected;
            VoiceChart.OnBack += BackCommand;

            DataChart.IsLoadedForDuration = true;
            DataChart.ObjectSelected += RadioCallsChartOnObjectSelected;
            DataChart.OnBack += BackCommand;
        }

        public override void RunCommand(Client client)
        {
            base.RunCommand(client);

            VisibilityReport = true;
            Client = client;

            // The same TargetParams object feeds both the filter view model and the top-level
            // command.
            var filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            // CreateForDuration builds the all-radios report; the single-radio views use
            // AnalyticsActivitiesByRadioDurationCommand instead.
            CurrentCommand = ReportActivitiesByRadioCommand.CreateForDuration(client, filter, this, OnStart, OnComplete, OnError);

            CurrentCommand.Execute();
        }

        public override void BackCommand(object e)
        {
            // Without a client no command has run yet, so there is nothing to go back to.
            if (Client == null) return;
            SetLastFilter();
            SetIsEnabledBackwardBtn();

            // Filters is checked after SetLastFilter has run; an empty stack means the view
            // returns to the all-radios grid and pie charts with the unchanged TargetParams.
            if (Filters.Count == 0)
            {
                VisibilityReport = true;
                CurrentCommand = ReportActivitiesByRadioCommand.CreateForDuration(Client, TargetParams, this, OnStart, OnComplete, OnError);
                CurrentCommand.Execute();
            }
            else
            {
                if (Filters.Count > 0)
                {
                    VisibilityReport = false;

                    // RadioSelected gives both charts the same RadioId. The voice chart's value is
                    // used when it is positive, otherwise the data chart's is used: for example, 0
                    // and 42 give 42.
                    int radioId = VoiceChart.RadioId > 0 ? VoiceChart.RadioId : DataChart.RadioId;
                    // The changes are made on the object returned by FilterModel.Copy. The source
                    // side is set to exactly one radio with its ranges cleared, and the target
                    // side allows every subscriber, so the reply covers all traffic from that
                    // radio.
                    var newFilter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
                    newFilter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
                    newFilter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { radioId };
                    newFilter.SubscribersSourceParams.Ranges.Clear();
                    newFilter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

                    CurrentCommand = new AnalyticsActivitiesByRadioDurationCommand(Client, newFilter, this, OnStart, OnComplete, OnError);
                    CurrentCommand.Execute();
                }
            }
        }

        public void RadioCallsChartOnObjectSelected(object sender, GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.PeriodEventArgs e)
        {
            var control = sender as RadioCallsChartControl;
            if(control != null)
            {
                // SetNewFilter gets the clicked period's begin, end and timeframe, and
                // TargetParams is copied only after that call. Senders that are not a
                // RadioCallsChartControl are ignored, and the radio id comes from the chart that
                // raised the event.
                SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
                SetIsEnabledBackwardBtn();

                var newFilter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
                newFilter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
                newFilter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { control.RadioId };
                newFilter.SubscribersSourceParams.Ranges.Clear();
                newFilter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

                CurrentCommand = new AnalyticsActivitiesByRadioDurationCommand(Client, newFilter, this, OnStart, OnComplete, OnError);
                CurrentCommand.Execute();
            }
            
        }

        /// <summary>
        /// The current Filter is pushed before the drill-down so BackCommand has an entry to return
        /// to. The radio id is written to both charts so BackCommand can rebuild the same
        /// single-radio filter later.
        /// </summary>
        public override void RadioSelected(object sender, int subscriberId)
        {
            VisibilityReport = false;
            Filters.Push(Filter);
            SetIsEnabledBackwardBtn();

            DataChart.SetValue(RadioCallsChartControl.RadioIdProperty, subscriberId);
            VoiceChart.SetValue(RadioCallsChartControl.RadioIdProperty, subscriberId);

            var filter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
            filter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
            filter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { subscriberId };
            filter.SubscribersSourceParams.Ranges.Clear();
            filter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

            CurrentCommand = new AnalyticsActivitiesByRadioDurationCommand(Client, filter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        private void ChartSelected(object sender, ProtocolEnum protocol)
        {
            // A pie chart click only resorts the grid by that protocol's duration values; no
            // request is sent.
            ReportActivitiesByRadio?.SortGrid(protocol, isDuration: true);
        }
    }
}
