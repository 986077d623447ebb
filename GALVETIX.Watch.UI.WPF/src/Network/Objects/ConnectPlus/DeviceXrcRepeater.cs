/*
 * Presents an XrcRepeater record as a monitoring-network node. Site, peer, subtype, level and
 * protocol come straight from the record, while system type and owner name come from the
 * SystemGeneric it was created with. It also keeps the ServerWatch data it was created with and
 * two region collections for IRegionsHolder.
 */
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus
{
    public class DeviceXrcRepeater : MonitoringObject, IRegionsHolder
    {
        private readonly XrcRepeater m_data;

        public GALVETIX.Watch.Objects.Rest.Data.ServerWatch ServerData { get; }

        public SystemGeneric SystemData { get; }

        public int SiteId
        {
            get { return m_data.SiteId; }
        }

        public int PeerId
        {
            get { return m_data.PeerId; }
        }

        /// <summary>
        /// SystemType and Owner read through SystemData on each access. They reflect later changes
        /// to that object and require a non-null system.
        /// </summary>
        public WatchSystemType SystemType
        {
            get { return SystemData.Info.Type; }
        }

        public PeerType Type
        {
            get { return m_data.Subtype;  }
        }

        public MonitoringLevel Level => m_data.Level;

        public string Owner
        {
            get { return SystemData.State.Name; }
        }

        public int Protocol
        {
            get { return m_data.Protocol; }
        }

        /// <summary>
        /// Both region collections start empty. As ObservableCollections, they notify bound views
        /// when regions are added or removed.
        /// </summary>
        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();

        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();

        /// <summary>
        /// data.State goes to the base as the object's state, and the record is kept to back the
        /// pass-through properties.
        /// </summary>
        public DeviceXrcRepeater(XrcRepeater data, SystemGeneric system, GALVETIX.Watch.Objects.Rest.Data.ServerWatch server, MonitoringNetwork network) : base(data, data.State, network)
        {
            m_data = data;
            SystemData = system;
            ServerData = server;
        }

        public override void Accept(System.Func<IMonObjectVisitor> factory)
        {
            // Double dispatch selects the Visit overload for DeviceXrcRepeater on the visitor the
            // factory returns.
            factory().Visit(this);
        }
    }
}
