/*
 * Runs the client API against a live WatchServer process that ships with its own data file. Each
 * test builds a new server and client, signs in as operator or supervisor, and checks one reply or
 * pushed event. These cover the device tree, aliases, a report over the file's calls, a test mail,
 * the remote endpoint, a refused sign-in and pushed events. WatchServerProcess finds the server
 * executable beside the tests' output, starts it on a free port and waits for its first output
 * line. It then drains the rest of the output, and kills the process on Dispose. Pushed events
 * come only after SendReadyForEvents, so handlers are attached before that call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Objects.Rest.Data;
using ConnectionStatus = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus;
using GALVETIX.Watch.Objects.Rest.Helper;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    /// <summary>
    /// The WatchServer stand-in, started as the README starts it: from its own output folder, on a
    /// free port (or the one given), with the data files shipped beside it (accounts operator/operator and
    /// supervisor/supervisor); stopped on Dispose.
    /// </summary>
    public sealed class WatchServerProcess : IDisposable
    {
        readonly Process m_server;
        public readonly int Port;

        /// <summary>
        /// Port 0 lets the probe pick a free port, and the probe stops again so the server can bind
        /// it.
        /// </summary>
        public WatchServerProcess(int port = 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, port);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The tests' folder is .build/SLOT/bin/GALVETIX.Tests/CONFIG/TFM, the stand-in's beside it;
            // without a slot it is tests/GALVETIX.Tests/bin/CONFIG/TFM, the stand-in's stubs/WatchServer/bin/CONFIG/TFM.
            var tests = Path.GetDirectoryName(new Uri(typeof(WatchServerProcess).Assembly.CodeBase).LocalPath);
            // build is the last two folders, CONFIG/TFM, which the server's output uses as well.
            var build = Path.Combine(Path.GetFileName(Path.GetDirectoryName(tests)), Path.GetFileName(tests));
            // The first candidate that exists wins, and First throws if neither exists.
            string exe = new[] { Path.Combine(tests, "../../../WatchServer", build), Path.Combine(tests, "../../../../../stubs/WatchServer/bin", build) }
                .Select(folder => Path.GetFullPath(Path.Combine(folder, "WatchServer.exe"))).First(File.Exists);
            // Under Mono the executable is started through the mono command, with its quoted path
            // before the port.
            bool mono = Type.GetType("Mono.Runtime") != null;
            m_server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server writes its first line once it listens.
            Assert.StartsWith("WatchServer listening", m_server.StandardOutput.ReadLine());
            // Draining the remaining output keeps the server from blocking on a full pipe; the
            // copy is not awaited.
            m_server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
        }

        public void Dispose()
        {
            // Waiting for the exit makes sure the port and data files are released before the next
            // test starts a server.
            m_server.Kill();
            m_server.WaitForExit();
        }
    }

    /// <summary>
    /// The client against the WatchServer stand-in.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own server and
        /// client.
        /// </summary>
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public void Dispose()
        {
            // Some tests never connect, or fail to sign in, so Disconnect may throw, and the
            // server must still be stopped.
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        void connect(string login, string password)
        {
            // Each sign-in presents a new device id.
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), login, password, new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
        }

        [Fact]
        public void Connect_SignsIn_AndLoadsTheDeviceTree()
        {
            connect("operator", "operator");

            // A session id above zero shows the sign-in succeeded; a refused sign-in leaves −1.
            Assert.True(m_client.User.SessionId > 0);
            Assert.Equal("operator@localhost", m_client.User.Account.Email);
            Assert.Equal(-130d, m_client.MinRssi.Value);
            // The data file's tree, topped by the server itself (the console merges the reply's
            // children under its server object): an IP site with two repeaters of two slots each,
            // in the states the file gives, and a Capacity Max system; none licensed (the stand-in has no licence).
            var tree = JsonSerializer.ReadDtoTree(m_client.LoadDevices());
            // 9 nodes is the server, the IP site, 2 repeaters, their 4 slots and the system: 1 + 1
            // + 2 + 4 + 1.
            Assert.Equal(9, tree.Count);
            Assert.Equal(WatchKey.ServerWatch, tree.Data.Wid);
            // Items[0] is the IP site, and its Items are the two repeaters.
            var repeaters = tree.Items[0].Items.Select(n => ((IDataWithState)n.Data).State).ToList();
            Assert.Equal(ConnectionStatus.Connected, repeaters[0].ClientStatus);
            Assert.Equal(ConnectionStatus.Disconnected, repeaters[1].ClientStatus);
            // The server, its direct children and the repeaters are checked; the slots are not.
            Assert.DoesNotContain(new[] { tree }.Concat(tree.Items).Concat(tree.Items[0].Items), n => ((IDataWithState)n.Data).State.IsLicensed);
        }

        [Fact]
        public void SavedAliases_AreLoadedBack()
        {
            connect("supervisor", "supervisor");

            // The data file's aliases stay, 1003 is added, and no alias for 2001 comes back.
            m_client.UpdateRadioAliases(new List<RadioAlias> { new RadioAlias(1003, "Patrol 3", null) }, new List<int> { 2001 });

            Assert.Equal(new[] { "Patrol 1", "Patrol 2", "Patrol 3" }, m_client.LoadRadioAliases().Select(a => a.Name));
        }

        [Fact]
        public void ActivitiesByGroupReport_CountsTheDataFilesCalls_InTheRange_OfTheSourceRadios()
        {
            connect("operator", "operator");
            // The default source range runs to 16777215, which is 2^24 − 1, so every source id
            // from 1 to that value passes.
            ReportActivitiesByGroupResponse report(DateTimeEx from, DateTimeEx to, uint firstSource = 1, uint lastSource = 16777215) =>
                m_client.ExecuteSyncCommand<ReportActivitiesByGroupRequest, ReportActivitiesByGroupResponse>(new ReportActivitiesByGroupRequest
                {
                    Params = new FilterModel("test", Guid.NewGuid())
                    {
                        TimeParams = new TimeParams(new DateRangeParams(from, to)),
                        SubscribersSourceParams = new SubscribersParams(firstSource, lastSource, ApplicationType.Source),
                    },
                });

            // The file's group calls: "All units" 12 s, 20 s and 13 s (the last on the 21st), "Maintenance" 30 s.
            var all = report(new DateTimeEx(2026, 1, 19), new DateTimeEx(2026, 1, 23)).Items.OrderBy(g => g.GroupId).ToList();
            Assert.Equal(new[] { "All units", "Maintenance" }, all.Select(g => g.GroupAlias));
            Assert.Equal(new[] { 3, 1 }, all.Select(g => g.TotalVoiceCalls));
            // 12 s + 20 s + 13 s gives the 45 s of All units.
            Assert.Equal(TimeSpan.FromSeconds(45), all[0].TotalVoiceUsage);
            // Starting the range on the later day leaves only the last All units call.
            var second = Assert.Single(report(new DateTimeEx(2026, 1, 21), new DateTimeEx(2026, 1, 23)).Items);
            Assert.Equal(1, second.TotalVoiceCalls);
            // Patrol 1's (1001) calls only: two of them to "All units".
            var patrol1 = Assert.Single(report(new DateTimeEx(2026, 1, 19), new DateTimeEx(2026, 1, 23), 1001, 1001).Items);
            Assert.Equal(2, patrol1.TotalVoiceCalls);
        }

        [Fact]
        public void TestMessage_GoesThroughTheSettingsSmtpServer()
        {
            // An SMTP server on 127.0.0.1 that takes one mail and keeps the lines it is sent.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 gives a free port, which the request below passes to the server as its SMTP
            // port.
            listener.Start();
            var received = Task.Run(() =>
            {
                var lines = new List<string>();
                using (var tcp = listener.AcceptTcpClient())
                using (var reader = new StreamReader(tcp.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(tcp.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine("220 ready");
                    // Each command is answered 250 until QUIT or the end of the stream; DATA first
                    // gets 354, and the body is read up to the lone dot.
                    for (string line; (line = reader.ReadLine()) != null && line != "QUIT";)
                    {
                        lines.Add(line);
                        if (line == "DATA")
                        {
                            writer.WriteLine("354 go on");
                            while ((line = reader.ReadLine()) != ".") lines.Add(line);
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
                return lines;
            });
            connect("supervisor", "supervisor");

            // The mail settings travel in the request, so the server sends through this listener.
            var response = m_client.ExecuteSyncCommand<SendTestMessageRequest, SendTestMessageResponse>(new SendTestMessageRequest
            {
                Email = "engineers@localhost",
                ConfigEmail = new ConfigEmail { Enabled = true, Sender = "watch@localhost", SmtpServer = "127.0.0.1", SmtpPort = ((IPEndPoint)listener.LocalEndpoint).Port },
            });

            Assert.True(response.Success, response.ErrorMessage);
            // The listener task ends only after QUIT or a closed connection, so 10 s bounds the
            // whole mail exchange.
            Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
            Assert.Contains("RCPT TO:<engineers@localhost>", received.Result);
            listener.Stop();
        }

        [Fact]
        public void RemoteEndPoint_OfAHostName_IsTheServersAddress()
        {
            // A host name rather than an address is given, so the client must resolve it.
            m_client.Connect(new NetworkConnectionParam("localhost", m_server.Port), "operator", "operator", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));

            // The resolved endpoint is the IPv4 loopback address, not the name or IPv6.
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, m_server.Port), m_client.RemoteEndPoint);
        }

        [Fact]
        public void Connect_WithAWrongPassword_RaisesSigninException()
        {
            // The operator login with the supervisor's password is refused.
            var e = Assert.Throws<SigninException>(() => connect("operator", "supervisor"));
            Assert.Equal(LoginStatus.WrongLoginPassPair, e.LoginStatus);
            Assert.Equal(-1, m_client.User.SessionId);
        }

        [Fact]
        public void PushedEvent_ReachesTheHandler()
        {
            var received = new TaskCompletionSource<ServerStatusEvent>();
            // TrySetResult keeps only the first event, so later pushes do nothing.
            m_client.ServerStatusEventReceived += (s, e) => received.TrySetResult(e);
            connect("supervisor", "supervisor");

            // The event is awaited only after this call tells the server the client is ready.
            m_client.SendReadyForEvents();

            Assert.True(received.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("Database maintenance", received.Task.Result.Caption);
            Assert.Equal(10, received.Task.Result.MaxProgress);
        }

        [Fact]
        public void PushedMessageBunch_BringsTheDataFilesCalls_EndingNow_OnTheTreesSlots()
        {
            var received = new TaskCompletionSource<SystemMessageBunchEventArgs>();
            m_client.SystemMessageBunchReceived += (s, e) => received.TrySetResult(e);
            connect("operator", "operator");
            // Collects each repeater's peer id with each of its slot ids, which the calls' peer
            // and slot must match.
            var slots = JsonSerializer.ReadDtoTree(m_client.LoadDevices()).Items[0].Items
                .SelectMany(r => r.Items.Select(s => (((MototrboRepeater)r.Data).PeerId, ((RepeaterSlot)s.Data).Id))).ToList();

            m_client.SendReadyForEvents();

            Assert.True(received.Task.Wait(TimeSpan.FromSeconds(10)));
            var calls = received.Task.Result.Items;
            // The server pushes the data file's 8 calls in one bunch.
            Assert.Equal(8, calls.Count);
            // Back to back, the last ending now, so the live view takes them all.
            Assert.InRange((DateTimeEx.Now - calls.Last().Finish.Value).TotalSeconds, 0, 5);
            // Zip pairs each call with the next one, and no call may start before the previous one
            // finishes.
            Assert.All(calls.Zip(calls.Skip(1), (a, b) => b.Start - a.Finish.Value), gap => Assert.True(gap >= TimeSpan.Zero));
            // The call ids are cast to int so the tuples compare equal to the ones built from the
            // tree.
            Assert.All(calls, c => Assert.Contains(((int)c.PeerId, (int)c.SlotId), slots));
        }
    }

    public class SigninExceptionTests
    {
        [Fact]
        public void Message_IsTheHeader_ThenTheServersText()
        {
            var e = new SigninException(new LoginResponse { Status = LoginStatus.InternalError, ErrorText = "db down" });
            Assert.False(string.IsNullOrEmpty(e.ErrorHeader));
            // For an internal error the message is the header, a dot and a space, then the
            // server's text.
            Assert.Equal(e.ErrorHeader + ". db down", e.Message);
            // Only an internal error carries the server's text.
            var noUser = new SigninException(new LoginResponse { Status = LoginStatus.NoSuchUser, ErrorText = "ignored" });
            // For any other status, here NoSuchUser, the message is the header alone.
            Assert.Equal(noUser.ErrorHeader, noUser.Message);
        }
    }
}
