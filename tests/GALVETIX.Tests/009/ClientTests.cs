using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Rest.Helper;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    /// <summary>
    /// The client against the WatchServer stand-in, started with the data files shipped beside it
    /// (accounts operator/operator and supervisor/supervisor).
    /// </summary>
    public class ClientTests : IDisposable
    {
        readonly Process m_server;
        readonly int m_port;
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public ClientTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            m_port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ClientTests).Assembly.CodeBase).LocalPath), "WatchServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            m_server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + m_port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server writes its first line once it listens.
            Assert.StartsWith("WatchServer listening", m_server.StandardOutput.ReadLine());
            m_server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
        }

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Kill();
            m_server.WaitForExit();
        }

        void connect(string login, string password)
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_port), login, password, new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
        }

        [Fact]
        public void Connect_SignsIn_AndLoadsTheDeviceTree()
        {
            connect("operator", "operator");

            Assert.True(m_client.User.SessionId > 0);
            Assert.Equal("operator@localhost", m_client.User.Account.Email);
            Assert.Equal(-130d, m_client.MinRssi.Value);
            // The data file's tree: root, server, one system with two repeaters.
            var tree = JsonSerializer.ReadDtoTree(m_client.LoadDevices());
            Assert.Equal(5, tree.Count);
            Assert.Equal(WatchKey.ServerWatch, tree.Items[0].Data.Wid);
        }

        [Fact]
        public void Connect_WithAWrongPassword_RaisesSigninException()
        {
            var e = Assert.Throws<SigninException>(() => connect("operator", "supervisor"));
            Assert.Equal(LoginStatus.WrongLoginPassPair, e.LoginStatus);
            Assert.Equal(-1, m_client.User.SessionId);
        }

        [Fact]
        public void PushedEvent_ReachesTheHandler()
        {
            var received = new TaskCompletionSource<ServerStatusEvent>();
            m_client.ServerStatusEventReceived += (s, e) => received.TrySetResult(e);
            connect("supervisor", "supervisor");

            m_client.SendReadyForEvents();

            Assert.True(received.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("Database maintenance", received.Task.Result.Caption);
            Assert.Equal(10, received.Task.Result.MaxProgress);
        }
    }

    public class SigninExceptionTests
    {
        [Fact]
        public void Message_IsTheHeader_ThenTheServersText()
        {
            var e = new SigninException(new LoginResponse { Status = LoginStatus.InternalError, ErrorText = "db down" });
            Assert.False(string.IsNullOrEmpty(e.ErrorHeader));
            Assert.Equal(e.ErrorHeader + ". db down", e.Message);
            // Only an internal error carries the server's text.
            var noUser = new SigninException(new LoginResponse { Status = LoginStatus.NoSuchUser, ErrorText = "ignored" });
            Assert.Equal(noUser.ErrorHeader, noUser.Message);
        }
    }
}
