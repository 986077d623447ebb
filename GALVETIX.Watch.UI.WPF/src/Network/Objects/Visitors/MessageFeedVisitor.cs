/*
 * Gathers message-feed channel keys for the objects it visits: repeater slots and Swift agents
 * that pass the licence check and the optional filter are added to Parts, each with a matching
 * ChannelKey at the same index. Each Run clears both lists and stores the filter first, so results
 * reflect only the latest run.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
    public class MessageFeedVisitor : MonObjectVisitor
    {
        private Predicate<IMonitoringObject> m_filter;

        public List<IMonitoringObject> Parts { get; } = new List<IMonitoringObject>();
        public List<ChannelKey> ChannelKeys { get; } = new List<ChannelKey>();

        public void Run(IEnumerable<IMonitoringObject> objects, Predicate<IMonitoringObject> filter = null)
        {
            ChannelKeys.Clear();
            Parts.Clear();
            m_filter = filter;

            foreach (var el in objects)
            {
                el.Accept(() => this);
            }
        }

        public void Run(MonitoringNetwork mn, Predicate<IMonitoringObject> filter)
        {
            ChannelKeys.Clear();
            Parts.Clear();
            m_filter = filter;
            // Which objects get visited here is decided by the network's Accept.
            mn.Accept(() => this);
        }

        public override void Visit(RepeaterSlotObj obj)
        {
            if (IsFilterPassed(obj))
            {
                Parts.Add(obj);
                // A slot's key is built from its system, site, peer and slot numbers, with the
                // last three cast to uint.
                ChannelKeys.Add(new ChannelKey(obj.SystemId, (uint)obj.SiteId, (uint)obj.PeerId, (uint)obj.SlotId));
            }
        }

        public override void Visit(DeviceRoIPGatewaySwiftAgent obj)
        {
	        if (IsFilterPassed(obj))
	        {
		        Parts.Add(obj);
		        // A Swift agent is keyed by its Id alone, with zeros in the other three positions.
		        ChannelKeys.Add(new ChannelKey(obj.Id, 0, 0, 0));
	        }
        }

        private bool IsFilterPassed(IMonitoringObject obj)
        {
            // NoLicense objects are excluded even when no filter is given; otherwise a null filter
            // admits everything.
            if (obj.State.ClientStatus == GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus.NoLicense)
                return false;
            return m_filter == null || m_filter(obj);
        }

        private bool IsDisposed(INode<IMonitoringObject> node)
        {
            foreach (var el in Helper.EnumNodeAndParents(node))
            {
                if (el.Data.IsDisposed)
                    return true;
            }
            return false;
        }
    }
}
