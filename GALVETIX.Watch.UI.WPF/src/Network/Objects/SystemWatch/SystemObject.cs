/*
 * Wraps a SystemGeneric record as a monitoring tree node and keeps the server record it belongs to
 * for derived classes. Info and Type read through the stored record on every access, while
 * Hostname and Port are plain settable values, with Hostname starting as the NA resource text.
 * ToString joins these with the state's name and connection status.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Properties;
using System;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch
{
    public class SystemObject : MonitoringObject
    {
        private readonly SystemGeneric m_data;
        public SystemInfo Info { get { return m_data.Info; } }

        public WatchSystemType Type { get { return m_data.Info.Type; } }

        protected Watch.Objects.Rest.Data.ServerWatch ServerData { get; }

        public string Hostname { get; set; } = Resources.NA;

        public int Port { get; set; }

        public SystemObject(SystemGeneric data, Watch.Objects.Rest.Data.ServerWatch server, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_data = data;
            ServerData = server;
        }

        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }
        
        public override string ToString()
        {
            return "System '" + State.Name + "' " + Info.Type + " " + Hostname + ":" + Port + " " + State.ClientStatus;
        }
    }
}
