/*
 * Status-event report control. It holds its rows in the Data dependency property as StatusEventVm
 * items. SetFilter shows the system-and-peers and event-type sections and sets XmlFileName.
 * RunCommand snapshots the filter and starts a ReportStatusEventCommand, which clears and refills
 * Data.
 */
using System.Collections.ObjectModel;
using System.Windows;

using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.StatusEvents;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportStatusEvents
{
    public class ReportStatusEventControl : BaseReportControl
    {
        /// <summary>
        /// The metadata default is null. The constructor assigns an empty collection so the command
        /// can call Clear and Add on it from the first run.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(nameof (Data), typeof (ObservableCollection<StatusEventVm>),
                                                                                          typeof (ReportStatusEventControl),
                                                                                          new PropertyMetadata(null, OnDataChanged));

        public ReportStatusEventControl() : base()
        {
            Data = new ObservableCollection<StatusEventVm>();
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowSystemAndPeers = true;
            filter.ShowEventTypes = true;
            filter.SetCanReset();

            // XmlFileName is set on every SetFilter call.
            XmlFileName = "ReportNotification";
        }
        #region Свойства

        /// <summary>
        /// Данные
        /// </summary>
        public ObservableCollection<StatusEventVm> Data
        {
            get { return (ObservableCollection<StatusEventVm>) GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        #endregion //Свойства

        #region Методы

        /// <summary>
        /// The change callback is empty, so assigning a new Data collection triggers nothing here.
        /// </summary>
        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {   
        }

        /// <summary>
        /// Builds ActualFilter from TargetParams and sends those same params with the command. The
        /// control's own OnStart, OnComplete and OnError handlers are used as the command
        /// delegates.
        /// </summary>
        public override void RunCommand(Client client)
        {
            var param = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(param, null);          
            CurrentCommand = new ReportStatusEventCommand(client, param, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        #endregion //Методы
    }
}
