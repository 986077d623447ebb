using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Utility;
using GALVETIX.Health.Utility.Scheduler;
using GALVETIX.Lock;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Common;

namespace GALVETIX.Health.Transport.Network.Client
{
    public sealed class UdpNetworkClient : IDisposable, IAQueueItemProcessor<NetworkCommand>, INetworkClient
    {
        private const int C_BLOCK_SIZE = 16000;

        private const int C_CHUNK_START = 0x10000000;
        private const int C_CHUNK_DATA1 = 0x20000000;
        private const int C_CHUNK_DATA2 = 0x30000000;
        private const int C_CHUNK_END = 0x40000000;
        private const long C_CHUNK_MASK = 0xF0000000;

        private CancellationToken m_cancellation = CancellationToken.None;

        private NetworkClientInfo m_clientInfo;
        private ICrypter m_crypter;
        private NetworkConnectionParam m_connectionParams;
        private ClientStatus m_status = ClientStatus.Disconnected;
        private ushort m_requestId;
        private AQueue<NetworkCommand> m_dataQueue;
        private SchedulerTask m_activityTask;
        private int m_lastMessageId;

        #region Public properties

        public bool EncryptData { get; set; } = true;

        public ClientStatus Status
        {
            get => m_status;
            private set
            {
                if (m_status != value)
                {
                    m_status = value;
                    OnClientStatusChanged(new INetworkClientEventArgs(this));
                }
            }
        }

        public NetworkConnectionParam ConnectionParams => m_connectionParams;

        public TimeSpan CheckTimeout
        {
            get => m_checkTimeout;
            set => m_checkTimeout = value;
        }

        public Version SelectedVersion { get; private set; }

        #endregion

        #region Internal data

        private TimeSpan m_waitTime = TimeSpan.FromSeconds(30);

        private Dictionary<int, NetworkCommand> m_syncRecieveBuffer = new Dictionary<int, NetworkCommand>();
        private Dictionary<int, SyncList<NetworkCommand>> m_streamRecieveBuffer = new Dictionary<int, SyncList<NetworkCommand>>();
        private TimeSpan m_checkTimeout = TimeSpan.FromSeconds(10);

        private Scheduler m_scheduler = new Scheduler();
        private object m_syncMessageId = new object();

        #endregion

        public UdpNetworkClient(ICrypter crypter)
        {
            m_crypter = crypter;
            m_dataQueue = new AQueue<NetworkCommand>("Udp Network Data", true, this);

            m_activityTask = new SchedulerTask(TimeSpan.FromSeconds(1), true, checkUdpChannel, false);
#if !SCHEDULER_SINGLE
            m_scheduler.Stop();
#endif
        }

        #region Connect / Disconnect

