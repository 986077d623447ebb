/*
 * Drives the quantity variant of the per-radio analytics report. The top level shows a grid and
 * pie charts for all radios, and selecting a radio or a chart period switches to that radio's
 * voice and data charts counted by quantity. Each handler wired in the constructor builds a
 * filter, replaces CurrentCommand and executes it. RadioSelected records the current Filter on the
 * Filters stack, and BackCommand, after SetLastFilter, uses the stack's size to choose the
 * top-level report or the single-radio charts. Selections are dropped when
 * Filter.CanApplyCmd(null) returns false.
 */
using GALVETIX.Localization;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using System;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioQuantity
{
    public class AnalyticsActivitiesByRadioQuantityControl : AnalyticsActivitiesByRadioControl
    {
        public AnalyticsActivitiesByRadioQuantityControl() : base()
        {
            // Row selection and pie subscriber clicks both go to RadioSelected, and every back
            // button goes to BackCommand.
            ReportActivitiesByRadio.RowSelected += RadioSelected;
            PieCharts.SubscriberClicked += RadioSelected;
            PieCharts.ChartClicked += ChartSelected;
            PieCharts.OnBack += BackCommand;

            // False puts both charts into quantity mode, matching the quantity commands that fill
            // them.
            VoiceChart.IsLoadedForDuration = false;
            VoiceChart.ObjectSelected += RadioCallsChartOnObjectSelected;
            VoiceChart.OnBack += BackCommand;

            DataChart.IsLoadedForDuration = false;
            DataChart.ObjectSelected += RadioCallsChartOnObjectSelected;
            DataChart.OnBack += BackCommand;
        }

        public override void RunCommand(Client client)
        {
            base.RunCommand(client);

            VisibilityReport = true;
            Client = client;

            // The same filter object feeds both the displayed filter view model and the all-radios
            // command.
            var filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            // CreateForQuantity builds the all-radios report; the single-radio views use
            // AnalyticsActivitiesByRadioQuantityCommand.
            CurrentCommand = ReportActivitiesByRadioCommand.CreateForQuantity(client, filter, this, OnStart, OnComplete, OnError);

            CurrentCommand.Execute();
        }

        public override void BackCommand(object e)
        {
            // Without a client no command has run, so back does nothing.
            if (Client == null) return;
            SetLastFilter();
            SetIsEnabledBackwardBtn();

            // The decision is made after SetLastFilter; zero entries means a return to the
            // all-radios view with the unmodified TargetParams.
            if (Filters.Count == 0)
            {
                VisibilityReport = true;
                CurrentCommand = ReportActivitiesByRadioCommand.CreateForQuantity(Client, TargetParams, this, OnStart, OnComplete, OnError);
                CurrentCommand.Execute();
            }
            else
            {
                if (Filters.Count > 0)
                {
                    VisibilityReport = false;

                    // Both charts hold the id set by RadioSelected. A voice chart id of 7 is used
                    // as it is, while 0 there falls back to the data chart's id.
                    int radioId = VoiceChart.RadioId > 0 ? VoiceChart.RadioId : DataChart.RadioId;

                    // Single-radio filter built on the FilterModel.Copy result: the source is one
                    // id with its ranges cleared, and the target allows every subscriber.
                    var newFilter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
                    newFilter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
                    newFilter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { radioId };
                    newFilter.SubscribersSourceParams.Ranges.Clear();
                    newFilter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

                    CurrentCommand = new AnalyticsActivitiesByRadioQuantityCommand(Client, newFilter, this, OnStart, OnComplete, OnError);
                    CurrentCommand.Execute();
                }
            }
        }

        public void RadioCallsChartOnObjectSelected(object sender, GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.PeriodEventArgs e)
        {
            // Same check as in RadioSelected: when the filter cannot apply a command, the click
            // changes neither the filter nor the charts.
            if (!Filter.CanApplyCmd(null)) return;

            var control = sender as RadioCallsChartControl;

            if (control != null)
            {
                // The clicked period's bounds and timeframe go to SetNewFilter first, and
                // TargetParams is copied only after that call. The radio id is taken from the
                // chart that raised the event.
                SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
                SetIsEnabledBackwardBtn();

                var newFilter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
                newFilter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
                newFilter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { control.RadioId };
                newFilter.SubscribersSourceParams.Ranges.Clear();
                newFilter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

                CurrentCommand = new AnalyticsActivitiesByRadioQuantityCommand(Client, newFilter, this, OnStart, OnComplete, OnError);
                CurrentCommand.Execute();
            }
        }

        public override void RadioSelected(object sender, int subscriberId)
        {
            // This check runs before Filters.Push, so a rejected selection leaves the history and
            // the back button state unchanged.
            if (!Filter.CanApplyCmd(null)) return;

            VisibilityReport = false;
            Filters.Push(Filter);
            SetIsEnabledBackwardBtn();

            // Both charts store the id, and BackCommand later reads it back to rebuild this
            // filter.
            DataChart.SetValue(RadioCallsChartControl.RadioIdProperty, subscriberId);
            VoiceChart.SetValue(RadioCallsChartControl.RadioIdProperty, subscriberId);

            var newFilter = GALVETIX.Watch.Objects.Filter.FilterModel.Copy(TargetParams);
            newFilter.SubscribersSourceParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single;
            newFilter.SubscribersSourceParams.Singles = new System.Collections.Generic.List<int> { subscriberId };
            newFilter.SubscribersSourceParams.Ranges.Clear();
            newFilter.SubscribersTargetParams.Type = Objects.Filter.Conditions.Models.Subscribers.SubscriberType.AllowAll;

            CurrentCommand = new AnalyticsActivitiesByRadioQuantityCommand(Client, newFilter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        private void ChartSelected(object sender, ProtocolEnum protocol)
        {
            // Resorts the grid by the clicked protocol using quantity values; no request is made.
            ReportActivitiesByRadio?.SortGrid(protocol, isDuration: false);
        }
    }
}
