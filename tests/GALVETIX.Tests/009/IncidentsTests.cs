using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    public class IncidentsTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// The incident desktop's round: its list under the default status filter, closing the
        /// owned incident, reloading it, and archiving it.
        /// </summary>
        [Fact]
        public void OwnIncident_IsListed_Closed_AndArchived()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            var filter = new StatusesParams(false);
            var incident = Assert.Single(m_client.LoadIncidents().Where(x => filter.Passed("supervisor", x)));
            Assert.False(filter.Passed("operator", incident));

            incident.Status = IncidentStatus.Closed;
            Assert.True(m_client.ExecuteSyncCommand<IncidentEditRequest, IncidentEditResponse>(new IncidentEditRequest(incident, "fixed", "supervisor")).Success);
            var reloaded = m_client.ExecuteSyncCommand<IncidentIMRequest, IncidentIMResponse>(new IncidentIMRequest { Guid = incident.Guid }).Record;
            Assert.Equal(IncidentStatus.Closed, reloaded.Status);

            Assert.True(m_client.ExecuteSyncCommand<IncidentArchiveRequest, IncidentArchiveResponse>(new IncidentArchiveRequest { Guids = new List<Guid> { incident.Guid } }).Success);
            Assert.Empty(m_client.LoadIncidents());
        }
    }
}
