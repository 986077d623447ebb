/*
 * Shows message feeds in a ListBox and, on each network pulse tick while active, adds render data
 * for the PulseGraph inside each feed's item container. Activate subscribes to
 * Envr.DefaultNetwork.PulseTimerTick and Reset unsubscribes, which also happens on Unloaded;
 * m_active keeps that pairing. Clear and Reload move the cutoff time given to each render, and the
 * feed filter is read anew on each tick.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using GALVETIX.Time;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Converters;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox
{
    /// <summary>
    /// List of message feeds, one pulse graph per feed. Each network pulse renders the graphs of
    /// the shown items over WindowLength, with only the messages that pass FilterForFeedMessages
    /// and that came after the last Clear.
    /// </summary>
    public class FeedListBoxControl : ListBox
    {
        public static readonly DependencyProperty IsPausedProperty = DependencyProperty.Register("IsPaused", typeof(bool), typeof(FeedListBoxControl), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowLegendProperty = DependencyProperty.Register("ShowLegend", typeof(bool), typeof(FeedListBoxControl), new PropertyMetadata(true));
        /// <summary>
        /// One minute by default; each tick builds a TimeWindow2 of this length that ends at the
        /// pulse time.
        /// </summary>
        public static readonly DependencyProperty WindowLengthProperty = DependencyProperty.Register("WindowLength", typeof(TimeSpan), typeof(FeedListBoxControl), new PropertyMetadata(TimeSpan.FromMinutes(1)));
        public static readonly DependencyProperty WindowCaptionProperty = DependencyProperty.Register("WindowCaption", typeof(string), typeof(FeedListBoxControl), new PropertyMetadata(null));
        public static readonly DependencyProperty RightPartWidthProperty = DependencyProperty.Register("RightPartWidth", typeof(double), typeof(FeedListBoxControl), new PropertyMetadata(800.0));

        private Predicate<LogRecord> m_filterForFeedMessages;
        /// <summary>
        /// Passed to every render; Reload restores MinValue, and Clear sets the current time.
        /// </summary>
        private DateTimeEx m_cutoff = DateTimeEx.MinValue;
        /// <summary>
        /// True while OnPulseTimerTick is subscribed; it prevents a double subscription and an
        /// unsubscribe without one.
        /// </summary>
        private bool m_active;

        public FeedListBoxControl()
        {
            Feeds = new ObservableCollection<IMessageFeed<LogRecord>>();
            // The default view of Feeds is the ItemsSource, so sorting set on FeedsSorted decides
            // the shown order.
            FeedsSorted = (ListCollectionView)CollectionViewSource.GetDefaultView(Feeds);
            ItemsSource = FeedsSorted;
            // Unsubscribing on unload stops the network's event from keeping a reference to this
            // control.
            Unloaded += (s, e) => Reset();
        }

        public ObservableCollection<IMessageFeed<LogRecord>> Feeds { get; }

        public ListCollectionView FeedsSorted { get; }

        public IMessageFeed<LogRecord> SelectedFeed
        {
            get { return SelectedItem as IMessageFeed<LogRecord>; }
            set { SelectedItem = value; }
        }

        public bool IsPaused
        {
            get { return (bool)GetValue(IsPausedProperty); }
            set { SetValue(IsPausedProperty, value); }
        }

        public bool ShowLegend
        {
            get { return (bool)GetValue(ShowLegendProperty); }
            set { SetValue(ShowLegendProperty, value); }
        }

        public TimeSpan WindowLength
        {
            get { return (TimeSpan)GetValue(WindowLengthProperty); }
            set { SetValue(WindowLengthProperty, value); }
        }

        public string WindowCaption
        {
            get { return (string)GetValue(WindowCaptionProperty); }
            set { SetValue(WindowCaptionProperty, value); }
        }

        public double RightPartWidth
        {
            get { return (double)GetValue(RightPartWidthProperty); }
            set { SetValue(RightPartWidthProperty, value); }
        }

        public Predicate<LogRecord> FilterForFeedMessages
        {
            get { return m_filterForFeedMessages; }
            set { m_filterForFeedMessages = value; }
        }

        /// <summary>
        /// Re-sorts the list after feeds were added or removed.
        /// </summary>
        public void InvalidateFeeds()
        {
            FeedsSorted.Refresh();
        }

        /// <summary>
        /// Starts rendering on the network pulse; calling it again keeps one subscription.
        /// </summary>
        public void Activate()
        {
            // With no default network nothing happens and m_active stays false, so a later call
            // can still subscribe.
            if (m_active || Envr.DefaultNetwork == null)
                return;
            Envr.DefaultNetwork.PulseTimerTick += OnPulseTimerTick;
            m_active = true;
        }

        public void Reset()
        {
            // Unsubscribes only after a successful Activate, so repeated Unloaded or Reset calls
            // do nothing.
            if (!m_active)
                return;
            Envr.DefaultNetwork.PulseTimerTick -= OnPulseTimerTick;
            m_active = false;
        }

        /// <summary>
        /// The graphs show only messages that come after this call.
        /// </summary>
        public void Clear()
        {
            m_cutoff = DateTimeEx.Now;
        }

        /// <summary>
        /// The graphs show again every message the feeds hold.
        /// </summary>
        public void Reload()
        {
            m_cutoff = DateTimeEx.MinValue;
        }

        private void OnPulseTimerTick(object sender, NetworkPulseEventArgs e)
        {
            // A paused tick adds nothing to e.Items for any feed.
            if (IsPaused)
                return;
            foreach (IMessageFeed<LogRecord> feed in Feeds)
            {
                // An item with no generated container, or no PulseGraph inside it, is skipped for
                // this tick.
                var container = ItemContainerGenerator.ContainerFromItem(feed) as DependencyObject;
                var graph = GALVETIX.Watch.UI.WPF.Framework.UI.FindChild<PulseGraph>(container, (string)null);
                if (graph == null)
                    continue;

                // Now is the pulse time in UTC ticks, so all graphs of one tick share the same
                // window end.
                var window = new TimeWindow2(WindowLength) { Now = e.Now.UtcDateTime.Ticks };
                // The filter is captured into a local so every predicate of this tick uses the
                // same filter; null lets every record pass.
                var filter = m_filterForFeedMessages;
                // An inactive feed is rendered from an empty list. The RSSI bounds, the cutoff, a
                // predicate true for non-voice records and a per-protocol brush complete the
                // input.
                var uiInfo = new UiInfoForCalc<LogRecord>(
                    feed.State.IsActive ? feed.Items : new System.Collections.Generic.List<LogRecord>(),
                    graph.RenderSize,
                    LogRecord.MinimumRSSI,
                    LogRecord.MaximumRSSI,
                    window,
                    m_cutoff,
                    p => filter == null || filter(p),
                    p => p.Protocol != NotifyClass.Voice,
                    p => (Brush)ProtocolToColorConverter.Instance.Convert(p.Protocol, null, null, null));
                // Nothing is drawn here; one render entry per found graph is added to the pulse
                // event's Items.
                e.Items.Add(new RenderData(new GraphInfo(graph, feed, graph.RenderSize, WindowLength), uiInfo, true));
            }
        }
    }
}
