/*
 * A monitoring-map device that holds inbound and outbound region collections and, when accepted,
 * hands itself to a visitor built by the supplied factory.
 */
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus
{
    public class DeviceRepeaterXrt : MonitoringObject, IRegionsHolder
    {
        public ObservableCollection<IRegion> InboundRegions { get; }
        public ObservableCollection<IRegion> OutboundRegions { get; }

        /// <summary>
        /// The visitor receives this object through its IRegionsHolder overload.
        /// </summary>
        public override void Accept(System.Func<Visitors.IMonObjectVisitor> factory)
        {
            // The factory runs once per call, so each Accept gets whatever visitor it returns at
            // that moment.
            factory().Visit(this);
        }
    }
}
