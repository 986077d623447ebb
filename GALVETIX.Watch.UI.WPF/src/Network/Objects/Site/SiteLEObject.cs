/*
 * Wraps a SiteLE data record as a monitoring tree node that also holds regions. The base
 * constructor receives the site's own State, so name, icon and view states come from it. Id and
 * Hostname read straight from the stored record, with Hostname taken from the state's Address
 * field. Accept builds one visitor from the factory on each call and passes this object to it.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Collections.ObjectModel;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Site
{
    public class SiteLEObject : MonitoringObject, IRegionsHolder
    {
        private readonly SiteLE m_data;

        /// <summary>
        /// Inbound and outbound regions live in separate collections; both start empty, and nothing
        /// in this class fills them.
        /// </summary>
        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();

        public SiteLEObject(SiteLE site, MonitoringNetwork network)
            : base(site, site.State, network)
        {
            m_data = site;
        }

        public int Id
        {
            get
            {
                return m_data.Id;
            }
        }
        public string Hostname
        {
            get { return m_data.State.Address; }
        }
        
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        public override string ToString()
        {
            return $"{nameof(SiteLEObject)} {Id} {State.Name} {Hostname} {State.ClientStatus}";
        }
    }
}
