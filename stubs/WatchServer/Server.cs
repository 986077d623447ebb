// Stand-in for the monitoring server: listener, sign-in and the answers to the client's requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using GALVETIX.License;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Materials.Infrastructure.Helpers;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Commands.License;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.EngineMirroredObjects.Network;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace WatchServer
{
    /// <summary>
    /// Listens on 127.0.0.1. Each connection exchanges NetworkCommand packets: a request carries
    /// the session id and a 015 request, and is answered under its request id with SYNC_RESPONSE
    /// (the 015 response) or SYNC_ERROR (a message).
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly List<Account> m_accounts;
        private readonly ServerData m_data;
        private readonly Dictionary<int, Account> m_sessions = new Dictionary<int, Account>();
        private readonly List<Connection> m_connections = new List<Connection>();
        private int m_lastSessionId;
        private int m_lastClientId;
        private volatile bool m_stopped;

        public Server(int port, string accountsFile, string dataFile)
        {
            m_accounts = AccountRecord.Load(accountsFile);
            m_data = ServerData.Load(dataFile);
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

            Account account;
            lock (m_sessions)
            {
                if (!m_sessions.TryGetValue(command.SessionID, out account))
                {
                    throw new InvalidOperationException("Session " + command.SessionID + " is not signed in");
                }
            }

            switch (command.Command)
            {
                case CommandEnum.AUTH_LOGOUT:
                    {
                        var request = new LogoutRequest();
                        request.Deserialize(reader);
                        lock (m_sessions)
                        {
                            m_sessions.Remove(request.SessionId);
                        }
                        connection.SessionId = -1;
                        return new LogoutResponse();
                    }
                case CommandEnum.AUTH_CLIENT_DEVICE_UPDATE:
                    {
                        var request = new ClientDeviceUpdateRequest();
                        request.Deserialize(reader);
                        Console.WriteLine("{0}: push provider {1} ({2})", account.Login, request.PushProvider, request.Id);
                        return new ClientDeviceUdpateResponse();
                    }
                case CommandEnum.AUTH_CLIENT_DEVICE_UPDATE_2:
                    {
                        var request = new ClientDeviceUpdate2Request();
                        request.Deserialize(reader);
                        Console.WriteLine("{0}: device {1} {2} {3}", account.Login, request.Device?.Name, request.Device?.DeviceType, request.Device?.DeviceId);
                        return new ClientDeviceUdpate2Response();
                    }
                case CommandEnum.AUTH_CLIENT_ACCOUNT_UPDATE:
                    return new ClientAccountUpdateResponse { Email = account.Email, Guid = account.Guid };
                case CommandEnum.GetServerConfigRequest:
                    {
                        var settings = m_data.Server;
                        // The version is that of the message assembly the stand-in is built with,
                        // the one its clients are built with.
                        var version = typeof(ServerConfigResponse).Assembly.GetName().Version;
                        var description = new ServerDescription(ServerTypes.MonitoringServer, version, Port, 0, settings.EncryptData,
                            settings.MinRssi, settings.MaxRssi, settings.DurationFormat);
                        return new ServerConfigResponse { ServerConfig = description, ServerGuid = settings.Id };
                    }
                case CommandEnum.Devices:
                    return new DevicesResponse { Json = JsonSerializer.Write(m_data.DeviceTree) };
                case CommandEnum.Data2:
                    {
                        var request = new DataRequest2();
                        request.Deserialize(reader);
                        return loadData(request);
                    }
                case CommandEnum.LicenseRequest:
                    // The stand-in has no licence to give: it refuses, always.
                    return new LicenseResponse
                    {
                        Result = ServerResultCodes.ServerErrorCode,
                        ErrorText = "No licence is installed on this server",
                        LicenseInfo = new LicenseInfo(),
                    };
                default:
                    throw new NotSupportedException(command.Command + " is not served by the WatchServer stand-in");
            }
        }

        private LoginResponse signin(Connection connection, LoginRequest login)
        {
            // Decrypts the credentials with the key pair this connection handed out.
            login.CryptoServiceProvider = connection.Rsa;
            var account = m_accounts.FirstOrDefault(a => !a.IsDeleted && string.Equals(a.Login, login.UserName, StringComparison.OrdinalIgnoreCase));
            if (account == null)
            {
                return new LoginResponse { Status = LoginStatus.NoSuchUser, SessionID = -1 };
            }
            if (!string.Equals(account.PasswordHash, CryptoHelper.CalcHash2(login.Password), StringComparison.OrdinalIgnoreCase))
            {
                return new LoginResponse { Status = LoginStatus.WrongLoginPassPair, SessionID = -1 };
            }

            var sessionId = Interlocked.Increment(ref m_lastSessionId);
            lock (m_sessions)
            {
                m_sessions.Add(sessionId, account);
            }
            connection.SessionId = sessionId;
            Console.WriteLine("{0} signed in from {1} ({2}), session {3}", account.Login, login.DeviceName, login.DeviceType, sessionId);
            return new LoginResponse { Status = LoginStatus.Success, SessionID = sessionId, Profile = account };
        }

        /// <summary>
        /// For each requested object: an error when the tree has no such object, else the topic
        /// items of the data file that the request asks for.
        /// </summary>
        private DataResponse2 loadData(DataRequest2 request)
        {
            var response = new DataResponse2();
            foreach (var key in request.Keys)
            {
                var item = new DataResponseItem(key.Wid);
                if (findNode(m_data.DeviceTree, key.Wid) == null)
                {
                    item.Error = "No object " + key.Wid + " in the device tree";
                }
                else
                {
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
