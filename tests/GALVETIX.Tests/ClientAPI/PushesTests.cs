/*
 * Runs two clients against one WatchServerProcess, each logged in with its own login, to check
 * that a change made through one client is pushed to the other. The second client attaches its
 * handler and connects before the first client makes the edit. Dispose disconnects both clients,
 * ignoring their errors, before disposing the server. A second test checks that a peers request
 * for an unknown system returns an error response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    /// <summary>
    /// What one console changes on the WatchServer stand-in reaches the others.
    /// </summary>
    public class PushesTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);
        readonly Client m_other = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            try { m_other.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// The login is also used as the password.
        /// </summary>
        void connect(Client client, string login)
        {
            client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), login, login, new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
        }

        /// <summary>
        /// A tag edit on the settings page reaches another console's tag filters as the stored tags.
        /// </summary>
        [Fact]
        public void TagEdit_ReachesAnotherConsole()
        {
            var pushed = new TaskCompletionSource<List<RadioTag>>();
            // The handler is attached before connecting, so the push cannot arrive before anyone
            // is listening.
            m_other.RadioTagsChanged += (s, e) => pushed.TrySetResult(e.Tags);
            // The receiving console connects first, so it is already online when the edit is sent.
            connect(m_other, "operator");
            connect(m_client, "supervisor");

            m_client.UpdateRadioTags(new List<RadioTag> { new RadioTag(0, "Ambulances") }, new List<int> { 1 });

            Assert.True(pushed.Task.Wait(TimeSpan.FromSeconds(10)));
            // The pushed list must hold exactly the one tag sent, named "Ambulances".
            Assert.Equal(new[] { "Ambulances" }, pushed.Task.Result.Select(t => t.Name));
        }

        [Fact]
        public void PeersOfASystemNotInTheTree_AreAnError()
        {
            connect(m_client, "operator");

            // A freshly generated Guid cannot match any system in the tree, so Success must be
            // false.
            var response = m_client.ExecuteSyncCommand<LoadPeersSysGenericRequest, LoadPeersSysGenericResponse>(
                new LoadPeersSysGenericRequest { Cfg = new ConfigSystemGeneric { Guid = Guid.NewGuid() } });

            Assert.False(response.Success);
        }
    }
}
