/*
 * Connect opens the socket within a timeout, wraps it in a TcpNetworkStream, and starts the data
 * queue and a read task bound to that stream. The read task frames each packet, answers pings
 * itself, decrypts and decompresses, and routes by request id. Answers land in
 * m_syncRecieveBuffer, where SendMessageWithSyncAnswer polls for them; pushed data goes to
 * m_dataQueue, whose worker raises ClientDataRecieved. A lost connection, seen by the read task or
 * by the stream's Disconnected event, goes through connectionLost, which acts only for the current
 * stream, so a read task left from an earlier connection cannot tear down a newer one. Exceptions
 * from event handlers become ClientCriticalError.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using GALVETIX.Health;
using GALVETIX.Lock;
using GALVETIX.Shared.AsyncQueue;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Network.Client
{
    /// <summary>
    /// Client over a TCP connection. Every packet is a NetworkCommand: the 10-byte header (data
    /// length, request id, command and flags) and then the data. An answer comes back under the
    /// request id of its request; packets with request id 0 are pushed data, which goes through a
    /// queue to ClientDataRecieved (voice packets ahead of the others).
    /// </summary>
    public sealed class TcpNetworkClient : INetworkClient, IAQueueItemProcessor<NetworkCommand>, IDisposable
    {
        /// <summary>
        /// Encrypts outgoing data and decrypts incoming packets that carry the encrypted flag.
        /// </summary>
        private readonly ICrypter m_crypter;
        private NetworkConnectionParam m_connectionParams;
        private ClientStatus m_status = ClientStatus.Disconnected;
        private TcpNetworkStream m_stream;
        private IPEndPoint m_serverAddress;
        private IPEndPoint m_localAddress;
        /// <summary>
        /// Last request id given out; it wraps from 65535 to 1 and skips 0, because 0 marks pushed
        /// data.
        /// </summary>
        private ushort m_requestId;
        /// <summary>
        /// Started on each Connect and force-stopped on Disconnect, so pushed data still pending at
        /// a disconnect is dropped.
        /// </summary>
        private readonly AQueue<NetworkCommand> m_dataQueue;
        /// <summary>
        /// Maps a request id to its answer. A null value means the request is still waiting, and
        /// only ids present here are filled in. The dictionary is also the lock object for request
        /// ids.
        /// </summary>
        private readonly Dictionary<int, NetworkCommand> m_syncRecieveBuffer = new Dictionary<int, NetworkCommand>();

        public TcpNetworkClient(ICrypter crypter)
        {
            m_crypter = crypter;
            m_dataQueue = new AQueue<NetworkCommand>("Tcp Network Data", true, this);
        }

        #region Public properties

        /// <summary>
        /// Read on every send. Incoming packets are decrypted by their own flag, whatever this is
        /// set to.
        /// </summary>
        public bool EncryptData { get; set; } = true;

        public NetworkConnectionParam ConnectionParams => m_connectionParams;

        public ClientStatus Status
        {
            get => m_status;
            private set
            {
                // ClientStatusChanged is raised only on a real change of status.
                if (m_status != value)
                {
                    m_status = value;
                    OnClientStatusChanged(new INetworkClientEventArgs(this));
                }
            }
        }

        #endregion

        #region Connect / Disconnect

        public void Connect(NetworkConnectionParam connectionParams)
        {
            // Connecting a client that is already in use drops the old connection first.
            if (Status != ClientStatus.Disconnected)
                Disconnect();

            m_connectionParams = connectionParams;
            Status = ClientStatus.Connecting;
            Socket socket = null;
            try
            {
                var remoteEndPoint = connectionParams.GetEndPoint();
                socket = new Socket(remoteEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                socket.NoDelay = true;
                socket.ReceiveBufferSize = Settings.NetworkConfig.TcpReceiveBufferSize;
                socket.SendBufferSize = Settings.NetworkConfig.TcpSendBufferSize;

                // BeginConnect with a bounded wait applies TcpConnectTimeout; on timeout a
                // TimedOut SocketException is thrown and the catch disposes the socket.
                var connecting = socket.BeginConnect(remoteEndPoint, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(Settings.NetworkConfig.TcpConnectTimeout))
                    throw new SocketException((int)SocketError.TimedOut);
                // Throws the connect error, if there was one.
                socket.EndConnect(connecting);

                m_serverAddress = (IPEndPoint)socket.RemoteEndPoint;
                m_localAddress = (IPEndPoint)socket.LocalEndPoint;
                m_stream = new TcpNetworkStream(socket);
                m_stream.Disconnected += streamDisconnected;

                // The queue starts before the read task, because EnqueueItem drops items while the
                // queue's lists are null.
                m_dataQueue.StartQueue();
                // The read task keeps this stream, so later checks can tell it apart from the
                // stream of a newer connection.
                var stream = m_stream;
                ThreadManager.StartTask("TcpNetworkClient read", () => readLoop(stream));
                // Sends require Connected, so nothing can be sent until the stream and read task
                // exist.
                Status = ClientStatus.Connected;
            }
            catch (Exception exception)
            {
                // Any failure, timeout included, leaves the client Disconnected and is rethrown as
                // NetworkException.
                try { socket?.Dispose(); } catch { }
                m_stream = null;
                Status = ClientStatus.Disconnected;
                throw new NetworkException(exception.Message, exception);
            }
        }

        public void Disconnect()
        {
            if (Status == ClientStatus.Connected || Status == ClientStatus.Connecting)
            {
                // Clearing m_stream before the stream is disposed keeps the read loop's closing
                // errors unreported (the check in readLoop), and unsubscribing keeps the stream's
                // Disconnected event from reaching connectionLost. Disconnect itself never raises
                // ClientConnectionChanged.
                Status = ClientStatus.Disconnecting;
                m_dataQueue.StopForce();
                var stream = m_stream;
                m_stream = null;
                if (stream != null)
                {
                    stream.Disconnected -= streamDisconnected;
                    try { stream.Dispose(); } catch { }
                }
                Status = ClientStatus.Disconnected;
            }
        }

        /// <summary>
        /// Null once disconnected, though m_serverAddress keeps its last value.
        /// </summary>
        public IPEndPoint GetServerAddress() => m_stream == null ? null : m_serverAddress;

        public IPEndPoint GetLocalAddress() => m_stream == null ? null : m_localAddress;

        public void Dispose()
        {
            Disconnect();
            m_dataQueue.Dispose();
        }

        #endregion

        #region Send

        public void SendMessage(byte[] data, CommandEnum cmd)
        {
            // Request id 0: no answer is awaited.
            sendMessage(data, 0, cmd);
        }

        /// <summary>
        /// Sends under a new request id and waits for the packet with that id. Null when no answer
        /// comes within waitTime; throws when the connection is lost meanwhile.
        /// </summary>
        public NetworkCommand SendMessageWithSyncAnswer(byte[] data, CommandEnum cmd, TimeSpan waitTime)
        {
            ushort id;
            using (LockManager.Lock(m_syncRecieveBuffer))
            {
                // Takes the next id and skips ids still awaiting an answer: with m_requestId at
                // 65535 the next is 1, or 2 if 1 is still in the buffer.
                do
                {
                    m_requestId = m_requestId == ushort.MaxValue ? (ushort)1 : (ushort)(m_requestId + 1);
                }
                while (m_syncRecieveBuffer.ContainsKey(m_requestId));
                id = m_requestId;
                // Reserved before sending, so an answer that comes back at once still finds its
                // key.
                m_syncRecieveBuffer.Add(id, null);
            }

            NetworkCommand result = null;
            try
            {
                sendMessage(data, id, cmd);

                var sw = Stopwatch.StartNew();
                // Polls every 5 ms. With a zero waitTime the loop never runs and null is returned
                // right after the send.
                while (sw.Elapsed < waitTime)
                {
                    // A lost connection throws here instead of waiting out the timeout.
                    if (m_status != ClientStatus.Connected)
                        throw new SocketException((int)SocketError.ConnectionAborted);

                    using (LockManager.Lock(m_syncRecieveBuffer))
                    {
                        if (m_syncRecieveBuffer.TryGetValue(id, out result) && result != null)
                            break;
                    }
                    ThreadManager.Sleep(5);
                }
            }
            finally
            {
                // Always removed, so an answer that comes late is dropped by processCommand and
                // the id can be used again.
                using (LockManager.Lock(m_syncRecieveBuffer))
                {
                    m_syncRecieveBuffer.Remove(id);
                }
            }
            return result;
        }

        /// <summary>
        /// Data of 1024 bytes and more is compressed; data is encrypted (after compressing) when
        /// EncryptData is set, except for the transport's own (system) commands.
        /// </summary>
        private void sendMessage(byte[] data, ushort requestId, CommandEnum cmd)
        {
            var stream = m_stream;
            if (Status != ClientStatus.Connected || stream == null)
                throw new NetworkException("Cannot send message, client is not connected");

            // Commands with SystemFlag are never encrypted, even when EncryptData is set.
            var encrypt = EncryptData && (cmd & CommandEnum.SystemFlag) == 0;
            // 1023 bytes go as they are and 1024 are compressed. Compression comes before
            // encryption, matching readLoop, which decrypts first and then decompresses.
            var compress = data.Length >= 1024;
            if (compress)
                data = NetworkCommand.Compress(data);
            if (encrypt && data.Length > 0)
                data = m_crypter.Encrypt(data);

            // The header takes the final length after compressing and encrypting. It is marked
            // encrypted only if some data was actually encrypted, so empty data is never flagged.
            var header = NetworkCommand.GetPacketHeaderTcp(data.Length, requestId, cmd, encrypt && data.Length > 0, compress);
            try
            {
                // Pings and Force-queue commands use PostMessageForce, Voice-queue commands
                // PostMessageFast, and the rest PostMessage. Ping is matched on the whole value,
                // the others on the QueueFlag bits.
                if (cmd == CommandEnum.Ping || (cmd & CommandEnum.QueueFlag) == CommandEnum.Force)
                    stream.PostMessageForce(header, data);
                else if ((cmd & CommandEnum.QueueFlag) == CommandEnum.Voice)
                    stream.PostMessageFast(header, data);
                else
                    stream.PostMessage(header, data);
            }
            catch (Exception exception)
            {
                // Stream errors are wrapped as NetworkException, as in Connect.
                throw new NetworkException(exception.Message, exception);
            }
        }

        #endregion

        #region Receive

        /// <summary>
        /// Reads packet after packet until the connection closes or fails.
        /// </summary>
        private void readLoop(TcpNetworkStream stream)
        {
            try
            {
                // One header buffer serves every packet; it is parsed into a new NetworkCommand
                // before it is overwritten.
                var header = new byte[NetworkCommand.C_HEADER_SIZE];
                // Ends when the stream closes partway through a header or data block;
                // connectionLost follows.
                while (readExactly(stream, header, header.Length))
                {
                    var packet = new NetworkCommand(header, 0);
                    if (!readExactly(stream, packet.Data, packet.DataLenght))
                        break;

                    if (packet.Command == CommandEnum.Ping)
                    {
                        // A ping with a non-zero first byte asks for an answer.
                        if (packet.Data.Length > 0 && packet.Data[0] != 0)
                            stream.PostMessageForce(NetworkCommand.GetPacketHeaderTcp(0, 0, CommandEnum.Ping));
                        continue;
                    }

                    // The reverse of sendMessage: decrypt first, then decompress.
                    if (packet.IsEncryped)
                        packet.Decrypt(m_crypter);
                    if (packet.IsCompressed)
                        packet.Decompress();
                    processCommand(packet);
                }
            }
            catch (Exception exception)
            {
                // Errors are reported only for the current stream. After Disconnect, m_stream is
                // null or a newer stream, so the errors from closing it stay silent.
                if (m_stream == stream)
                    OnClientCriticalError(new CriticalErrorEventArgs("Network error.", exception));
            }
            // Runs both on a normal end and after an error.
            connectionLost(stream);
        }

        /// <summary>
        /// Read may return fewer bytes than asked: for a length of 10 it may read 4 and then 6.
        /// Returns false as soon as a read yields nothing, and true at once for a length of 0.
        /// </summary>
        private static bool readExactly(TcpNetworkStream stream, byte[] buffer, int length)
        {
            var offset = 0;
            while (offset < length)
            {
                var read = stream.Read(buffer, offset, length - offset);
                if (read <= 0)
                    return false;
                offset += read;
            }
            return true;
        }

        private void processCommand(NetworkCommand command)
        {
            // Answers with no waiting request, for example after a timeout, are dropped; they
            // never reach the queue.
            if (command.RequestID > 0)
            {
                using (LockManager.Lock(m_syncRecieveBuffer))
                {
                    if (m_syncRecieveBuffer.ContainsKey(command.RequestID))
                        m_syncRecieveBuffer[command.RequestID] = command;
                }
            }
            else
            {
                Enqueue(command);
            }
        }

        private void streamDisconnected(object sender, EventArgs e)
        {
            connectionLost((TcpNetworkStream)sender);
        }

        /// <summary>
        /// The server closed the connection or it failed: disconnect, and tell the listeners once.
        /// </summary>
        private void connectionLost(TcpNetworkStream stream)
        {
            // A stale stream or an earlier Disconnect ends this here, so the read loop and the
            // Disconnected event together raise ClientConnectionChanged only once.
            if (stream == null || m_stream != stream)
                return;
            Disconnect();
            OnClientConnectionChanged(new ConnectionEventArgs(0, m_connectionParams.HostName, m_connectionParams.Port, ClientStatus.Disconnected));
        }

        #endregion

        #region IAQueueItemProcessor<NetworkCommand> Members

        public void Enqueue(NetworkCommand item)
        {
            // Voice packets go to the force list, which the queue drains first, so they overtake
            // other pushed data; each kind keeps its own order.
            if ((item.Command & CommandEnum.QueueFlag) == CommandEnum.Voice)
                m_dataQueue.EnqueueItemForce(item);
            else
                m_dataQueue.EnqueueItem(item);
        }

        /// <summary>
        /// Runs on the queue's worker task, one packet at a time. A slow handler delays later
        /// packets but not the reading of the socket.
        /// </summary>
        public void Process(NetworkCommand item)
        {
            OnClientDataRecieved(new DataRecievedEventArgs(item));
        }

        #endregion

        #region Events

        public event EventHandler<ConnectionEventArgs> ClientConnectionChanged;
        private void OnClientConnectionChanged(ConnectionEventArgs args)
        {
            // Handler exceptions become ClientCriticalError, so they do not escape into the status
            // setter, the read loop or the queue worker.
            try
            {
                ClientConnectionChanged?.Invoke(this, args);
            }
            catch (Exception exception)
            {
                OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientConnectionChanged handler", exception));
            }
        }

        public event EventHandler<DataRecievedEventArgs> ClientDataRecieved;
        private void OnClientDataRecieved(DataRecievedEventArgs args)
        {
            try
            {
                ClientDataRecieved?.Invoke(this, args);
            }
            catch (Exception exception)
            {
                OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientDataRecieved handler", exception));
            }
        }

        public event EventHandler<INetworkClientEventArgs> ClientStatusChanged;
        private void OnClientStatusChanged(INetworkClientEventArgs args)
        {
            try
            {
                ClientStatusChanged?.Invoke(this, args);
            }
            catch (Exception exception)
            {
                OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientStatusChanged handler", exception));
            }
        }

        public event EventHandler<CriticalErrorEventArgs> ClientCriticalError;
        private void OnClientCriticalError(CriticalErrorEventArgs args)
        {
            try
            {
                // Exceptions from critical-error handlers are swallowed, which ends the chain.
                ClientCriticalError?.Invoke(this, args);
            }
            catch { }
        }

        #endregion
    }
}
