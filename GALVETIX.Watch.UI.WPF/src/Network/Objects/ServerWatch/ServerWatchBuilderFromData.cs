/*
 * Builds a DeviceServerWatch in a fixed order: Init, then With for data, network, comm factory and
 * logger, then Build. Each step returns a new builder carrying the fields set so far, and the
 * returned interface allows only the next call.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch
{
    public class ServerWatchBuilderFromData : IMonitoringObjectBuilder, Parts.ICommHolder, Parts.IDataObjHolder, Parts.IMnHolder, Parts.ILoggerHolder
    {
        private IServerWatchFactory m_factory;
        private Network.MonitoringNetwork m_mn;
        private Watch.Objects.Rest.Data.ServerWatch m_data;
        private GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService m_logger;

        private ServerWatchBuilderFromData()
        {
        }

        public static Parts.IDataObjHolder Init => new ServerWatchBuilderFromData();
        public Parts.IMnHolder With(Watch.Objects.Rest.Data.ServerWatch data)
        {
            return new ServerWatchBuilderFromData() { m_data = data };
        }

        public Parts.ICommHolder With(Network.MonitoringNetwork mn)
        {
            return new ServerWatchBuilderFromData() { m_data = m_data, m_mn = mn };
        }

        public Parts.ILoggerHolder With(IServerWatchFactory commFactory)
        {
            return new ServerWatchBuilderFromData() { m_data = m_data, m_mn = m_mn, m_factory = commFactory };
        }

        public IMonitoringObjectBuilder With(GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService logger)
        {
            return new ServerWatchBuilderFromData() { m_data = m_data, m_mn = m_mn, m_factory = m_factory, m_logger = logger };
        }

        public IMonitoringObject Build()
        {
            // Creates the comm by server name and copies position and color into its state.
            // Replacing the data's State makes the data and the comm share one StateInfo; the
            // network's Device is passed as the device.
            IServerWatchComm serverAPI = m_factory.Create(m_data.State.Name);
            serverAPI.State.Latitude = m_data.State.Latitude;
            serverAPI.State.Longitude = m_data.State.Longitude;
            serverAPI.State.Color = m_data.State.Color;

            m_data.State = serverAPI.State;

            return new DeviceServerWatch(serverAPI, m_mn, m_data, m_mn.Device, m_logger);
        }
    }
}
