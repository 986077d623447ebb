/*
 * Sends an RDAC write through the client API and checks that the repeater's control info changes
 * in the device tree. The test logs in as supervisor and reads the system id from the first root
 * of the device tree. It sends a write for that id, then reloads the tree and reads the first
 * child of that root. A failed cast of the root or child to the expected type ends the test with
 * an exception.
 */
using System;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.RDAC;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    public class RdacTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// As DeviceRepeater's write sends it (system id, site, peer): repeater 101 goes to channel 2,
        /// low power and disabled, and the device tree the console reloads shows it so.
        /// </summary>
        [Fact]
        public void Write_ChangesTheRepeatersControlInfo()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "supervisor", "supervisor", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
            // The root's data must be a SystemGeneric, because its Info.Id is used as the first
            // argument of the write.
            var system = (SystemGeneric)JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Data;

            var response = m_client.ExecuteSyncCommand<RequestRdacCommand, ResponseRdacCommand>(new RequestRdacCommand
            {
                Args = new RdacCommandEventArgs(system.Info.Id, 1, 101, 2, TransmitPowerLevelValues.PWR_LVL_LOW, RepeaterOperationStates.Disabled, RdacCommandType.Write),
            });

            Assert.True(response.Success, response.ErrorText);
            // The tree is loaded again after the write, because only the reloaded nodes show the
            // new control info.
            var control = ((MototrboRepeater)JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items[0].Data).ControlInfo;
            // A tuple compares all three fields at once, and a failure shows all three of them.
            Assert.Equal((2, TransmitPowerLevelValues.PWR_LVL_LOW, RepeaterOperationStates.Disabled), (control.ChannelNo, control.PWRLevel, control.State));
        }
    }
}
