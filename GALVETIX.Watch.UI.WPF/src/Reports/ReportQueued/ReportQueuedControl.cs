/*
 * Grid report control for queued messages. It holds the rows in a Data dependency property, sets
 * which filter sections the report offers, and starts ReportQueuedCommand, which fills Data. Two
 * attached properties track row highlighting: setting HighlightingRow on a grid row control copies
 * that value onto the row's grid view as HighlightedRow. QueuedRow turns one server message into
 * display columns.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System.Collections.ObjectModel;
using System.Windows;


namespace GALVETIX.Watch.UI.WPF.Reports.ReportQueued
{
    public class ReportQueuedControl : BaseReportControl
    {
        /// <summary>
        /// Replaced as a whole by ReportQueuedCommand: a new collection on success and null on
        /// failure.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ObservableCollection<QueuedRow>), typeof(ReportQueuedControl), new PropertyMetadata());
        public ObservableCollection<QueuedRow> Data
        {
            get { return (ObservableCollection<QueuedRow>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Registered as attached, and the change callback expects the target object to be a
        /// RowControl.
        /// </summary>
        public static readonly DependencyProperty HighlightingRowProperty
            = DependencyProperty.RegisterAttached("HighlightingRow", typeof(RowControl), typeof(ReportQueuedControl), new PropertyMetadata(null, HighlightingRowChangedCallback));
        public RowControl HighlightingRow
        {
            get { return (RowControl)GetValue(HighlightingRowProperty); }
            set { SetValue(HighlightingRowProperty, value); }
        }
        private static void HighlightingRowChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // If the row's DataContext is not a DevExpress RowData, the value is not forwarded to
            // any view.
            if (((RowControl)d)?.DataContext is RowData data)
            {
                SetHighlightedRow(data.View, e.NewValue as RowControl);
            }
        }
        /// <summary>
        /// Stored on the grid view, so each view holds one highlighted row at a time; the static
        /// setter and getter below are its accessors.
        /// </summary>
        public static readonly DependencyProperty HighlightedRowProperty
             = DependencyProperty.RegisterAttached("HighlightedRow", typeof(RowControl), typeof(ReportQueuedControl), new PropertyMetadata(null));
        public static void SetHighlightedRow(UIElement element, RowControl value)
        {
            element.SetValue(HighlightedRowProperty, value);
        }
        public static RowControl GetHighlightedRow(UIElement element)
        {
            return (RowControl)element.GetValue(HighlightedRowProperty);
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            // Turns on the capacity and message sections of the filter for this report before
            // SetCanReset is called.
            filter.ShowCapacityMax = true;
            filter.ShowMessages = true;
            filter.SetCanReset();

            XmlFileName = "ReportQueuedControl";
        }

        public override void RunCommand(Client client)
        {
            // The same filter object feeds both the displayed filter view model and the command.
            var filter = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(filter);

            CurrentCommand = new ReportQueuedCommand(client, filter, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }

        /// <summary>
        /// One display row per queued message. Columns whose value may be missing are typed as
        /// object, so they can hold either the value or the NA text.
        /// </summary>
        public class QueuedRow
        {
            public NotifyClass Protocol { get; set; }
            public NotifySubClass ProtocolSubType { get; set; }
            public DateTimeEx Start { get; set; }
            public object Duration { get; set; }
            public object Src { get; set; }
            public object Tgt { get; set; }
            public string SrcName { get; set; }
            public string TgtName { get; set; }
            public string SystemAlias { get; set; }
            public int SiteId { get; set; }

            public QueuedRow(QueuedMessage m)
            {
                Protocol = m.Protocol;
                ProtocolSubType = m.ProtocolSubType;
                Start = m.Start;
                // A message with no duration shows the NA resource string, while a present
                // duration is kept as the boxed value; Src and Tgt follow the same rule.
                Duration = m.Duration != null ? (object)m.Duration : Properties.Resources.NA;
                Src = m.Src != null ? (object)m.Src : Properties.Resources.NA;
                Tgt = m.Tgt != null ? (object)m.Tgt : Properties.Resources.NA;
                SystemAlias = m.SystemAlias;
                // SiteId is taken from the message's origin site.
                SiteId = m.OrigSiteId;
                SrcName = m.SourceAlias;
                TgtName = m.TargetAlias;
            }
        }
    }
}
