/*
 * Hosts the AC power stability report: it sets up the shared analytics filter for this report and,
 * when run, hands itself to a ReportACPowerStabilityCommand that fills Data with radio status
 * records.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System.Collections.ObjectModel;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportACPowerStability
{
    public class ReportACPowerStabilityControl : BaseReportControl
    {
        /// <summary>
        /// The command replaces this collection as a whole on each run, and sets it to null after a
        /// failed run, so bindings must handle null.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data",
            typeof(ObservableCollection<RadioStatusRecord>),
            typeof(ReportACPowerStabilityControl),
            new PropertyMetadata(null, OnDataChanged));

        public ReportACPowerStabilityControl() : base() { }

        /// <summary>
        /// Turns on the peer and AC voltage filter sections, then calls SetCanReset once they are
        /// set, and sets XmlFileName to this report's name.
        /// </summary>
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowPeers = true;
            filter.ShowAcVoltageVm = true;
            filter.SetCanReset();
            XmlFileName = "ReportACPowerStabilityControl";
        }

        public ObservableCollection<RadioStatusRecord> Data
        {
            get { return (ObservableCollection<RadioStatusRecord>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public override void RunCommand(Client client)
        {
            var filter = this.TargetParams;
            // ActualFilter is rebuilt from the same target parameters sent with the command, which
            // keeps the shown filter in step with the request.
            ActualFilter = new FilterAnalyticsViewModel(filter, null);
            CurrentCommand = new ReportACPowerStabilityCommand(client, filter, this, this.OnStart, this.OnComplete, this.OnError);
            CurrentCommand.Execute();
        }
    }
}
