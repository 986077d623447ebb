// Stand-in for the monitoring server: listener, sign-in and the answers to the client's requests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Materials.Infrastructure.Helpers;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace WatchServer
{
    /// <summary>
    /// Listens on 127.0.0.1. Each connection exchanges NetworkCommand packets: a request carries
    /// the session id and a GALVETIX.Watch.Objects request, and is answered under its request id with SYNC_RESPONSE
    /// (the GALVETIX.Watch.Objects response) or SYNC_ERROR (a message). Requests are answered one at a time.
    /// </summary>
    public sealed partial class Server : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly ServerData m_data;
        private readonly Dictionary<int, Account> m_sessions = new Dictionary<int, Account>();
        private readonly List<Connection> m_connections = new List<Connection>();
        private int m_lastSessionId;
        private int m_lastClientId;
        private volatile bool m_stopped;

        public Server(int port, string accountsFile, string dataFile)
        {
            m_data = ServerData.Load(dataFile);
            m_records[typeof(Account)] = AccountRecord.Load(accountsFile);
            foreach (var records in m_data.Records)
            {
                var type = DataReader.FindType(records.Key);
                m_records[type] = (IList)DataReader.Read(records.Value, type);
            }
            // The record classes that saves add to, whether the file has some or not.
            foreach (var type in new[] { typeof(AccountOperationInfo), typeof(RadioAlias), typeof(GroupAlias), typeof(RadioTag), typeof(EmailGroup), typeof(Preset),
                typeof(SlaRecord), typeof(IncidentRecord), typeof(DetectionRuleRecord), typeof(Notification) }.Where(t => !m_records.ContainsKey(t)))
            {
                m_records[type] = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            }
            foreach (var incident in records<IncidentRecord>())
            {
                setSla(incident);
            }
            // A response is read when first asked for: some (range sets) hold WPF types.
            foreach (var response in m_data.Responses)
            {
                m_responseData[DataReader.FindType(response.Key)] = response.Value;
            }
            buildRoutes();
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)m_listener.LocalEndpoint).Port;

        public void Start()
        {
            m_listener.Start();
            new Thread(acceptLoop) { IsBackground = true, Name = "WatchServer accept" }.Start();
        }

        public void Dispose()
        {
            m_stopped = true;
            m_listener.Stop();
            lock (m_connections)
            {
                foreach (var connection in m_connections)
                {
                    connection.Close();
                }
                m_connections.Clear();
            }
        }

        private void acceptLoop()
        {
            while (!m_stopped)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                var connection = new Connection(this, client, Interlocked.Increment(ref m_lastClientId));
                lock (m_connections)
                {
                    m_connections.Add(connection);
                }
                new Thread(connection.ReadLoop) { IsBackground = true, Name = "WatchServer client " + connection.ClientId }.Start();
            }
        }

        private void connectionClosed(Connection connection)
        {
            lock (m_connections)
            {
                m_connections.Remove(connection);
            }
            lock (m_sessions)
            {
                m_sessions.Remove(connection.SessionId);
                if (m_users.Remove(connection.SessionId)) usersChanged();
                m_configLock = m_configLock?.SessionId == connection.SessionId ? null : m_configLock;
            }
        }

        #region Requests

        /// <summary>
        /// The answer to one request, or an exception whose message goes back as SYNC_ERROR.
        /// </summary>
        private ResponseBase execute(Connection connection, WatchNetworkCommand command, BinaryReader reader)
        {
            if (command.Command == CommandEnum.AUTH_LOGIN_PKEY)
            {
                return new LoginPKeyResponse { PKey = connection.Rsa.ExportParameters(false) };
            }
            if (command.Command == CommandEnum.AUTH_LOGIN)
            {
                var login = new LoginRequest();
                login.Deserialize(reader);
                return signin(connection, login);
            }

            if (!m_sessions.TryGetValue(command.SessionID, out var account))
            {
                throw new InvalidOperationException("Session " + command.SessionID + " is not signed in");
            }
            if (!m_routes.TryGetValue(command.Command, out var route))
            {
                throw new NotSupportedException(command.Command + " is not served by the WatchServer stand-in");
            }
            var request = (RequestBase)Activator.CreateInstance(route.Request, true);
            request.Deserialize(reader);
            return route.Handle(new Call { Connection = connection, Account = account, Request = request, Response = (ResponseBase)Activator.CreateInstance(route.Response) });
        }

        private LoginResponse signin(Connection connection, LoginRequest login)
        {
            // Decrypts the credentials with the key pair this connection handed out.
            login.CryptoServiceProvider = connection.Rsa;
            var account = records<Account>().FirstOrDefault(a => !a.IsDeleted && string.Equals(a.Login, login.UserName, StringComparison.OrdinalIgnoreCase));
            if (account == null)
            {
                return new LoginResponse { Status = LoginStatus.NoSuchUser, SessionID = -1 };
            }
            if (!string.Equals(account.PasswordHash, CryptoHelper.CalcHash2(login.Password), StringComparison.OrdinalIgnoreCase))
            {
                return new LoginResponse { Status = LoginStatus.WrongLoginPassPair, SessionID = -1 };
            }

            // The account's last ban or unban decides; a ban ends at its expiry.
            var ban = records<AccountOperationInfo>().LastOrDefault(o => o.Target == account.Guid);
            if (ban?.Code == AccountOp.Ban && (ban.Expire == null || ban.Expire > DateTimeEx.Now))
            {
                return new LoginResponse { Status = LoginStatus.Banned, SessionID = -1, BanReason = ban.Reason, BanIssueDate = ban.Timestamp,
                    BanExpireDate = ban.Expire ?? DateTimeEx.MaxValue, BanSource = records<Account>().FirstOrDefault(a => a.Guid == ban.Source)?.Login ?? "" };
            }

            var sessionId = Interlocked.Increment(ref m_lastSessionId);
            m_sessions.Add(sessionId, account);
            m_users.Add(sessionId, new UserDto(account.Guid, account.Login, DateTimeEx.Now, connection.RemoteAddress.ToString(), connection.RemotePort,
                new Device(login.DeviceId, login.DeviceType, login.DeviceName), sessionId, default, account.Role));
            connection.SessionId = sessionId;
            Console.WriteLine("{0} signed in from {1} ({2}), session {3}", account.Login, login.DeviceName, login.DeviceType, sessionId);
            usersChanged();
            return new LoginResponse { Status = LoginStatus.Success, SessionID = sessionId, Profile = account };
        }

        /// <summary>
        /// After a sign-in or sign-out each signed-in console gets the sessions: the sessions page
        /// reloads on it.
        /// </summary>
        private void usersChanged()
        {
            push(CommandEnum.EVENT_USERS_CHANGED, new UsersChangedEventArgs(m_users.Values).Serialize);
        }

        /// <summary>
        /// For each requested object: an error when the tree has no such object, else the topic
        /// items of the data file that the request asks for. A place the console sets (SetLocation:
        /// latitude and longitude, none to take it off the map) or colour (SetColor: the colour's
        /// text, empty to take it off) becomes the object's, which the next device tree load shows.
        /// </summary>
        private DataResponse2 loadData(DataRequest2 request)
        {
            var response = new DataResponse2();
            foreach (var key in request.Keys)
            {
                var item = new DataResponseItem(key.Wid);
                var node = findNode(m_data.DeviceTree, key.Wid);
                if (node == null)
                {
                    item.Error = "No object " + key.Wid + " in the device tree";
                }
                else
                {
                    if (key.Topics.HasFlag(TopicType.SetLocation) && node.Data is IDataWithState located)
                    {
                        located.State.Latitude = (double?)key.Parameters[0];
                        located.State.Longitude = (double?)key.Parameters[1];
                    }
                    if (key.Topics.HasFlag(TopicType.SetColor) && node.Data is IDataWithState coloured)
                    {
                        coloured.State.Color = string.IsNullOrEmpty((string)key.Parameters[0]) ? null : (string)key.Parameters[0];
                    }
                    foreach (var objectData in m_data.Data.Where(d => d.Wid == key.Wid.Guid))
                    {
                        foreach (var topicItem in objectData.Items)
                        {
                            if ((topicItem.Value<int>("Key") & (int)key.Topics) != 0)
                            {
                                item.Data.Add(topicItem);
                            }
                        }
                    }
                }
                response.Response.Add(item);
            }
            return response;
        }

        private static DtoNode<IData> findNode(DtoNode<IData> node, WatchKey wid)
        {
            if (node.Data != null && node.Data.Wid == wid)
            {
                return node;
            }
            foreach (var child in node.Items)
            {
                var found = findNode(child, wid);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// One client connection: reads its packets and writes the answers and pushed events.
        /// </summary>
        private sealed class Connection
        {
            private readonly Server m_server;
            private readonly TcpClient m_client;
            private readonly NetworkStream m_stream;
            private readonly NetworkCrypter m_crypter = new NetworkCrypter();
            private readonly object m_sendLock = new object();

            public Connection(Server server, TcpClient client, int clientId)
            {
                m_server = server;
                m_client = client;
                m_client.NoDelay = true;
                m_stream = client.GetStream();
                ClientId = clientId;
            }

            public int ClientId { get; }

            public int SessionId { get; set; } = -1;

            public IPAddress RemoteAddress => ((IPEndPoint)m_client.Client.RemoteEndPoint).Address;

            public int RemotePort => ((IPEndPoint)m_client.Client.RemoteEndPoint).Port;

            // Whether the client's last packet came encrypted; pushed events follow it.
            private bool m_encrypted;

            /// <summary>
            /// The key pair of this connection's sign-in, made on the first key request; its public
            /// half goes to the client.
            /// </summary>
            public RSACryptoServiceProvider Rsa => m_rsa.Value;
            private readonly Lazy<RSACryptoServiceProvider> m_rsa = new Lazy<RSACryptoServiceProvider>(() => new RSACryptoServiceProvider(2048));

            public void Close()
            {
                try { m_client.Close(); } catch { }
            }

            public void ReadLoop()
            {
                try
                {
                    var header = new byte[NetworkCommand.C_HEADER_SIZE];
                    while (readExactly(header, header.Length))
                    {
                        var packet = new NetworkCommand(header, ClientId);
                        if (!readExactly(packet.Data, packet.DataLenght))
                        {
                            break;
                        }
                        var encrypted = packet.IsEncryped;
                        packet.Decrypt(m_crypter);
                        packet.Decompress();
                        process(packet, encrypted);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Client {0}: {1}", ClientId, ex.Message);
                }
                Close();
                m_server.connectionClosed(this);
            }

            private bool readExactly(byte[] buffer, int length)
            {
                var offset = 0;
                while (offset < length)
                {
                    var read = m_stream.Read(buffer, offset, length - offset);
                    if (read <= 0)
                    {
                        return false;
                    }
                    offset += read;
                }
                return true;
            }

            private void process(NetworkCommand packet, bool encrypted)
            {
                // The transport's own commands (pings) carry no request.
                if ((packet.Command & CommandEnum.SystemFlag) != 0)
                {
                    return;
                }

                m_encrypted = encrypted;
                var command = new WatchNetworkCommand(packet);
                if (command.Command == CommandEnum.SYNC_COMMAND_READY_FOR_EVENTS)
                {
                    pushEvents(command.SessionID, encrypted);
                    return;
                }

                CommandEnum answer;
                byte[] data;
                using (var stream = new MemoryStream())
                {
                    var writer = new BinaryWriter(stream);
                    try
                    {
                        using (var reader = new BinaryReader(new MemoryStream(command.Data)))
                        lock (m_server.m_sessions)
                        {
                            m_server.execute(this, command, reader).Serialize(writer);
                        }
                        answer = CommandEnum.SYNC_RESPONSE;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Client {0}: {1}: {2}", ClientId, command.Command, ex.Message);
                        stream.SetLength(0);
                        writer.Write(ex.Message);
                        answer = CommandEnum.SYNC_ERROR;
                    }
                    writer.Flush();
                    data = stream.ToArray();
                }
                send(data, command.RequestID, answer, encrypted);
            }

            private void pushEvents(int sessionId, bool encrypted)
            {
                lock (m_server.m_sessions)
                {
                    if (!m_server.m_sessions.ContainsKey(sessionId))
                    {
                        return;
                    }
                }
                foreach (var e in m_server.m_data.Events)
                {
                    send(e.GetPayload(), 0, e.Event, encrypted);
                }
                // The data file's calls go live once, as the bunch the client's message path reads,
                // 2 s later: the console asks for its device tree (whose slots the calls go on) only
                // after saying it is ready, and drops calls of channels it does not know yet.
                new Thread(() =>
                {
                    Thread.Sleep(2000);
                    try { Push(CommandEnum.EVENT_SYSTEM_MESSAGE_BUNCH, writeLiveRecords); } catch (Exception) { /* The client has gone. */ }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// The data file's call records, stamped anew one after the other so that the last ends
            /// now: the client takes only calls of a channel that follow each other and have ended.
            /// </summary>
            private void writeLiveRecords(BinaryWriter writer)
            {
                var records = m_server.records<LogRecord>().OrderBy(r => r.Start).Select(r => new LogRecord().Update(r)).ToList();
                var end = DateTimeEx.Now;
                for (var i = records.Count - 1; i >= 0; i--)
                {
                    records[i].Start = end = end - (records[i].Duration ?? TimeSpan.Zero);
                }
                writer.Write(records.Count);
                records.ForEach(r => r.Serialize(writer));
            }

            /// <summary>
            /// Sends an event whose payload the writer gives.
            /// </summary>
            public void Push(CommandEnum e, Action<BinaryWriter> write)
            {
                using (var stream = new MemoryStream())
                {
                    var writer = new BinaryWriter(stream);
                    write(writer);
                    writer.Flush();
                    send(stream.ToArray(), 0, e, m_encrypted);
                }
            }

            /// <summary>
            /// Same packing as the client's: data of 1024 bytes and more is compressed, then
            /// encrypted when the client's packets come encrypted.
            /// </summary>
            private void send(byte[] data, ushort requestId, CommandEnum command, bool encrypt)
            {
                var compress = data.Length >= 1024;
                if (compress)
                {
                    data = NetworkCommand.Compress(data);
                }
                encrypt = encrypt && data.Length > 0;
                if (encrypt)
                {
                    data = m_crypter.Encrypt(data);
                }
                var header = NetworkCommand.GetPacketHeaderTcp(data.Length, requestId, command, encrypt, compress);
                lock (m_sendLock)
                {
                    m_stream.Write(header, 0, header.Length);
                    m_stream.Write(data, 0, data.Length);
                }
            }
        }
    }
}
