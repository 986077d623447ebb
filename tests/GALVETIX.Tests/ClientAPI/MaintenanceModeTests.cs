/*
 * Puts a repeater into maintenance mode through the client API and checks the end time the device
 * tree reports afterwards. The test logs in as supervisor, takes the first child of the first root
 * in the device tree, and sends a maintenance request with a relative one-hour preset and a note.
 * It then reloads the tree and reads the same node's state.
 */
using System;
using System.Linq;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    public class MaintenanceModeTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// As MaintenanceModeControl sends it: the repeater goes into maintenance for the chosen
        /// time from now, and the device tree then shows it so.
        /// </summary>
        [Fact]
        public void MaintenanceForAnHour_EndsAnHourFromNow()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            // The tree is read twice, before and after the request, because the node read here is
            // not expected to update itself.
            var repeater = JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[0].Data;

            var response = m_client.ExecuteSyncCommand<MaintenanceModeChangedRequest, MaintenanceModeChangedResponse>(new MaintenanceModeChangedRequest
            {
                Key = repeater.Wid, Value = true, TimePreset = RelativeTimePreset.AfterCurrentTime01Hour, Note = "antenna work",
            });

            // ErrorText is the message shown if the request fails.
            Assert.True(response.Success, response.ErrorText);
            var node = JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[0];
            var end = ((IDataWithState)node.Data).State.MaintenanceModeEndTime.Value;
            // A window of 58 to 61 minutes, not exactly 60, allows for the time between the
            // request and the check. For example, an end set at now plus 60 minutes and read 5 s
            // later gives about 59.9.
            Assert.InRange((end - DateTimeEx.Now).TotalMinutes, 58, 61);
        }
    }
}
