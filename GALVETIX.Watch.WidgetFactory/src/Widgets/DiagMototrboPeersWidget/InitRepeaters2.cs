/*
 * Sorts visited objects into three lists by device type, adding each one after its base visit.
 * Nothing here clears the lists, so they keep growing across visits and a fresh visitor is needed
 * for each collection.
 */
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget
{
    /// <summary>
    /// Collects the swift agents, repeaters and peers of the visited objects, in visit order.
    /// </summary>
    internal class InitRepeaters2 : MonObjectVisitor
    {
        public readonly List<DeviceRoIPGatewaySwiftAgent> SwiftAgents = new List<DeviceRoIPGatewaySwiftAgent>();
        public readonly List<DeviceRepeater> Repeaters = new List<DeviceRepeater>();
        public readonly List<DeviceMototrboPeer> Peers = new List<DeviceMototrboPeer>();

        public override void Visit(DeviceRoIPGatewaySwiftAgent obj)
        {
            // The object is listed only after the base visit returns, so an exception there leaves
            // it out.
            base.Visit(obj);
            SwiftAgents.Add(obj);
        }

        public override void Visit(DeviceRepeater obj)
        {
            base.Visit(obj);
            Repeaters.Add(obj);
        }

        public override void Visit(DeviceMototrboPeer obj)
        {
            base.Visit(obj);
            Peers.Add(obj);
        }
    }
}
