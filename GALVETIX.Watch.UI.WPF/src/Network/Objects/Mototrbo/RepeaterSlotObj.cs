/*
 * Represents one repeater slot in the monitoring tree, keeping its system, site and peer
 * identifiers beside the slot data and folding only the Mototrbo part of incoming state into its
 * StateInfo. When loaded it bubbles a CreatedEvent carrying itself. While its tooltip is open and
 * holds a pulse graph block, it subscribes to the network's pulse timer and adds one render item
 * per tick from the graph and the message feed of its first channel key. Closing the tooltip or
 * disposing clears the graph and feed, so ticks add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.Tooltips;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo {
    public class RepeaterSlotObj : MonitoringObject {
        /// <summary>
        /// A bubbling routed message that carries this slot as payload, so ancestors can react to a
        /// newly loaded slot.
        /// </summary>
        public readonly static RoutedMessage CreatedEvent = new RoutedMessage(
            "CreatedEvent",
            RouteStrategy.Bubble,
            typeof(RoutedMessageHandler),
            typeof(RepeaterSlotObj));

        /// <summary>
        /// The graph and feed are both set only while a tooltip with a pulse graph block is open,
        /// and the tick handler needs both.
        /// </summary>
        private PulseGraph m_graph;
        private IMessageFeed<LogRecord> m_feed;

        public RepeaterSlot SlotData { get; }
        public Guid SystemId { get; }
        public String SystemName { get; }
        public String PeerName { get; }
        public Int32 SiteId { get; }
        public Int32 PeerId { get; }
        /// <summary>
        /// Derived from SlotData, so it follows the data passed to the constructor.
        /// </summary>
        public Int32 SlotId { get { return SlotData.Id; } }
        public Boolean ShowControlChannel { get; }


        public RepeaterSlotObj(RepeaterSlot data, Guid sysId, Boolean showControlChannel, String sysName, String peerName, Int32 site,Int32 peer, System.Collections.Generic.IEnumerable<string> parentsNames, MonitoringNetwork network) : base(data, new StateInfo(data.Name), network) {
            SlotData = data;
            SystemId = sysId;
            SystemName = sysName;
            PeerName = peerName;
            ShowControlChannel = showControlChannel;
            SiteId = site;
            PeerId = peer;
            // A null slot name becomes an empty string, so the sorting name below always starts
            // from a string.
            State.Name = SlotData.Name ?? "";
            State.UpdateOnlyMototrbo(data.State);

            // Обновим NameForSorting
            NameForSorting = GetSortingName(State.Name, parentsNames);
        }

        protected override void OnLoadSend(object sender, System.EventArgs e) {
            base.OnLoadSend(sender, e);
            RaiseEvent(new RoutedMessageArgs(CreatedEvent, this));
        }

        public override void OnDataChanging(IData newData) {
            base.OnDataChanging(newData);
            // Only data that implements IDataWithState updates the state; any other data leaves it
            // unchanged.
            if(newData is IDataWithState n) {
                State.UpdateOnlyMototrbo(n.State);
            }
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <filterpriority>3</filterpriority>
        public override void Dispose() {
            // With both fields nulled, any later tick returns without adding an item.
            m_graph = null;
            m_feed = null;
            base.Dispose();
        }

        public override void Accept(Func<IMonObjectVisitor> factory) => factory().Visit(this);

        protected override void OnTooltipOpened(Object x) {
            base.OnTooltipOpened(x);
            var block = FindPulseGraphBlock(x);
            if(block != null) {
                m_graph = block.Graph;
                // Removing before adding keeps a single subscription when the tooltip is reopened.
                Network.PulseTimerTick -= Network_PulseTimerTick;
                Network.PulseTimerTick += Network_PulseTimerTick;
                var visitor = new MessageFeedVisitor();

                // The visitor runs over this slot alone, and the first channel key picks the feed;
                // with no keys, m_feed is left as it was.
                visitor.Run(new[] { this });
                if(visitor.ChannelKeys.Any()) {
                    m_feed = Network.GetMessageFeed(visitor.ChannelKeys[0]);
                }
            }
        }

        protected override void OnTooltipClosed() {
            base.OnTooltipClosed();
            // Detaching and clearing both fields stops rendering for the closed tooltip.
            Network.PulseTimerTick -= Network_PulseTimerTick;
            m_graph = null;
            m_feed = null;
        }

        private void Network_PulseTimerTick(System.Object sender,NetworkPulseEventArgs e) {
            if( m_graph is null || m_feed is null ) return;
            // Adds one render item per tick, stamped with the tick's time, to the list shared
            // through the event args.
            e.Items.Add(PrepareRenderItem(m_graph, m_feed, e.Now));
        }
    }
}
