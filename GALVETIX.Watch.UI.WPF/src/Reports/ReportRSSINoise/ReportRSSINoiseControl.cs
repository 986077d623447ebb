/*
 * Grid report control for per-radio RSSI and noise records. It holds the records in a Data
 * dependency property, turns on the object and RSSI-level sections of the filter, and on
 * RunCommand starts a ReportRSSINoiseCommand, which fills Data from the server reply.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Printing;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportRSSINoise;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System.Collections.ObjectModel;
using System.Windows;


namespace GALVETIX.Watch.UI.WPF.Reports.ReportRSSINoise {
    public class ReportRSSINoiseControl : BaseReportControl {
        /// <summary>
        /// One converter instance is shared by every control of this type.
        /// </summary>
        private static LanguageResourceConverter s_lngCnvrt = new LanguageResourceConverter();

        /// <summary>
        /// Set by ReportRSSINoiseCommand: a new collection on success and null on failure.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ObservableCollection<RSSINoiseRecord>), typeof(ReportRSSINoiseControl), new PropertyMetadata(null, OnDataChanged));
        
        public ObservableCollection<RSSINoiseRecord> Data {
            get { return (ObservableCollection<RSSINoiseRecord>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        }

        public ReportRSSINoiseControl() : base() {
        }

        public override void SetFilter(FilterAnalyticsViewModel filter) {
            base.SetFilter(filter);
            // Filter sections offered by this report; SetCanReset is called after they are set.
            filter.ShowObjects = true;
            filter.ShowRssiLevel = true;
            filter.SetCanReset();
            XmlFileName = "ReportACPowerStabilityControl";
        }

        public override void RunCommand(Client client) {
            // TargetParams is read once and used for both the displayed filter view model and the
            // command, so both describe the same query.
            var filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            // The command keeps a reference to this control and sets Data and IsDataAvailable when
            // the reply arrives.
            CurrentCommand = new ReportRSSINoiseCommand(client, filter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }
    }
}
