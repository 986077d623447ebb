/*
 * Wraps EnterprisePM data as a monitoring-map object: the constructor passes the data and its
 * state to the base class and keeps a typed reference, Accept sends the object to the factory's
 * visitor, and a disconnect also marks the health client as disconnected.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor
{
    public class DeviceEnterprisePM : MonitoringObject
    {
        private readonly EnterprisePM m_enterprisePm;

        public DeviceEnterprisePM(EnterprisePM data, MonitoringNetwork network) : base(data, data.State, network)
        {
            m_enterprisePm = data;
        }

        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        public override void OnDisconnect()
        {
            base.OnDisconnect();

            // Health may be absent, so the status is set only when a health part exists, after the
            // base disconnect has run.
            if (m_enterprisePm.Health != null)
                m_enterprisePm.Health.HealthClientConnectionStatus = ConnectionStatus.Disconnected;
        }
    }
}
