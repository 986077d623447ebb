/*
 * Wraps a CapMax record as a monitoring object: the base receives the record, its State and the
 * network, and the record and its ServerWatch are also kept in fields.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;
    using ServerWatch = GALVETIX.Watch.Objects.Rest.Data.ServerWatch;

    public class DeviceCapMax : MonitoringObject
    {
        private ServerWatch m_srv;
        private CapMax m_max;

        public DeviceCapMax(CapMax data, ServerWatch server, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_max    = data;
            m_srv    = server;
        }
        /// <summary>
        /// One visitor from the factory visits the concrete type.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }
    }
}
