/*
 * Wraps a CapMaxRfSite element and its CapMax system as a monitoring object that also holds
 * inbound and outbound region collections, which start empty and are not filled here.
 */
using System;
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;

    public class DeviceCapMaxRfSite : MonitoringObject, IRegionsHolder
    {
        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();


        public CapMax CapMax { get; }
        public CapMaxRfSite Element { get; }
        public DeviceCapMaxRfSite(CapMaxRfSite data, CapMax capMax, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            Element = data;
            CapMax = capMax;

        }
        /// <summary>
        /// Two visitors are created: the first sees this object through IRegionsHolder, an overload
        /// chosen by the cast at compile time, and the second sees the concrete type.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this as IRegionsHolder);
            factory().Visit(this);
        }
    }
}
