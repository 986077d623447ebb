using System;
using System.Threading.Tasks;
using GALVETIX.Logger;
using GALVETIX.Shared.Network;
using GALVETIX.Tests.ClientAPI;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using ConnectionStatus = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    /// <summary>
    /// A lost server is tried again by DeviceServerWatch.TestAlive from both states the comm leaves:
    /// Unavailable after a lost link, Disconnected after a failed reconnect. DeviceServerWatch itself
    /// does not load under Mono (its base MonitoringObject holds a PresentationCore Color, and its
    /// state handler posts through Framework.UI to Application), so its reconnect steps run on its comm.
    /// </summary>
    public class ServerReconnectTests
    {
        [Fact]
        public async Task Comm_AfterAFailedReconnect_ConnectsWhenTheServerIsBack()
        {
            GALVETIX.Watch.UI.WPF.Settings.Logger = new LoggerEmpty();
            var comm = new ServerWatchCommFactory().Create("Stand-in server");
            var server = new WatchServerProcess();
            var cp = new NetworkConnectionParam("127.0.0.1", server.Port);
            // DeviceServerWatch.Connect's steps on the comm: DisconnectInternal, then Connect.
            Func<Task> reconnect = async () =>
            {
                await comm.Disconnect();
                await comm.Connect(cp, "operator", "operator", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            };
            await reconnect();

            server.Dispose();
            for (int i = 0; i < 100 && comm.State.ClientStatus != ConnectionStatus.Unavailable; i++)
                await Task.Delay(100);
            Assert.Equal(ConnectionStatus.Unavailable, comm.State.ClientStatus);

            await Assert.ThrowsAnyAsync<Exception>(reconnect);
            Assert.Equal(ConnectionStatus.Disconnected, comm.State.ClientStatus);

            server = new WatchServerProcess(cp.Port);
            try
            {
                await reconnect();
                Assert.Equal(ConnectionStatus.Connected, comm.State.ClientStatus);
            }
            finally
            {
                await comm.Disconnect();
                server.Dispose();
            }
        }
    }
}
