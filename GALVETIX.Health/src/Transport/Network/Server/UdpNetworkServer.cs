/*
 * Runs a UDP message server on one shared socket. A chain of ReceiveAsync calls accepts connect
 * requests, negotiates the protocol version and registers each accepted peer as a
 * NetworkClientInfo keyed by client ID; later datagrams are matched to a peer by address and port.
 * Outgoing data may be compressed and encrypted, then posted as one packet or split into
 * 16000-byte blocks whose message IDs carry first, next and end flags in the top four bits, which
 * the receive path uses to reassemble the message. Received messages with a nonzero ID are
 * acknowledged, and a repeat of the previous ID is not processed again. A one-shot 10-second timer
 * rebinds a dead socket and pings idle clients, dropping those that fail; Stop notifies clients
 * before closing the socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Health.Transport.Network;
using GALVETIX.Health.Transport.Network.Client;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Utility;
using GALVETIX.Lock;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Logger;
using TimeSpan = System.TimeSpan;
namespace GALVETIX.Health.Transport.Network.Server
{
    public sealed class UdpNetworkServer : INetworkServer
    {
		/// <summary>
		/// Largest payload posted as one datagram; longer data is split into blocks of this size.
		/// </summary>
		private const int C_BLOCK_SIZE = 16000;
		/// <summary>
		/// Received datagrams shorter than this are ignored.
		/// </summary>
		private const int C_HEADER_SIZE = 10;
		/// <summary>
		/// Message IDs use only the low 28 bits; the top four bits carry the block flags below,
		/// read back through C_MULTI_MESSAGE_FLAG, which is declared long because its value does
		/// not fit in a positive int.
		/// </summary>
		private const int C_MESSAGE_ID_MASK = 0x0FFFFFFF;
		private const long C_MULTI_MESSAGE_FLAG = 0xF0000000L;
		private const int C_FIRST_MESSAGE_FLAG = 0x10000000;
		/// <summary>
		/// Intermediate blocks alternate between these two flags, so consecutive blocks of one
		/// message never carry the same full ID; the receiver's repeat check compares each ID with
		/// the previous one and would otherwise drop them.
		/// </summary>
		private const int C_NEXT_EVEN_MESSAGE_FLAG = 0x20000000;
		private const int C_NEXT_ODD_MESSAGE_FLAG = 0x30000000;
		private const int C_END_MESSAGE_FLAG = 0x40000000;
		private UdpClient m_client = null;
		/// <summary>
		/// Accepted peers keyed by ClientID; the dictionary is also the lock object for lookups and
		/// changes.
		/// </summary>
		private Dictionary<int, NetworkClientInfo> m_connectedClients = null;
        private NetworkServerStatus m_serverStatus = NetworkServerStatus.Stopped;
        private IPEndPoint m_serverEndPoint = null;
        private CancellationTokenSource m_cts = null;
        private ICrypter m_crypter = null;
        private bool m_encryptData = false;
        private int m_port = 0;
        private bool m_disposed = false;
        private ThreadManager.Timer m_testTimer = null;
		private int m_lastMessageId = 0;
		private readonly object m_syncMessageId = new object();
        /// <summary>
        /// maxClientConnections is used only as the dictionary's initial capacity.
        /// </summary>
        public UdpNetworkServer(int maxClientConnections, ICrypter crypter)
        {
            m_crypter = crypter;
            m_disposed = false;
            m_connectedClients = new Dictionary<int, NetworkClientInfo>(maxClientConnections);
            m_testTimer = ThreadManager.CreateTimer("UdpNetworkServer", testTimerElapsed);
            // A non-repeating timer restarted at the end of each tick, so ticks do not overlap.
            m_testTimer.AutoReset = false;
            m_testTimer.Interval = 10000;
        }
		public bool EncryptData
		{
			get { return m_encryptData; }
			set { m_encryptData = value; }
		}
        public NetworkServerStatus Status
        {
            get { return m_serverStatus; }
            // Every assignment raises StatusChanged, so Start and Stop announce each intermediate
            // state.
            private set
            {
                m_serverStatus = value;                
                OnServerStatusChanged(new ServerEventArgs(this));
            }
        }
		public int Port
		{
			get { return m_port; }
		}
		public int ConnectedClientsCount
		{
			get
			{ 
				using (LockManager.Lock(m_connectedClients))
				{
					return m_connectedClients.Count;
				}
			}
		}
		/// <summary>
		/// Returns null for an unknown ID; otherwise the endpoint of the client's UDP stream.
		/// </summary>
		public IPEndPoint GetClientAddress(int clientId)
		{
			NetworkClientInfo clientInfo = null;
			using (LockManager.Lock(m_connectedClients))
			{
				m_connectedClients.TryGetValue(clientId, out clientInfo);
			}
			if (clientInfo == null)
			{
				return null;
			}
			return clientInfo.UdpStream.EndPoint;
		}
		/// <summary>
		/// Throws unless Stopped; if opening the socket fails, the status falls back to Stopped and
		/// the exception is rethrown.
		/// </summary>
		public void Start(int port)
        {
            if(Status != NetworkServerStatus.Stopped)
            {
                throw new NetworkException(string.Format("Already worked, status: {0}", Status));
            }
            Status = NetworkServerStatus.Starting;

            try
            {
                // A fresh token source for each start, since Stop cancels and disposes the
                // previous one.
                m_cts = new CancellationTokenSource();

                m_port = port;
                m_serverEndPoint = new IPEndPoint(IPAddress.Any, m_port);
                
                openListener();            

                Status = NetworkServerStatus.Started;

                // Health checks begin only after the socket is listening.
                m_testTimer.Start();
            }
            catch
            {
                Status = NetworkServerStatus.Stopped;
                throw;
            }
        }
		/// <summary>
		/// Does nothing when already stopped. Clients are notified before the socket closes,
		/// because the notification goes out through that same socket.
		/// </summary>
		public void Stop()
		{
			if (Status == NetworkServerStatus.Stopped)
			{
				return;
			}
			try
			{
                DisconnectNotification disconnectNotification = new DisconnectNotification();
				List<KeyValuePair<int, NetworkClientInfo>> list;
				using(LockManager.Lock(m_connectedClients))
				{
					// Snapshot taken under the lock, so the sends below run without holding it.
					list = m_connectedClients.ToList();
				}
				foreach (KeyValuePair<int, NetworkClientInfo> client in list)
				{
					// A failure for one client is swallowed so the remaining clients are still
					// notified.
					try
                    {
                        SendMessageForce(
                            disconnectNotification.Render(client.Value.SelectedVersion),
                            0, disconnectNotification.Command, client.Key);
                        client.Value.UdpStream.ClearPendingData();
                        client.Value.UdpStream.Dispose();
					}
					catch
					{
					}
				}
				m_connectedClients.Clear();

				// Stopping is set only after the clients are gone; from this point the receive
				// callback ignores incoming datagrams.
				Status = NetworkServerStatus.Stopping;              

                m_testTimer.Stop();
                // With the token cancelled, the pending receive continuation is not scheduled once
                // the socket is closed.
                m_cts.Cancel();
                if(m_client != null)
                {
                    disconnectSocket(m_client);
                    m_client = null;
                }
                m_cts.Dispose();

                Status = NetworkServerStatus.Stopped;
			}
			catch
			{
				Status = NetworkServerStatus.Stopped;
				throw;
			}
		}
        /// <summary>
        /// Unknown IDs are ignored.
        /// </summary>
        public void ClearOutputQueue(int clientId)
		{
			using (LockManager.Lock(m_connectedClients))
			{
				NetworkClientInfo clientInfo;
				if (m_connectedClients.TryGetValue(clientId, out clientInfo))
				{
					clientInfo.UdpStream.ClearPendingData();
				}
			}
		}
		/// <summary>
		/// Unknown client IDs are skipped. Data of 1024 bytes or more is compressed first and then
		/// encrypted, unless the command has SystemFlag set or the data is empty, so the receiver
		/// decrypts before decompressing. All recipients share one message ID and header.
		/// </summary>
		public void SendMessage(byte[] data, ushort requestId, CommandEnum cmd, params int[] clients)
		{
			List<UdpNetworkStream> streams = new List<UdpNetworkStream>();
			using (LockManager.Lock(m_connectedClients))
			{
				foreach (int clientId in clients)
				{
					NetworkClientInfo ninfo;
					if (m_connectedClients.TryGetValue(clientId, out ninfo))
					{
						streams.Add(ninfo.UdpStream);
					}
				}
			}
			bool encrypto = m_encryptData && ((cmd & CommandEnum.SystemFlag) == 0);
			bool compress = data.Length >= 1024;
			if (compress)
			{
				data = NetworkCommand.Compress(data);
			}
			if (encrypto && data.Length > 0)
			{
				data = m_crypter.Encrypt(data);
			}
			int messageId = nextMessageId();
			// Single-packet path: the command's queue bits choose forced, fast (Voice) or normal
			// posting.
			if (data.Length <= C_BLOCK_SIZE)
			{
				byte[] header = NetworkCommand.GetPacketHeaderUdp(messageId, requestId, cmd, encrypto, compress);
				foreach (UdpNetworkStream stream in streams)
				{
					try
					{
						// A Ping is posted forced even when the stream reports it cannot write,
						// and only a Ping failure is rethrown; other send errors for a recipient
						// are swallowed.
						if (stream.CanWrite && cmd != CommandEnum.Ping)
						{
							if ((cmd & CommandEnum.QueueFlag) == CommandEnum.Force)
							{
								stream.PostMessageForce(messageId, header, data);
							}
							else if ((cmd & CommandEnum.QueueFlag) == CommandEnum.Voice)
							{
								stream.PostMessageFast(messageId, header, data);
							}
							else
							{
								stream.PostMessage(messageId, header, data);
							}
						}
						else if (cmd == CommandEnum.Ping)
						{
							stream.PostMessageForce(messageId, header, data);
						}
					}
					catch
					{
						if (cmd == CommandEnum.Ping)
						{
							throw;
						}
					}
				}
			}
			else
			{
				// Разбиваем сообщение на блоки
				int index = 0;
				int messageCount = 0;
				// Example with 40000 bytes: blocks of 16000, 16000 and 8000. The first gets
				// C_FIRST_MESSAGE_FLAG because index equals size only after the first copy; the
				// second gets C_NEXT_ODD_MESSAGE_FLAG because messageCount is already 1; the third
				// gets C_END_MESSAGE_FLAG. All three keep the same low 28 bits.
				while (index < data.Length)
				{
					int size = Math.Min(C_BLOCK_SIZE, data.Length - index);
					byte[] packet = new byte[size];
					Buffer.BlockCopy(data, index, packet, 0, packet.Length);
					index += size;
					int blockMessageId = messageId;
					if (index == size)
					{
						blockMessageId |= C_FIRST_MESSAGE_FLAG;
					}
					else if (index < data.Length)
					{
						if (messageCount % 2 == 0)
							blockMessageId |= C_NEXT_EVEN_MESSAGE_FLAG;
						else
							blockMessageId |= C_NEXT_ODD_MESSAGE_FLAG;
					}
					else
					{
						blockMessageId |= C_END_MESSAGE_FLAG;
					}
					messageCount++;
					byte[] header = NetworkCommand.GetPacketHeaderUdp(blockMessageId, requestId, cmd, encrypto, compress);
					foreach (UdpNetworkStream stream in streams)
					{
						try
						{
							// Blocks are always posted through PostMessage, whatever the command's
							// queue bits.
							if (stream.CanWrite)
							{
								stream.PostMessage(
									blockMessageId,
									header,
									packet);
							}
						}
						catch
						{ }
					}
				}
			}
		}
        /// <summary>
        /// Sends to one client without encryption or compression, posting every packet through
        /// PostMessageForce; throws if the client is not registered. Block splitting matches
        /// SendMessage, with lastMessageId acting as the block counter.
        /// </summary>
        public void SendMessageForce(byte[] data, ushort requestId, CommandEnum cmd, int client)
        {
            NetworkClientInfo ninfo;
            using (LockManager.Lock(m_connectedClients))
            {
                if (!m_connectedClients.TryGetValue(client, out ninfo))
                {
                    throw new Exception("Client disconnected");
                }
            }
			bool encrypto = false;
			bool compress = false;
            int messageId = nextMessageId(); 

            if (data.Length <= C_BLOCK_SIZE)
            {
                byte[] header = NetworkCommand.GetPacketHeaderUdp(messageId, requestId, cmd, encrypto, compress);
                ninfo.UdpStream.PostMessageForce(messageId, header, data);
            }
            else
            {
                // Разбиваем сообщение на блоки
                int index = 0;
                int lastMessageId = 0;
                while (index < data.Length)
                {
                    int size = Math.Min(C_BLOCK_SIZE, data.Length - index);
                    byte[] packet = new byte[size];
                    Buffer.BlockCopy(data, index, packet, 0, packet.Length);
                    index += size;
                    int blockMessageId = messageId;
                    if(index == size)
                    {
                        blockMessageId |= C_FIRST_MESSAGE_FLAG;
                         
                    }
                    else if(index < data.Length)
                    {
                        if(lastMessageId % 2 == 0)
                            blockMessageId |= C_NEXT_EVEN_MESSAGE_FLAG;
                        else
                            blockMessageId |= C_NEXT_ODD_MESSAGE_FLAG;
                    }
                    else
                    {
                        blockMessageId |= C_END_MESSAGE_FLAG;
                    }
                    lastMessageId++;
                    byte[] header = NetworkCommand.GetPacketHeaderUdp(blockMessageId, requestId, cmd, encrypto, compress);
                    ninfo.UdpStream.PostMessageForce(
                        blockMessageId,
                        header,
                        packet);
                }
            }
        }
		/// <summary>
		/// Returns false when the client is unknown or posting throws; true means only that the
		/// ping was posted, not that the client answered.
		/// </summary>
		public bool PingClient(int clientId)
		{
			try
			{
				NetworkClientInfo ninfo;
				using (LockManager.Lock(m_connectedClients))
                {
                    if (!m_connectedClients.TryGetValue(clientId, out ninfo))
                    {
                        return false;
                    }
				}
                //Ping test UDP 
                byte[] header = NetworkCommand.GetPacketHeaderTcp(0, 0, CommandEnum.Ping, false ,false);
                ninfo.UdpStream.PostMessageForce(nextMessageId(), header);
                return true;
			}
			catch
			{ }
			return false;
		}
        public void SetClientPingAck(int clientId, bool value)
        {
            
        }
        #region UDP

        /// <summary>
        /// Replaces any existing UdpClient, binds it to the server endpoint and starts receiving;
        /// on failure the new client is disposed and the exception rethrown.
        /// </summary>
        private void openListener()
        {
            try
            {
                if (m_client != null)
                {
                    try
                    {
                        m_client.Dispose();
                    }
                    catch
                    { }
                    m_client = null;
                }
                m_client = new UdpClient(m_serverEndPoint);
                configureUdpSocket(m_client);

                // Each completed receive runs clientRequestReceived, which arms the next one; this
                // call starts that chain.
                m_client.ReceiveAsync().ContinueWith(clientRequestReceived,m_cts.Token);
            }
            catch
            {
                if (m_client != null)
                {
                    try
                    {
                        m_client.Dispose();
                    }
                    catch
                    { }
                    m_client = null;
                }
                throw;
            }
        }
        /// <summary>
        /// A socket counts as working only if it exists and is bound; any exception counts as not
        /// working.
        /// </summary>
        private bool testListener()
        {
            try
            {
                if(m_client == null || m_client.Client == null)
                {
                    return false;
                }
                if (!m_client.Client.IsBound)
                {
                    return false;
                }
                return true;
            }
            catch
            { }
            return false;
        }
        /// <summary>
        /// Runs only while Started. The socket check and the client check each swallow their own
        /// errors, so a failure in one does not skip the other or the timer restart.
        /// </summary>
        private void testTimerElapsed()
        {
            if(Status == NetworkServerStatus.Started)
            {
                //Судя по логам могут ложаться сокеты в линуксе, и потом не востанавливаются. Пробуем 
                //поддерживать сокет в рабочем состоянии.
                try
                {
                    if(!testListener())
                    {
                        openListener();
                    }
                }
                catch
                { }
                       
                try
                {
                    testClients();
                }
                catch
                {
                }
                // Checked again because Stop may have run during the tick; the timer is restarted
                // only while still Started.
                if (Status == NetworkServerStatus.Started)
                {
                    m_testTimer.Start();
                }
            }
        }
        /// <summary>
        /// Works on a copy because checkUdpClient may disconnect clients, which removes them under
        /// the same lock.
        /// </summary>
        private void testClients()
        {
            List<NetworkClientInfo> clientList = new List<NetworkClientInfo>();
            using (LockManager.Lock(m_connectedClients))
            {
                clientList.AddRange(m_connectedClients.Values);
            }
            foreach (NetworkClientInfo client in clientList)
            {
                checkUdpClient(client);
            }
        }
        private void checkUdpClient(NetworkClientInfo info)
        {
            bool success = true;

            try
            {
                // A client heard from within the last 10 seconds is left alone; otherwise it is
                // pinged, and a failed ping or any exception disconnects it by force.
                if ((ThreadManager.SyncTime - info.LastActivity).TotalMilliseconds >= 10000)
                {
                    success = PingClient(info.ClientID);
                }
            }
            catch
            {
                success = false;
            }
            
            if (!success)
            {
                try
                {
                    DisconnectClient(info.ClientID, true);
                }
                catch
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// Applies the shared helper's settings, then buffer sizes from configuration, then
        /// optional settings whose failures are ignored.
        /// </summary>
        private void configureUdpSocket(UdpClient client)
        {
            IpHelper.ConfigureUdpSocket(client.Client);

            client.Client.ReceiveBufferSize = Settings.NetworkConfig.UdpReceiveBufferSize;
            client.Client.SendBufferSize = Settings.NetworkConfig.UdpSendBufferSize;

            var socket = client.Client;

            // Like IpHelper.ConfigureUdpSocket: where the platform rejects this control code
            // (it is Windows' SIO_UDP_CONNRESET) the socket stays as it is.
            try
            {
                socket.IOControl(
                    unchecked((int)0x9800000C),
                    new byte[4], null);
            }
            catch
            { }
            try
            {
                client.DontFragment = false;
            }
            catch
            { }

            // DontRoute is set only when the server is bound to a specific address rather than to
            // any address.
            if(!GALVETIX.Shared.Network.IpHelper.IsAny(m_serverEndPoint.Address))
            {
                try
                {
                    client.Client.SetSocketOption(SocketOptionLevel.Socket,
                    SocketOptionName.DontRoute, true);
                }
                catch
                { }
            }
        }
		/// <summary>
		/// Removes the client first so no other path finds it, then disposes the stream (force) or
		/// calls Disconnect on it. ClientConnected is raised with status Disconnected even for an
		/// unknown ID, with a null version in that case.
		/// </summary>
		public void DisconnectClient(int clientId, bool force)
		{
			NetworkClientInfo info = null;
			using (LockManager.Lock(m_connectedClients))
			{
				if (m_connectedClients.TryGetValue(clientId, out info))
				{
					m_connectedClients.Remove(clientId);
				}
			}
			if (info != null)
			{
				if(force)
                {
                    try
                    {
                        info.UdpStream.Dispose();
                    }
                    catch
                    { }
                }
                else
                {
                    try
                    {
                        info.UdpStream.Disconnect();   
                    }
                    catch
                    { }
                }                
			}
			OnClientConnected(new ConnectionEventArgs(clientId, 
                string.Empty, 
                0, 
                ClientStatus.Disconnected,
				info?.SelectedVersion,
                "Disconnected by server"));
		}
        #region Client handlers
        /// <summary>
        /// Continuation of each ReceiveAsync. While not stopping, it arms the next receive before
        /// handling this datagram, so a slow handler does not hold up reception; a failed or
        /// cancelled receive only re-arms.
        /// </summary>
        void clientRequestReceived(Task<UdpReceiveResult> task)
        {
            try
            {
                if(Status != NetworkServerStatus.Stopping && Status != NetworkServerStatus.Stopped)
                {
                    if (task.IsFaulted || task.IsCanceled)
                    {
                        m_client.ReceiveAsync().ContinueWith(clientRequestReceived, m_cts.Token);
                        return;
                    }
                    IPEndPoint endPoint = task.Result.RemoteEndPoint;
                    byte[] receivedd = task.Result.Buffer;
                    m_client.ReceiveAsync().ContinueWith(clientRequestReceived, m_cts.Token);

                    if (receivedd != null && receivedd.Length >= C_HEADER_SIZE)
                    {
                        NetworkCommand cmd = new NetworkCommand(receivedd, 0);
                        // Only a ConnectRequest creates a client; any other command is handled
                        // only if the sender's address and port match a registered client.
                        if (cmd.Command == CommandEnum.ConnectRequest)
                        {
                            //Новое подключение
                            var udpStream = new UdpNetworkStream(m_client, endPoint);
                            NetworkClientInfo clientInfo = new NetworkClientInfo(udpStream, endPoint.Address, endPoint.Port);
                            udpStream.Disconnected += clientDisconnected;
                            // Собираем данные запроса на подключение
                            // Отвечаем
                            ConnectRequest request = new ConnectRequest(cmd.Data);
                            ConnectResponse connectReponse;
                            bool accepted = true;
                            // If the requested version lies within MinProtocolVersion to
                            // ProtocolVersion, it is used unchanged. Otherwise, if the client's
                            // MinVersion lies in that range, the server's own version is offered;
                            // failing both, the request is rejected. Example: server range 1.0 to
                            // 2.0, client Version 3.0 and MinVersion 1.5 gives an accepted reply
                            // with 2.0.
                            if (request.Version >= Settings.MinProtocolVersion && request.Version <= Settings.ProtocolVersion)
                            {
                                connectReponse = new ConnectResponse(request.Version, true, (ushort)((IPEndPoint)clientInfo.UdpStream.Client.Client.LocalEndPoint).Port);
                            }
                            else if (request.MinVersion <= Settings.ProtocolVersion && request.MinVersion >= Settings.MinProtocolVersion)
                            {
                                connectReponse = new ConnectResponse(Settings.ProtocolVersion, true, (ushort)((IPEndPoint)clientInfo.UdpStream.Client.Client.LocalEndPoint).Port);
                            }
                            else
                            {
                                connectReponse = new ConnectResponse(Settings.ProtocolVersion, false, (ushort)((IPEndPoint)clientInfo.UdpStream.Client.Client.LocalEndPoint).Port);
                                accepted = false;
                            }
                            // The reply is posted with message ID 0 before the client is
                            // registered; it reports the shared socket's local port.
                            udpStream.PostMessageForce(0, NetworkCommand.GetPacketHeaderUdp(0, 0, connectReponse.Command, false, false), connectReponse.Render());
                            // The client is held to exactly the version sent in the reply,
                            // accepted or not.
                            clientInfo.SelectedVersion = connectReponse.Version;
                            //Подключаем только версию которая была отправлена.
                            if (accepted)
                            {
                                connectClient(clientInfo);
                            }
                            else
                            {
                                udpStream.Dispose();
                            }
                        }
                        else
                        {
                            NetworkClientInfo clientInfo = null;
                            using (LockManager.Lock(m_connectedClients))
                            {
								// Linear scan over all clients to find the sender's address and
								// port.
								clientInfo = m_connectedClients.Values.FirstOrDefault(x => x.Address.Equals(endPoint.Address) && x.Port == endPoint.Port);
                            }
                            if (clientInfo != null)
                            {
                                dataRecieved(task, clientInfo);
                            }
                        }
						// Dumps the raw bytes of every datagram that passed the size check,
						// connect requests included.
						if (Tracer.IsTrace("HEALTH"))
						{
							Tracer.Write("HEALTH", "RECEIVE", endPoint.ToString(), receivedd.ArrayToHex(), cmd.Dump());
						}
					}
                }
            }
            catch(Exception err)
            {
                OnCriticalError(new CriticalErrorEventArgs(err.Message, err));
            }
        }
        private void connectClient(NetworkClientInfo packet)
        {
            try
            {
                using (LockManager.Lock(m_connectedClients))
                {
                    m_connectedClients.Add(packet.ClientID, packet);
                }
                OnClientConnected(new ConnectionEventArgs(packet.ClientID,
                    packet.Address.ToString(),
                    packet.Port,
                    ClientStatus.Connected,
					packet.SelectedVersion));
            }
            catch (Exception e)
            {
                OnCriticalError(new CriticalErrorEventArgs(e.Message, e));
            }
        }
        private void dataRecieved(Task<UdpReceiveResult> task, NetworkClientInfo info)
        {
            try
            {
                if (info == null)
                {
                    throw new NetworkException("Invalid state object");
                }

                if (info.UdpStream.Client == null)
                {
                    return;
                }
                try
                {
                    // The task has already completed when this runs, so Wait returns at once; a
                    // cancelled receive ends handling quietly.
                    task.Wait();
                    if (task.Status == TaskStatus.Faulted)
                    {
                        if (task.Exception.InnerExceptions.Any(x => x is TaskCanceledException))
                        {
                            return;
                        }
                        throw task.Exception;
                    }

                    IPEndPoint endPoint = task.Result.RemoteEndPoint;
                    byte[] data = task.Result.Buffer;
                    // Datagrams whose endpoint differs from the client's stream endpoint are
                    // ignored.
                    if (!endPoint.Address.Equals(info.UdpStream.EndPoint.Address)
						|| !endPoint.Port.Equals(info.UdpStream.EndPoint.Port))
					{
                        //Фигня какая-то
                        return;
                    }
                    if (data != null && data.Length >= C_HEADER_SIZE)
                    {
						// Any datagram of at least header size counts as activity and postpones
						// the timer's ping of this client.
						info.LastActivity = ThreadManager.SyncTime;
                        NetworkCommand cmd = new NetworkCommand(data, info.ClientID);
                        
                        // A DeliveryAck releases the matching pending message on the stream and is
                        // not itself acknowledged.
                        if (cmd.Command == CommandEnum.DeliveryAck)
                        {
                            info.UdpStream.DeliveryAck(cmd.MessageId, "dataRecieved");
                        }
                        else if (cmd.MessageId > 0)
                        {
                            //Пролучил сообщение, надо подтвердить
                            byte[] headerDelivery = NetworkCommand.GetPacketHeaderUdp(cmd.MessageId, 0, CommandEnum.DeliveryAck, false, false);
                            // The acknowledgement carries the received ID in its header but is
                            // posted under ID 0.
                            info.UdpStream.PostMessageForce(0, headerDelivery, NetworkCommand.EmptyData);
                            // A repeat of the previous ID is acknowledged again but not processed
                            // again; only the most recent ID is remembered.
                            if (info.LastMessageId == cmd.MessageId)
                            {
                                return;
                            }
                            info.LastMessageId = cmd.MessageId;
                        }
                        if(cmd.Command == CommandEnum.Ping)
                        {
                            // The first data byte requests an answer: a nonzero byte gets a Ping
                            // back, while empty data or a zero byte gets none.
                            bool needPingAck = cmd.Data.Length > 0 && cmd.Data[0] != 0;
                            if (needPingAck)
                            {
                                byte[] headerPing = NetworkCommand.GetPacketHeaderTcp(0, 0, CommandEnum.Ping, false, false);
                                info.UdpStream.PostMessageForce(nextMessageId(), headerPing);
                            }
                        }
                        else if (cmd.Command == CommandEnum.DisconnectNotification)
                        {
                            // A client's own disconnect closes the stream through Disconnect
                            // rather than Dispose.
                            DisconnectClient(cmd.ClientID, false);
                        }
                        else if ((cmd.Command & CommandEnum.SystemFlag) == 0)
                        {
							// Only non-system commands reach here; the top four ID bits say
							// whether this is a whole message or one of its blocks.
							long check = (cmd.MessageId & C_MULTI_MESSAGE_FLAG);
                            if (check == 0)
                            {
                                //Одно пакетное сообщение
                                if (cmd.IsEncryped)
                                {
                                    // Decryption comes before decompression, the reverse of the
                                    // order used when sending.
                                    cmd.Decrypt(m_crypter);
                                }
                                if (cmd.IsCompressed)
                                {
                                    cmd.Decompress();
                                }
                                OnServerDataReceived(new DataRecievedEventArgs(cmd));
                            }
							else if (check == C_FIRST_MESSAGE_FLAG)
							{
								//Первое сообщение из серии сообщений
								info.ReceiveId = (cmd.MessageId & C_MESSAGE_ID_MASK);
                                // A first block always starts a new buffer, discarding any
                                // unfinished one.
                                info.ReceiveBuffer = new System.IO.MemoryStream();
								info.ReceiveBuffer.Write(cmd.Data, 0, cmd.Data.Length);
							}
							else if (check == C_NEXT_ODD_MESSAGE_FLAG || check == C_NEXT_EVEN_MESSAGE_FLAG)
							{
								//Промежуточное блоковое сообшение
								if (info.ReceiveId == (cmd.MessageId & C_MESSAGE_ID_MASK) && info.ReceiveBuffer != null)
								{
									info.ReceiveBuffer.Write(cmd.Data, 0, cmd.Data.Length);
								}
								else
								{
									// A block whose base ID does not match the collection in
									// progress abandons it, so the later end block finds no buffer
									// and is dropped.
									info.ReceiveId = 0;
									info.ReceiveBuffer = null;
								}
							}
							else if (check == C_END_MESSAGE_FLAG)
                            {
                                //Последний пакет из серии сообщений
                                bool needProcess = false;
                                if (info.ReceiveId == (cmd.MessageId & C_MESSAGE_ID_MASK) && info.ReceiveBuffer != null)
                                {
                                    info.ReceiveBuffer.Write(cmd.Data, 0, cmd.Data.Length);
                                    // The reassembled bytes replace the last block's data, and the
                                    // flags in that block's header decide decryption and
                                    // decompression for the whole message.
                                    cmd.Data = info.ReceiveBuffer.ToArray();
                                    needProcess = true;
                                }
                                // Collection state is cleared whether or not the message was
                                // complete.
                                info.ReceiveId = 0;
                                info.ReceiveBuffer = null;
                                if (needProcess)
                                {
                                    if (cmd.IsEncryped)
                                    {
                                        cmd.Decrypt(m_crypter);
                                    }
                                    if (cmd.IsCompressed)
                                    {
                                        cmd.Decompress();
                                    }
                                    OnServerDataReceived(new DataRecievedEventArgs(cmd));
                                }
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    // Errors after Stop has begun are ignored; while Started, the client is
                    // disposed, removed and reported as disconnected with the error text and stack
                    // trace.
                    if (Status == NetworkServerStatus.Started)
                    {
                        ConnectionEventArgs args = new ConnectionEventArgs(info.ClientID, 
                            info.Address.ToString(),
                            info.Port,
                            ClientStatus.Disconnected,
							info.SelectedVersion,
                            error.Message + Environment.NewLine + error.StackTrace);
                        using (LockManager.Lock(m_connectedClients))
                        {
                            try
                            {
                                info.UdpStream.Dispose();
                                m_connectedClients.Remove(info.ClientID);
                            }
                            catch { }
                        }
                        OnClientConnected(args);
                    }
                }
            }
            catch (Exception error)
            {
                OnCriticalError(new CriticalErrorEventArgs(error.Message, error));
            }
        }
        /// <summary>
        /// Disposes the UdpClient and then its underlying socket, ignoring errors from either.
        /// </summary>
        private void disconnectSocket(UdpClient client)
        {
            if (client == null)
            {
                return;
            }

            try
            {
                client.Dispose();
            }
            catch
            { }
            try
            {
                client.Client?.Dispose();
            }
            catch
            { }
        }
        /// <summary>
        /// Handles a stream's Disconnected event, but only while Started. The client is found by
        /// stream reference; IDs start at 1, so 0 means the stream was not registered and nothing
        /// is reported.
        /// </summary>
        private void clientDisconnected(object sender, EventArgs e)
        {
            if (Status == NetworkServerStatus.Started)
            {
                int clientId = 0;
                Version procotolVersion = null;
                UdpNetworkStream tcpClient = sender as UdpNetworkStream;
                if (tcpClient == null)
                {
                    return;
                }
                using (LockManager.Lock(m_connectedClients))
                {
                    foreach (var pair in m_connectedClients)
                    {
                        if (pair.Value.UdpStream == tcpClient)
                        {
                            clientId = pair.Key;
                            procotolVersion = pair.Value.SelectedVersion;
                            break;
                        }
                    }
                    if (clientId != 0)
                    {
                        m_connectedClients.Remove(clientId);
                    }
                }
                if (clientId == 0)
                {
                    return;
                }
                try
                {
                    tcpClient.Dispose();
                }
                catch
                { }
                OnClientConnected(new ConnectionEventArgs(clientId, string.Empty, 0,
                    ClientStatus.Disconnected,
					procotolVersion,
                    "Network: Connection lost"));
            }
        }
        #endregion
		/// <summary>
		/// Returns values from 1 to 0x0FFFFFFF and wraps back to 1, so an ID is never 0 and never
		/// sets the four flag bits.
		/// </summary>
		private int nextMessageId()
		{
			using (LockManager.Lock(m_syncMessageId))
			{
				if (m_lastMessageId == C_MESSAGE_ID_MASK)
				{
					m_lastMessageId = 1;
				}
				else
				{
					m_lastMessageId++;
				}
				return m_lastMessageId;
			}
		}
        #region Events
        public event ConnectionEventHandler ClientConnected;
        /// <summary>
        /// Also reports disconnects, through ClientStatus.Disconnected. Exceptions from a handler
        /// are passed to CriticalError instead of propagating into the receive or timer thread.
        /// </summary>
        private void OnClientConnected(ConnectionEventArgs args)
        {
            if (ClientConnected != null)
            {
                try
                {
                    ClientConnected(this, args);
                }
                catch (Exception error)
                {
                    OnCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientConnected handler", error));
                }
            }
        }

        public event DataRecievedEventHandler ServerDataRecieved;
        private void OnServerDataReceived(DataRecievedEventArgs e)
        {
            if (ServerDataRecieved != null)
            {
                try
                {
                    ServerDataRecieved(this, e);
                }
                catch (Exception error)
                {
                    OnCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ServerDataReceived handler", error));
                }
            }
        }

        public event ServerEventHandler StatusChanged;
        private void OnServerStatusChanged(ServerEventArgs args)
        {
            if (StatusChanged != null)
            {
                try
                {
                    StatusChanged(this, args);
                }
                catch (Exception error)
                {
                    OnCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ServerStatusChanged handler", error));
                }
            }
        }

        public event EventHandler<CriticalErrorEventArgs> CriticalError;
        /// <summary>
        /// Exceptions from CriticalError handlers are swallowed, since there is no further place to
        /// report them.
        /// </summary>
        private void OnCriticalError(CriticalErrorEventArgs args)
        {
            if (CriticalError != null)
            {
                try
                {
                    CriticalError(this, args);
                }
                catch
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// Marks the server disposed and then stops it; Stop returns at once if the server is
        /// already stopped.
        /// </summary>
        public void Dispose()
        {
            m_disposed = true;
            Stop();
        }
        public bool IsDisposed { get { return m_disposed; } }
    }
}