        internal void Connect()
        {
            if (Status != ClientStatus.Disconnected)
            {
                Disconnect();
            }

            Status = ClientStatus.Connecting;
            try
            {
                var remoteEndPoint = m_connectionParams.GetEndPoint(false);
                var localEndPoint = new IPEndPoint(GALVETIX.Shared.Network.IpHelper.Any(remoteEndPoint.AddressFamily), 0);

                var client = new UdpClient();
                GALVETIX.Health.Utility.IpHelper.ConfigureUdpSocket(client.Client);
                try
                {
                    configureUdpSocket(client);
                    client.Client.Bind(localEndPoint);

                    var connected = false;
                    var exception = default(Exception);
                    var serverPort = (ushort)0;
                    using (var cts = new CancellationTokenSource())
                    using (var cts2 = CancellationTokenSource.CreateLinkedTokenSource(m_cancellation, cts.Token))
                    {
                        var task = client.ReceiveAsync();

                        task.ContinueWith(exitTask => { if (exitTask.Exception != null) exitTask.Exception.Handle(error => error is ObjectDisposedException); },
                            TaskContinuationOptions.OnlyOnFaulted);

                        task.ContinueWith(readTask =>
                        {
                            try
                            {
                                readTask.ThrowIfError();
                                var data = readTask.Result.Buffer;
                                if (data.Length >= NetworkCommand.C_HEADER_SIZE)
                                {
                                    var packet = new NetworkCommand(data, 0);
                                    if (packet.Command == CommandEnum.ConnectResponse)
                                    {
                                        var response = new ConnectResponse(packet.Data);
                                        if (response.Success)
                                        {
                                            serverPort = response.ServerPort;
                                            connected = true;
                                            SelectedVersion = response.Version;
                                        }
                                        else
                                        {
                                            throw new Exception($"Incompatible server version ({response.Version})");
                                        }
                                        return;
                                    }
                                }
                                throw new Exception("Invalid packet received");
                            }
                            catch (Exception exp)
                            {
                                exception = exp;
                            }
                        }, cts2.Token);

                        var sw = new Stopwatch();

                        const int count = 1;
                        for (var i = 0; i < count && !connected && exception == null; i++)
                        {
                            var connectRequest = new ConnectRequest(Settings.ProtocolVersion, Settings.MinProtocolVersion);
                            var requestData = connectRequest.Render();
                            var packetData = new byte[NetworkCommand.C_HEADER_SIZE + requestData.Length];

                            var header = NetworkCommand.GetPacketHeaderUdp(0, 0, connectRequest.Command);
                            Buffer.BlockCopy(header, 0, packetData, 0, NetworkCommand.C_HEADER_SIZE);
                            Buffer.BlockCopy(requestData, 0, packetData, NetworkCommand.C_HEADER_SIZE, requestData.Length);

                            client.SendAsync(packetData, packetData.Length, remoteEndPoint);

                            sw.Restart();
                            while (!connected && sw.ElapsedMilliseconds < 1000)
                            {
                                ThreadManager.Sleep(2);
                                m_cancellation.ThrowIfCancellationRequested();
                            }
                            m_cancellation.ThrowIfCancellationRequested();
                        }

                        if (!connected)
                        {
                            cts.Cancel();

                            throw exception ?? new SocketException((int) SocketError.TimedOut);
                        }
                    }

                    var serverRemote = new IPEndPoint(remoteEndPoint.Address, serverPort);

                    var networkStream = new UdpNetworkStream(client, serverRemote);
                    networkStream.Disconnected += clientDisconnected;
                    m_clientInfo = new NetworkClientInfo(networkStream, remoteEndPoint.Address, remoteEndPoint.Port);
                }
                catch
                {
                    try
                    {
                        client.Client.Dispose();
                    }
                    catch { }
                    throw;
                }

                m_dataQueue.StartQueue();
                m_clientInfo.UdpStream.Client.ReceiveAsync().ContinueWith(task => dataRecieved(task.Result, m_clientInfo));
                m_scheduler.AddTask(m_activityTask);
                m_scheduler.Start();
                Status = ClientStatus.Connected;
            }
            catch (Exception exception)
            {
                disconnectSocket();
                Status = ClientStatus.Disconnected;
                throw new NetworkException(exception.Message, exception);
            }
        }

