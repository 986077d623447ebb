/*
 * Wraps CapMax element data as a node of the monitoring network, keeping both the element and the
 * CapMax record it was created with. The element's State is passed to the MonitoringObject base.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    /// <summary>
    /// Подключение CapMax
    /// </summary>
    public class DeviceCapMaxElement : MonitoringObject
    {
        public GALVETIX.Watch.Objects.Rest.Data.CapMax CapMax { get; }

        public CapMaxElement Element { get; }

        public DeviceCapMaxElement(CapMaxElement data, GALVETIX.Watch.Objects.Rest.Data.CapMax capMax, MonitoringNetwork network) 
            : base(data, data.State, network)
        {
            Element = data;
            CapMax = capMax;
        }

        /// <summary>
        /// Double dispatch: the Visit overload for DeviceCapMaxElement is chosen, on a visitor
        /// obtained from the factory for this call.
        /// </summary>
        public override void Accept(System.Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }
    }
}
