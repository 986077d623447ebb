using System;
using System.Collections.Generic;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    public class SetLocationTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// As MonitoringObject.SetLocation sends it (a SetLocation data request with the latitude
        /// and longitude): repeater 102 keeps the place set on the map, which the device tree that
        /// the console loads next shows.
        /// </summary>
        [Fact]
        public void SetLocation_IsKeptInTheDeviceTree()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            var repeater = JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[1].Data;
            double? latitude = 59.9451, longitude = 30.3262;

            var answer = m_client.LoadData2(new List<KeySubscription2> { new KeySubscription2(repeater.Wid, TopicType.SetLocation, latitude, longitude) });

            Assert.Null(answer[0].Error);
            var state = ((IDataWithState)JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[1].Data).State;
            Assert.Equal((latitude, longitude), (state.Latitude, state.Longitude));
        }

        /// <summary>
        /// As Commands.SetColor sends it (a SetColor data request with the colour's text): the
        /// device tree that the console loads next carries the colour.
        /// </summary>
        [Fact]
        public void SetColor_IsKeptInTheDeviceTree()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            var repeater = JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[1].Data;

            m_client.LoadData2(new List<KeySubscription2> { new KeySubscription2(repeater.Wid, TopicType.SetColor, "#FF112233") });

            Assert.Equal("#FF112233", ((IDataWithState)JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[1].Data).State.Color);
        }
    }
}
