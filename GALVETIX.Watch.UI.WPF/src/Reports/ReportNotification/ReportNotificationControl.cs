/*
 * Report control that holds notifications in the Data dependency property and loads them with
 * ReportNotificationCommand. SetFilter hides the objects, source and target subscriber, and
 * work-hours sections of the filter, then marks the filter as resettable and sets the XML file
 * name. RunCommand copies TargetParams into a new ActualFilter, gives the same params and this
 * control to a new command, stores that command as CurrentCommand and executes it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportNotification
{
    public class ReportNotificationControl : BaseReportControl
    {
        public ReportNotificationControl()
        {
            // Data starts as an empty collection, so the command can clear and fill it without
            // first checking for null.
            Data = new ObservableCollection<Notification>();
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            // These switches run after the base SetFilter, so they override whatever the base set
            // for the same sections.
            filter.ShowObjects = false;
            filter.ShowSubscribersSource = false;
            filter.ShowSubscribersTarget = false;
            filter.ShowWorkHours = false;
            filter.SetCanReset();
            // nameof gives the plain text "ReportNotification", the last part of the namespace
            // name.
            XmlFileName = nameof(ReportNotification);
        }

        public ObservableCollection<Notification> Data
        {
            get { return (ObservableCollection<Notification>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ObservableCollection<Notification>), typeof(ReportNotificationControl), new PropertyMetadata(null, OnDataChanged));

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public override void RunCommand(Client client)
        {
            // TargetParams is read once, so the filter snapshot and the command both use the same
            // params object.
            var filterParams = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filterParams, null);
            CurrentCommand = new ReportNotificationCommand(
                client,
                filterParams,
                this,
                OnStart,
                OnComplete,
                OnError);

            CurrentCommand.Execute();
        }
    }
}
