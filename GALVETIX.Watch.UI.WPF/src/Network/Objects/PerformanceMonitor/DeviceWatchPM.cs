/*
 * Wraps WatchPM data as a monitoring-map object: the constructor hands the data and its state to
 * the base class and keeps a typed copy of the reference, Accept passes the object to the
 * factory's visitor, and disconnecting also flags the health client as disconnected.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor
{
    public class DeviceWatchPM : MonitoringObject
    {
        private readonly WatchPM m_data;

        public DeviceWatchPM(WatchPM data, MonitoringNetwork network) : base(data, data.State, network)
        {
            m_data = data;
        }

        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        public override void OnDisconnect()
        {
            base.OnDisconnect();

            // The health part can be null, so the status is changed only when one is present.
            if (m_data.Health != null)
                m_data.Health.HealthClientConnectionStatus = ConnectionStatus.Disconnected;
        }
    }
}
