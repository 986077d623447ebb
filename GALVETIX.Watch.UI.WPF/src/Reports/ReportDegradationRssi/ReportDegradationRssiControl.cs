/*
 * Hosts the RSSI degradation report: it sets up the analytics filter for peers, radios and a
 * degradation-mode date range. It exposes Data plus two header strings, which
 * ReportDegradationRssiCommand fills after each successful run.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System.Collections.ObjectModel;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportDegradationRssi
{
    public class ReportDegradationRssiControl : BaseReportControl
    {
        private static LanguageResourceConverter s_lngCnvrt = new LanguageResourceConverter();

        /// <summary>
        /// Holds the sorted records from the last successful run, or null after a failed one.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data",
            typeof(ObservableCollection<DegradationRssiResultRecord>),
            typeof(ReportDegradationRssiControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Header text for the start of the range, in the form "Rssi " followed by a short date; it
        /// stays null until a run succeeds.
        /// </summary>
        public static readonly DependencyProperty HeaderDate1Property =
                DependencyProperty.Register("HeaderDate1",
                typeof(string),
                typeof(ReportDegradationRssiControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Header text for the end of the range, built the same way as HeaderDate1 but from the
        /// requested end date.
        /// </summary>
        public static readonly DependencyProperty HeaderDate2Property =
               DependencyProperty.Register("HeaderDate2",
               typeof(string),
               typeof(ReportDegradationRssiControl),
               new PropertyMetadata(null));

        public ReportDegradationRssiControl() : base() { }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowPeers = true;
            filter.ShowRadios = true;
            // Switches the shared date range editor into its degradation mode for this report.
            filter.DateTimeRangeVm.DegradationMode = true;
            filter.SetCanReset();
            XmlFileName = "ReportDegradationRssiControl";
        }

        public ObservableCollection<DegradationRssiResultRecord> Data
        {
            get { return (ObservableCollection<DegradationRssiResultRecord>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public string HeaderDate1
        {
            get { return (string)GetValue(HeaderDate1Property); }
            set { SetValue(HeaderDate1Property, value); }
        }

        public string HeaderDate2
        {
            get { return (string)GetValue(HeaderDate2Property); }
            set { SetValue(HeaderDate2Property, value); }
        }

        public override void RunCommand(Client client)
        {
            var filter = this.TargetParams;
            // The filter view model is rebuilt from the same parameters sent to the server, so the
            // filter shown matches the one that produced the headers and data.
            ActualFilter = new FilterAnalyticsViewModel(filter, null);
            CurrentCommand = new ReportDegradationRssiCommand(client, filter, this, this.OnStart, this.OnComplete, this.OnError);
            CurrentCommand.Execute();
        }
    }
}
