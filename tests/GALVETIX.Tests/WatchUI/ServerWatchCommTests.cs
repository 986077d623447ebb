using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Logger;
using GALVETIX.Shared.Network;
using GALVETIX.Tests.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using ConnectionStatus = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    /// <summary>
    /// The console's own sign-in path (the comm that DeviceServerWatch.Connect uses) against the
    /// WatchServer stand-in, as far as it goes without WPF.
    /// </summary>
    public class ServerWatchCommTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly IServerWatchComm m_comm;

        public ServerWatchCommTests()
        {
            // The comm's client logs to the console's log file; keep the tests off the profile folder.
            GALVETIX.Watch.UI.WPF.Settings.Logger = new LoggerEmpty();
            m_comm = new ServerWatchCommFactory().Create("Stand-in server");
        }

        public void Dispose()
        {
            m_comm.Disconnect().Wait();
            m_server.Dispose();
        }

        [Fact]
        public async Task Connect_AsOperator_LoadsTheServersDeviceTree()
        {
            await m_comm.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "operator", "operator", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            Assert.Equal(ConnectionStatus.Connected, m_comm.State.ClientStatus);

            // DeviceServerWatch.UpdateHierarchy takes the top node as the server itself and merges
            // its children under the server: here the data file's IP site and its two repeaters
            // (then its Capacity Max system).
            var tree = await m_comm.LoadHierarchy(CancellationToken.None);
            Assert.IsType<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(tree.Data);
            Assert.Equal(WatchKey.ServerWatch, tree.Data.Wid);
            var system = tree.Items[0];
            Assert.Equal("IP Site North", ((IDataWithState)system.Data).State.Name);
            Assert.Equal(new[] { ConnectionStatus.Connected, ConnectionStatus.Disconnected }, system.Items.Select(n => ((IDataWithState)n.Data).State.ClientStatus).ToArray());
        }
    }
}
