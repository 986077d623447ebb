/*
 * Exercises the health protocol over loopback UDP. A server and a client exchange the server's
 * config and periodically pushed health data. HealthData round-trips through its binary form. The
 * server refuses a hand-built connect request of version 2.0 and answers with its own protocol
 * version. A UDP client whose connect is answered by a Ping fails and stays disconnected. The
 * servers each bind to a port found free just before they start.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using GALVETIX.Health.Config;
using GALVETIX.Health.Model;
using GALVETIX.Health.Transport.Network.Client;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Shared.Network;
using Xunit;

namespace GALVETIX.Tests.Health
{
    public class HealthProtocolTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose a free port, which is read back and released when
        /// the probe is disposed.
        /// </summary>
        private static int FreeUdpPort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        [Fact]
        public void Client_GetsTheServerConfig_AndPushedHealthData()
        {
            var port = FreeUdpPort();
            var server = new HealthServer(new HealthServerConfig { Port = port, Name = "health-test", AppName = "Test app" });
            // The assertions below expect the names from HealthServerConfig, not the "configured"
            // name that this delegate returns.
            server.GetConfig = () => new GALVETIX.Health.Model.Config.Config { Name = "configured" };
            var client = new HealthClient(new HealthClientConfig
            {
                Address = "127.0.0.1",
                Port = port,
                IntervalHealthData = TimeSpan.FromMilliseconds(200)
            });
            // TrySetResult keeps only the first push; the later ones, arriving every 200 ms, are
            // ignored instead of throwing.
            var pushed = new TaskCompletionSource<HealthData>();
            client.HealthDataEvent += (s, data) => pushed.TrySetResult(data);
            server.Start();
            try
            {
                client.Start(true);

                var config = client.GetServerConfig();
                Assert.Equal("health-test", config.Name);
                Assert.Equal("Test app", config.AppName);

                // 15 s leaves room for many 200 ms intervals before the first push is given up on.
                Assert.True(pushed.Task.Wait(TimeSpan.FromSeconds(15)), "no health data pushed");
                var health = pushed.Task.Result;
                Assert.True(health.IsValid, health.ErrorMessage);
                // The pushed data names the endpoint the client connected to, the server's source
                // name, and at least one process.
                Assert.Equal("127.0.0.1", health.Host);
                Assert.Equal(port, health.Port);
                Assert.Equal("health-test", health.SourceName);
                Assert.NotEmpty(health.Processes);
            }
            finally
            {
                client.Stop();
                server.Stop();
            }
        }

        [Fact]
        public void HealthData_SavedAndLoaded_KeepsItsValues()
        {
            var saved = new HealthData { IsValid = true, SourceName = "health-test", Host = "127.0.0.1", Port = 4020, Cpu = 12.5 };
            saved.DisksFreePercent.Add(Tuple.Create("C:", 40.0));
            var stream = new MemoryStream();
            // The stream is rewound after writing so that the reading constructor starts at the
            // first byte Serialize wrote.
            saved.Serialize(new BinaryWriter(stream));
            stream.Position = 0;

            var loaded = new HealthData(new BinaryReader(stream));
            Assert.True(loaded.IsValid);
            Assert.Equal("health-test", loaded.SourceName);
            Assert.Equal("127.0.0.1", loaded.Host);
            Assert.Equal(4020, loaded.Port);
            Assert.Equal(12.5, loaded.Cpu);
            // Assert.Single both checks that exactly one disk entry came back and returns it for
            // comparison.
            Assert.Equal(Tuple.Create("C:", 40.0), Assert.Single(loaded.DisksFreePercent));
        }

        [Fact]
        public void ConnectRequest_OfAnUnsupportedVersion_IsRefused()
        {
            var port = FreeUdpPort();
            var server = new HealthServer(new HealthServerConfig { Port = port });
            server.Start();
            try
            {
                using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    // The packet is built by hand: the UDP header for ConnectRequest, followed by
                    // the rendered request body in the same buffer.
                    var request = new ConnectRequest(new Version(2, 0), new Version(2, 0)).Render();
                    var header = NetworkCommand.GetPacketHeaderUdp(0, 0, CommandEnum.ConnectRequest);
                    var packet = new byte[header.Length + request.Length];
                    Buffer.BlockCopy(header, 0, packet, 0, header.Length);
                    Buffer.BlockCopy(request, 0, packet, header.Length, request.Length);
                    udp.Send(packet, packet.Length, new IPEndPoint(IPAddress.Loopback, port));

                    // Waiting with a timeout makes the test fail instead of hanging when the
                    // server never answers.
                    var receive = udp.ReceiveAsync();
                    Assert.True(receive.Wait(TimeSpan.FromSeconds(10)), "no answer");
                    var answer = new NetworkCommand(receive.Result.Buffer, 0);
                    Assert.Equal(CommandEnum.ConnectResponse, answer.Command);
                    var response = new ConnectResponse(answer.Data);
                    Assert.False(response.Success);
                    // A refusal carries the version the server speaks, so the caller can see what
                    // would be accepted.
                    Assert.Equal(GALVETIX.Health.Settings.ProtocolVersion, response.Version);
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public async Task ClientConnect_AnsweredByAnotherPacket_FailsAndStaysDisconnected()
        {
            // A plain UdpClient plays the server, so the test controls exactly which packet
            // answers the connect.
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var client = new UdpNetworkClient(new NetworkCrypter());
                var connect = client.ConnectAsync(new NetworkConnectionParam("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port));
                // The first datagram is the client's connect attempt; its RemoteEndPoint tells
                // where to reply.
                var request = await server.ReceiveAsync();
                var ping = NetworkCommand.GetPacketHeaderUdp(0, 0, CommandEnum.Ping);
                // Replying with a header-only Ping instead of a ConnectResponse must fault the
                // connect task and leave the status at Disconnected.
                await server.SendAsync(ping, ping.Length, request.RemoteEndPoint);

                await Assert.ThrowsAnyAsync<Exception>(() => connect);
                Assert.Equal(GALVETIX.Health.Transport.Network.Client.ClientStatus.Disconnected, client.Status);
            }
        }
    }
}
