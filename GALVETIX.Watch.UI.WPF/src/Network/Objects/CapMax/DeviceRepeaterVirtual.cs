/*
 * Represents a virtual repeater peer as a monitoring object that re-broadcasts its state and feeds
 * two pulse graphs while its tooltip is open. Each PropertyChanged on the peer's State, and each
 * OnLoadSend, raises the routed StateChangedEvent. When the tooltip opens, graphs named saS1 and
 * saS2 are looked up. If both exist, the object joins the network's pulse timer and picks two
 * message feeds from its child nodes, adding one render item per graph on each tick. Closing the
 * tooltip leaves the timer and clears graphs and feeds.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.Tooltips;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;
    using ServerWatch = GALVETIX.Watch.Objects.Rest.Data.ServerWatch;

    /// <summary>
    /// Виртуальный пир
    /// </summary>
    public class DeviceRepeaterVirtual : MonitoringObject, IRegionsHolder
    {
        /// <summary>
        /// SiteId and PeerId read through this field on each access instead of caching copies.
        /// </summary>
        protected internal readonly RepeaterVirtual m_peer;

        public ServerWatch ServerData { get; }
        public CapMax SystemData { get; }
        public Int32 SiteId { get { return m_peer.SiteId; } }        
        public Int32 PeerId { get { return m_peer.PeerId; } }

        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();

        /// <summary>
        /// SystemType and Type always return Unknown, which is what ToString prints for them.
        /// </summary>
        public WatchSystemType SystemType { get { return WatchSystemType.Unknown; } }
        public PeerType Type { get { return PeerType.Unknown; } }

        public DeviceRepeaterVirtual(RepeaterVirtual data, ServerWatch server, CapMax capMax, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_peer = data;
            SystemData = capMax;
            ServerData = server;
            m_peer.State.PropertyChanged += state_PropertyChanged;
        }

        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            // The cast picks the IRegionsHolder overload; a second visitor from the factory then
            // sees the concrete type.
            factory().Visit(this as IRegionsHolder);
            factory().Visit(this);
        }

        protected override void OnLoad(Object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

        }

        protected override void OnLoadSend(Object sender, EventArgs e)
        {
            base.OnLoadSend(sender, e);

            RaiseStateChanged();
        }

        public override void Dispose()
        {
            base.Dispose();


        }

        private void state_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseStateChanged();
        }
        public static readonly RoutedMessage StateChangedEvent = new RoutedMessage("RepeaterVirtualStateChanged",
            RouteStrategy.AllChildren, typeof(RoutedMessageHandler), typeof (DeviceRepeaterVirtual));

        #region Tooltip

        private PulseGraph m_graph1;
        private PulseGraph m_graph2;
        private IMessageFeed<LogRecord> m_feed1;
        private IMessageFeed<LogRecord> m_feed2;

        protected override void OnTooltipOpened(object x)
        {
            base.OnTooltipOpened(x);

            // Cleared first so graphs or feeds from an earlier opening are not reused when this
            // opening finds fewer blocks.
            m_graph1 = null;
            m_graph2 = null;
            m_feed1 = null;
            m_feed2 = null;
            var block1 = FindPulseGraphBlockByName(x, "saS1");
            if (block1 != null) m_graph1 = block1.Graph;
            var block2 = FindPulseGraphBlockByName(x, "saS2");
            if (block2 != null) m_graph2 = block2.Graph;
            
            //Подключаем обновление тултипа
            if (m_graph1 != null && m_graph2 != null)
            {
                // Removing before adding keeps a single handler even if the tooltip opens again
                // without closing.
                this.Network.PulseTimerTick -= Network_PulseTimerTick;
                this.Network.PulseTimerTick += Network_PulseTimerTick;

                //Ищем фиды
                var visitor = new MessageFeedVisitor();
                visitor.Run(GetNode().Children.Select(n => n.Data).ToList());
                // At least two channel keys are needed and only the first two are used; with
                // fewer, the feeds stay null and the tick handler adds nothing.
                if (visitor.ChannelKeys.Count > 1)
                {
                    m_feed1 = Network.GetMessageFeed(visitor.ChannelKeys[0]);
                    m_feed2 = Network.GetMessageFeed(visitor.ChannelKeys[1]);
                }
            }
        }

        protected override void OnTooltipClosed()
        {
            base.OnTooltipClosed();

            // Undoes the subscription made on opening; removing a handler that was never added has
            // no effect.
            this.Network.PulseTimerTick -= Network_PulseTimerTick;
            m_graph1 = null;
            m_graph2 = null;
            m_feed1 = null;
            m_feed2 = null;
        }

        private void Network_PulseTimerTick(object sender, NetworkPulseEventArgs e)
        {
            // Returns without output unless both graphs and both feeds were set during opening.
            if (m_graph1 == null || m_feed1 == null) return;
            if (m_graph2 == null || m_feed2 == null) return;

            //Подготавливаем данные для рендеринга
            e.Items.Add(PrepareRenderItem(m_graph1, m_feed1, e.Now));
            // Both items are prepared with the same e.Now timestamp.
            e.Items.Add(PrepareRenderItem(m_graph2, m_feed2, e.Now));
        }
        #endregion




        /// <summary>
        /// Вызывается для рассылки сообщения об изменении состояния
        /// </summary>
        private void RaiseStateChanged()
        {
            this.RaiseEvent(new RoutedMessageArgs(StateChangedEvent));
        }

        #region Overrides of Object

        public override string ToString()
        {
            // Example: SiteId 3 and PeerId 7 give "DeviceRepeaterVirtual: Unknown.Unknown 3.7".
            return "DeviceRepeaterVirtual" + String.Format(": {0}.{1} {2}.{3}", SystemType, Type, SiteId, PeerId);
        }
        #endregion

    }
}