        public async Task ConnectAsync(CancellationToken ct)
        {
            if (Status != ClientStatus.Disconnected)
            {
                Disconnect();
            }

            Status = ClientStatus.Connecting;
            var remoteEndPoint = m_connectionParams.GetEndPoint(false);
            var localEndPoint = new IPEndPoint(GALVETIX.Shared.Network.IpHelper.Any(remoteEndPoint.AddressFamily), 0);

            var client = new UdpClient();
            configureUdpSocket(client);
            client.Client.Bind(localEndPoint);

            var task = client.ReceiveAsync();

            try
            {
                for (var i = 0; i < 3; i++)
                {
                    await client.SendAsync(NetworkCommand.GetPacketHeaderUdp(0, 0, CommandEnum.ConnectRequest), NetworkCommand.C_HEADER_SIZE, remoteEndPoint);

                    var cancelSource = CancellationTokenSource.CreateLinkedTokenSource(new CancellationTokenSource(TimeSpan.FromSeconds(1)).Token, ct);
                    var tcs = new TaskCompletionSource<bool>();
                    using (cancelSource.Token.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
                    {
                        var resultTask = task;
                        var result = await Task.WhenAny(task, tcs.Task);
                        if (resultTask != result)
                        {
                            //timeout
                            ct.ThrowIfCancellationRequested();
                            continue;
                        }

                        task.ThrowIfError();
                        var _ = task.Result.RemoteEndPoint;
                        var data = task.Result.Buffer;
                        if (data.Length >= NetworkCommand.C_HEADER_SIZE)
                        {
                            var packet = new NetworkCommand(data, 0);
                            if (packet.Command == CommandEnum.ConnectResponse)
                            {
                                var serverRemote = new IPEndPoint(remoteEndPoint.Address, ConverterBinaryLE.ReadUInt16(packet.Data, 0));

                                var networkStream = new UdpNetworkStream(client, serverRemote);
                                networkStream.Disconnected += clientDisconnected;
                                m_clientInfo = new NetworkClientInfo(networkStream, remoteEndPoint.Address, remoteEndPoint.Port);

                                m_dataQueue.StartQueue();

                                m_scheduler.AddTask(m_activityTask);
                                m_scheduler.Start();
                                Status = ClientStatus.Connected;


                                m_clientInfo.UdpStream.Client.ReceiveAsync().ContinueWith(t => dataRecieved(t.Result, m_clientInfo));
                                return;
                            }
                        }
                        throw new Exception("Invalid packet received");
                    }
                }

                throw new SocketException((int)SocketError.TimedOut);
            }
            catch
            {
                Status = ClientStatus.Disconnected;
                try
                {
                    client.Client.Dispose();
                }
                catch { }
                disconnectSocket();

                throw;
            }
        }

        public void Connect(NetworkConnectionParam connectionParams)
        {
            m_cancellation = connectionParams.Cancellation;
            var hiddenParam = m_connectionParams != null
                ? new NetworkConnectionParam(m_connectionParams.HostName, m_connectionParams.Port)
                : null;

            m_connectionParams = connectionParams;
            try
            {
                Connect();
            }
            catch
            {
                m_connectionParams = hiddenParam;
                throw;
            }
        }

        public async Task ConnectAsync(NetworkConnectionParam connectionParams)
        {
            var hiddenParam = m_connectionParams != null
                ? new NetworkConnectionParam(m_connectionParams.HostName, m_connectionParams.Port)
                : null;

            m_connectionParams = connectionParams;
            try
            {
                await ConnectAsync(connectionParams.Cancellation);
            }
            catch
            {
                m_connectionParams = hiddenParam;
                throw;
            }
        }

        public void Disconnect()
        {
            Disconnect(false);
        }

        public void Disconnect(bool force)
        {
            if (Status == ClientStatus.Connected)
            {
                if (!force)
                {
                    try
                    {
                        var message = new DisconnectNotification();
                        sendMessage(message.Render(SelectedVersion), 0, message.Command);
                    }
                    catch { }
                }

                Status = ClientStatus.Disconnecting;
#if !SCHEDULER_SINGLE
                m_scheduler.Stop();
#endif
                m_dataQueue.StopForce();
                disconnectSocket();

                Status = ClientStatus.Disconnected;
            }
        }

        public IPEndPoint GetServerAddress()
        {
            if (m_clientInfo == null) return null;
            return new IPEndPoint(m_clientInfo.Address, m_clientInfo.Port);
        }
        public IPEndPoint GetLocalAddress()
        {
            if (m_clientInfo == null) return null;
            return (IPEndPoint)m_clientInfo.UdpStream.Client.Client.LocalEndPoint;
        }

        public void ClearOutputQueue()
        {
            m_clientInfo.UdpStream.ClearPendingData();
        }

        public void ClearInputQueue()
        {
            m_dataQueue.ClearPendingData();
        }

        #endregion

        #region Public methods

        public void SendMessage(byte[] data, CommandEnum cmd)
        {
            sendMessage(data, 0, cmd);
        }

        public NetworkCommand SendMessageWithSyncAnswer(byte[] data, CommandEnum cmd)
        {
            return SendMessageWithSyncAnswer(data, cmd, m_waitTime);
        }

        public NetworkCommand SendMessageWithSyncAnswer(byte[] data, CommandEnum cmd, TimeSpan waitTime)
        {
            var id = (ushort)0;
            using (LockManager.Lock(m_syncRecieveBuffer))
            {
                for (var i = 0; i < ushort.MaxValue; i++)
                {
                    if (m_requestId == ushort.MaxValue)
                        m_requestId = 1;
                    else
                        m_requestId++;

                    if (m_syncRecieveBuffer.ContainsKey(m_requestId))
                        continue;

                    id = m_requestId;
                    m_syncRecieveBuffer.Add(id, null);
                    break;
                }

                if (id == 0)
                {
                    m_requestId = 1;
                    id = m_requestId;
                    m_syncRecieveBuffer.Clear();
                    m_syncRecieveBuffer.Add(id, null);
                }
            }

            NetworkCommand result = null;
            try
            {
                sendMessage(data, id, cmd);
                m_cancellation.ThrowIfCancellationRequested();

                var sw = new Stopwatch();
                sw.Start();
                while (sw.Elapsed < waitTime)
                {
                    if (m_status != ClientStatus.Connected)
                    {
                        throw new SocketException((int)SocketError.ConnectionAborted);
                    }

                    using (LockManager.Lock(m_syncRecieveBuffer))
                    {
                        if (m_syncRecieveBuffer.TryGetValue(id, out result))
                        {
                            if (result != null)
                            
                                break;
                            
                        }
                    }

                    ThreadManager.Sleep(50);
                    m_cancellation.ThrowIfCancellationRequested();
                }
            }
            finally
            {
                using (LockManager.Lock(m_syncRecieveBuffer))
                {
                    m_syncRecieveBuffer.Remove(id);
                }
            }

            return result;
        }

        public void SendMessageWithStreamAnswer(byte[] data, CommandEnum cmd, TimeSpan waitTime, Func<NetworkCommand, bool> process)
        {
            var id = (ushort)0;
            var answer = new SyncList<NetworkCommand>();
            using (LockManager.Lock(m_streamRecieveBuffer))
            {
                for (var i = 0; i < ushort.MaxValue; i++)
                {
                    if (m_requestId == ushort.MaxValue)
                        m_requestId = 1;
                    else
                        m_requestId++;

                    if (m_streamRecieveBuffer.ContainsKey(m_requestId))
                        continue;

                    id = m_requestId;
                    m_streamRecieveBuffer.Add(id, answer);
                    break;
                }

                if (id == 0)
                {
                    m_requestId = 1;
                    id = m_requestId;
                    m_streamRecieveBuffer.Clear();
                    m_streamRecieveBuffer.Add(id, answer);
                }
            }

            try
            {
                sendMessage(data, id, cmd);
                m_cancellation.ThrowIfCancellationRequested();

                var sw = new Stopwatch();
                sw.Start();
                while (sw.Elapsed < waitTime)
                {
                    if (m_status != ClientStatus.Connected)
                    {
                        throw new SocketException((int)SocketError.ConnectionAborted);
                    }

                    if (answer.Count > 0)
                    {
                        if (!process(answer[0]))
                            return;

                        answer.RemoveAt(0);
                        sw.Restart();
                    }
                    else
                    {
                        ThreadManager.Sleep(50);
                    }

                    m_cancellation.ThrowIfCancellationRequested();
                }

                throw new TimeoutException();
            }
            finally
            {
                using (LockManager.Lock(m_streamRecieveBuffer))
                {
                    m_streamRecieveBuffer.Remove(id);
                }
            }
        }

        private void configureUdpSocket(UdpClient client)
        {
            GALVETIX.Health.Utility.IpHelper.ConfigureUdpSocket(client.Client);
            client.Client.ReceiveBufferSize = Settings.NetworkConfig.UdpReceiveBufferSize;
            client.Client.SendBufferSize = Settings.NetworkConfig.UdpSendBufferSize;

            try
            {
                client.DontFragment = false;
            }
            catch { }
        }

        private void sendMessage(byte[] data, ushort requestId, CommandEnum cmd)
        {
            if (Status == ClientStatus.Connected)
            {
                var encrypt = EncryptData && (cmd & CommandEnum.SystemFlag) == 0x0000;
                var compress = data.Length >= 1024;

                if (compress)
                    data = NetworkCommand.Compress(data);
                if (encrypt)
                    data = m_crypter.Encrypt(data);

                var messageId = nextMessageId();
                if (data.Length <= C_BLOCK_SIZE)
                {
                    var header = NetworkCommand.GetPacketHeaderUdp(messageId, requestId, cmd, encrypt, compress);

                    try
                    {
                        if (cmd == CommandEnum.Ping)
                        {
                            m_clientInfo.UdpStream.PostMessageForce(messageId, header, data);
                            return;
                        }

                        if ((cmd & CommandEnum.QueueFlag) == CommandEnum.Force)
                        {
                            m_clientInfo.UdpStream.PostMessageForce(messageId, header, data);
                            return;
                        }

                        if ((cmd & CommandEnum.QueueFlag) == CommandEnum.Voice)
                        {
                            m_clientInfo.UdpStream.PostMessageFast(messageId, header, data);
                            return;
                        }

                        m_clientInfo.UdpStream.PostMessage(messageId, header, data);
                    }
                    catch (Exception exception)
                    {
                        if (cmd == CommandEnum.Ping)
                        {
                            throw;
                        }
                        throw new NetworkException(exception.Message, exception);
                    }
                }
                else
                {
                    var offset = 0;
                    var package = 0;
                    while (offset < data.Length)
                    {
                        var length = Math.Min(C_BLOCK_SIZE, data.Length - offset);
                        var splittedData = new byte[length];
                        Buffer.BlockCopy(data, offset, splittedData, 0, splittedData.Length);

                        offset += length;

                        var mId = messageId;
                        if (offset == length)
                            mId |= C_CHUNK_START;
                        else if (offset < data.Length)
                            mId |= package % 2 == 0 ? C_CHUNK_DATA1 : C_CHUNK_DATA2;
                        else
                            mId |= C_CHUNK_END;
                        package++;


                        var header = NetworkCommand.GetPacketHeaderUdp(mId, requestId, cmd, encrypt, compress);
                        if (m_clientInfo.UdpStream.CanWrite)
                        {
                            m_clientInfo.UdpStream.PostMessage(mId, header, splittedData);
                        }
                    }
                }
            }
            else
            {
                throw new NetworkException("Cannot send message, client is not connected");
            }
        }

        #endregion

        #region Process data

        private int nextMessageId()
        {
            using (LockManager.Lock(m_syncMessageId))
            {
                if (m_lastMessageId == 0xFFFFFFF)
                    m_lastMessageId = 1;
                else
                    m_lastMessageId++;

                return m_lastMessageId;
            }
        }

        private void dataRecieved(UdpReceiveResult result, NetworkClientInfo info)
        {
            var clientId = info.ClientID;
            try
            {
                if (Status == ClientStatus.Connected)
                {
                    var remoteEndPoint = result.RemoteEndPoint;
                    var data = result.Buffer;
                    info.UdpStream.Client.ReceiveAsync().ContinueWith(task => dataRecieved(task.Result, info));

                    //skip spoof packets
                    if (!remoteEndPoint.Address.Equals(info.UdpStream.EndPoint.Address) ||
                        !remoteEndPoint.Port.Equals(info.UdpStream.EndPoint.Port))
                        return;

                    if (data != null && data.Length >= NetworkCommand.C_HEADER_SIZE)
                    {
                        info.LastActivity = ThreadManager.SyncTime;

                        var packet = new NetworkCommand(data, info.ClientID);

                        if (packet.Command == CommandEnum.DeliveryAck)
                        {
                            info.UdpStream.DeliveryAck(packet.MessageId, "dataRecieved");
                        }
                        else if (packet.MessageId > 0)
                        {
                            var ack = NetworkCommand.GetPacketHeaderUdp(packet.MessageId, 0, CommandEnum.DeliveryAck);
                            info.UdpStream.PostMessageForce(0, ack, NetworkCommand.EmptyData);

                            if (info.LastMessageId == packet.MessageId)
                                return;

                            info.LastMessageId = packet.MessageId;
                        }

                        if (packet.Command == CommandEnum.Ping)
                        {
                            if (packet.Data.Length > 0 && packet.Data[0] != 0x00)
                            {
                                var emptyData = NetworkCommand.GetPacketHeaderTcp(0, 0, CommandEnum.Ping);
                                m_clientInfo.UdpStream.PostMessageForce(nextMessageId(), emptyData);
                            }
                        }
                        else if (packet.Command == CommandEnum.DisconnectNotification)
                        {
                            Disconnect(true);
                        }
                        else if ((packet.Command & CommandEnum.SystemFlag) == 0x0000)
                        {
                            if ((packet.MessageId & C_CHUNK_MASK) == 0)
                            {
                                // if data is encrypted, decrypt it
                                if (packet.IsEncryped)
                                    packet.Decrypt(m_crypter);

                                // if data is compressed, decompress it
                                if (packet.IsCompressed)
                                    packet.Decompress();

                                processCommand(packet);
                            }
                            else
                            {
                                lock (info)
                                {
                                    //start
                                    if ((packet.MessageId & C_CHUNK_MASK) == C_CHUNK_START)
                                    {
                                        info.ReceiveId = packet.MessageId & 0xFFFFFFF;
                                        info.ReceiveBuffer = new System.IO.MemoryStream();
                                        info.ReceiveBuffer.Write(packet.Data, 0, packet.Data.Length);
                                    }
                                    //data
                                    else if ((packet.MessageId & C_CHUNK_MASK) == C_CHUNK_DATA1 ||
                                             (packet.MessageId & C_CHUNK_MASK) == C_CHUNK_DATA2 )
                                    {
                                        if (info.ReceiveId == (packet.MessageId & 0xFFFFFFF) && info.ReceiveBuffer != null)
                                        {
                                            info.ReceiveBuffer.Write(packet.Data, 0, packet.Data.Length);
                                        }
                                        else
                                        {
                                            info.ReceiveId = 0;
                                            info.ReceiveBuffer = null;
                                        }
                                    }
                                    //end
                                    else if ((packet.MessageId & C_CHUNK_MASK) == C_CHUNK_END)
                                    {
                                        var any = false;
                                        if (info.ReceiveId == (packet.MessageId & 0xFFFFFFF) && info.ReceiveBuffer != null)
                                        {
                                            info.ReceiveBuffer.Write(packet.Data, 0, packet.Data.Length);
                                            packet.Data = info.ReceiveBuffer.ToArray();
                                            any = true;
                                        }

                                        info.ReceiveId = 0;
                                        info.ReceiveBuffer = null;

                                        if (any)
                                        {
                                            // if data is encrypted, decrypt it
                                            if (packet.IsEncryped)
                                                packet.Decrypt(m_crypter);

                                            // if data is compressed, decompress it
                                            if (packet.IsCompressed)
                                                packet.Decompress();

                                            processCommand(packet);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                OnClientCriticalError(new CriticalErrorEventArgs("Network error.", exception));

                if (Status == ClientStatus.Connected)
                {
                    var args = new ConnectionEventArgs(clientId, m_connectionParams.HostName, m_connectionParams.Port, ClientStatus.Disconnected, SelectedVersion, exception.Message);

                    // disconnect client
                    Disconnect();

                    // raize event
                    OnClientConnectionChanged(args);
                }
            }
        }

        private void processCommand(NetworkCommand command)
        {
            if (command.RequestID > 0)
            {
                using (LockManager.Lock(m_syncRecieveBuffer))
                {
                    if (m_syncRecieveBuffer.ContainsKey(command.RequestID))
                        m_syncRecieveBuffer[command.RequestID] = command;
                }

                using (LockManager.Lock(m_streamRecieveBuffer))
                {
                    if (m_streamRecieveBuffer.ContainsKey(command.RequestID))
                        m_streamRecieveBuffer[command.RequestID].Add(command);
                }
            }
            else
            {
                // add to input queue
                Enqueue(command);
            }
        }

        #endregion

        #region Timeout management

        private void checkUdpChannel()
        {
            checkUdpChannel(true, null);
        }

        private bool checkUdpChannel(bool checkInterval, NetworkClientInfo packet)
        {
            if (m_clientInfo == null)
                return false;

            if (!checkInterval || (ThreadManager.SyncTime - m_clientInfo.LastActivity) >= m_checkTimeout)
            {
                try
                {
                    sendMessage(NetworkCommand.EmptyData, 0, CommandEnum.Ping);
                }
                catch (Exception exception)
                {
                    while (!(exception is SocketException) && exception.InnerException != null)
                    {
                        exception = exception.InnerException;
                    }

                    var args = packet == null
                        ? new ConnectionEventArgs(0, m_connectionParams.HostName, m_connectionParams.Port, ClientStatus.Disconnected, SelectedVersion, exception.Message)
                        : new ConnectionEventArgs(packet.ClientID, packet.Address.ToString(), packet.Port, ClientStatus.Disconnected, SelectedVersion, exception.Message);

                    Disconnect();

                    // raize event
                    OnClientConnectionChanged(args);
                    return false;
                }
            }

            return true;
        }

        #endregion

        private void disconnectSocket()
        {
            if (m_clientInfo == null) return;

            try
            {
                m_clientInfo.UdpStream.Dispose();
            }
            catch { }
            m_clientInfo = null;
        }

        private void clientDisconnected(object sender, EventArgs e)
        {
            Disconnect();

            // raize event
            OnClientConnectionChanged(new ConnectionEventArgs(0, m_connectionParams.HostName, m_connectionParams.Port, ClientStatus.Disconnected, SelectedVersion));
        }

        #region IClientProxyConnection Members

        private ConnectionEventHandler e_clientConnection;
        public event ConnectionEventHandler ClientConnectionChanged
        {
            add => e_clientConnection += value;
            remove => e_clientConnection -= value;
        }
        private void OnClientConnectionChanged(ConnectionEventArgs args)
        {
            if (e_clientConnection != null)
            {
                try
                {
                    e_clientConnection(this, args);
                }
                catch (Exception exception)
                {
                    OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientConnectionChanged handler", exception));
                }
            }
        }

        #endregion

        #region IAQueueItemProcessor<NetworkCommand> Members

        public void Enqueue(NetworkCommand item)
        {
            if ((item.Command & CommandEnum.QueueFlag) == CommandEnum.Voice)
                m_dataQueue.EnqueueItemForce(item);
            else
                m_dataQueue.EnqueueItem(item);
        }

        public void Process(NetworkCommand item)
        {
            OnClientDataRecieved(new DataRecievedEventArgs(item));
        }

        #endregion

        #region IClientProxyEvents Members

        private DataRecievedEventHandler e_dataRecieved;
        public event DataRecievedEventHandler ClientDataRecieved
        {
            add => e_dataRecieved += value;
            remove => e_dataRecieved -= value;
        }
        private void OnClientDataRecieved(DataRecievedEventArgs args)
        {
            if (e_dataRecieved != null)
            {
                try
                {
                    e_dataRecieved(this, args);
                }
                catch (Exception exception)
                {
                    OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientDataRecieved handler", exception));
                }
            }
        }

        private INetworkClientEventHandler e_clientStatusChanged;
        public event INetworkClientEventHandler ClientStatusChanged
        {
            add => e_clientStatusChanged += value;
            remove => e_clientStatusChanged -= value;
        }
        private void OnClientStatusChanged(INetworkClientEventArgs args)
        {
            if (e_clientStatusChanged != null)
            {
                try
                {
                    e_clientStatusChanged(this, args);
                }
                catch (Exception exception)
                {
                    OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientStatusChanged handler", exception));
                }
            }
        }

        private EventHandler<CriticalErrorEventArgs> e_clientCriticalError;
        public event EventHandler<CriticalErrorEventArgs> ClientCriticalError
        {
            add => e_clientCriticalError += value;
            remove => e_clientCriticalError -= value;
        }
        private void OnClientCriticalError(CriticalErrorEventArgs args)
        {
            if (e_clientCriticalError != null)
            {
                try
                {
                    e_clientCriticalError(this, args);
                }
                catch { }
            }
        }

        #endregion

        #region IDisposable Members

        private bool m_disposed;

        public void Dispose()
        {
            m_disposed = true;
            Disconnect();
        }

        public bool IsDisposed => m_disposed;

        #endregion
    }
}
