/*
 * Holds the per-connection state for one network client: the stream it uses, its remote address
 * and port, and a unique ID. It also holds the bookkeeping the server updates while receiving. The
 * UDP server creates one for each accepted connect request. It reads LastActivity to decide when
 * to ping, uses LastMessageId to skip repeated messages, and uses ReceiveId with ReceiveBuffer to
 * reassemble a message split into blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GALVETIX.Health.Utility;
using GALVETIX.Lock;

namespace GALVETIX.Health.Transport.Network.Client
{
	/// <summary>
	/// Класс передачи информации о подключенном клиенте
	/// </summary>
    internal class NetworkClientInfo
	{
        #region Fields
        /// <summary>
        /// Shared by all instances. IDs start at 1, and the UDP server uses 0 to mean that no
        /// registered client matched.
        /// </summary>
        private static int m_uniqueClientID = 1;
        private static object m_uniqueClientIDSync = new object();
        /// <summary>
        /// Only one of the two streams is set, depending on which constructor ran; the other stays
        /// null.
        /// </summary>
        private TcpNetworkStream m_tcpStream = null;
        private UdpNetworkStream m_udpStream = null;
        private byte[] m_headerBuffer = null;
        /// <summary>
        /// Full ID of the last acknowledged message, flag bits included; a message arriving with
        /// the same ID is acknowledged again but not processed again.
        /// </summary>
        private int m_lastMessageId = 0;
        /// <summary>
        /// Base ID, with the flags masked off, of the multi-block message being collected into
        /// ReceiveBuffer; 0 and a null buffer mean no collection is in progress.
        /// </summary>
        private int m_receiveId = 0;
        private MemoryStream m_receiveBuffer = null;
		private int m_clientId = 0;
		private IPAddress m_address = IPAddress.None;
		private int m_port = 0;
		/// <summary>
		/// Starts at construction time, so a new client gets the server's full 10-second idle
		/// window before its first ping.
		/// </summary>
		private TimeSpan m_lastActivity = ThreadManager.SyncTime;
        private bool m_allowPingAck = true;
        #endregion
        /// <summary>
        /// Defaults to 1.0; the UDP server overwrites it with the version it sent in its connect
        /// response.
        /// </summary>
        public Version SelectedVersion { get; set; } = new Version(1, 0);
        #region Constructor
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="stream">Сетевой поток TCP</param>
        public NetworkClientInfo(TcpNetworkStream stream, IPAddress address, int port)
		{
			m_clientId = nextClientId();
            m_tcpStream = stream;
			m_address = address;
			m_port = port;
            m_headerBuffer = new byte[10];
			
		}

        public NetworkClientInfo(UdpNetworkStream stream, IPAddress address, int port)
        {
            m_clientId = nextClientId();
            m_udpStream = stream;
            m_address = address;
            m_port = port;
            m_headerBuffer = new byte[10];
        }
        #endregion
        /// <summary>
        /// Формирование уникального порядкого номера подключения
        /// </summary>
        /// <returns></returns>
        private static int nextClientId()
		{
			int id;
			// Read and increment happen under one lock, so two constructors running at once cannot
			// receive the same ID.
			using (LockManager.Lock(m_uniqueClientIDSync))
			{
				id = m_uniqueClientID;
				m_uniqueClientID++;
			}
			return id;
		}
        #region Properties
        internal TcpNetworkStream TcpStream
        {
            get 
            {
                return m_tcpStream;
            }
        }
        internal UdpNetworkStream UdpStream
        {
            get { return m_udpStream; }
        }
        internal byte[] HeaderBuffer
        {
            get { return m_headerBuffer; }
        }
        public int ReceiveId
        {
            get { return m_receiveId; }
            set { m_receiveId = value; }
        }
        public MemoryStream ReceiveBuffer
        {
            get { return m_receiveBuffer; }
            set { m_receiveBuffer = value; }
        }
		public int LastMessageId
		{
			get { return m_lastMessageId; }
			set { m_lastMessageId = value; }
		}
		/// <summary>
		/// Время последней активности
		/// </summary>
		public TimeSpan LastActivity
		{
			get
			{
				return m_lastActivity;
			}
			set
			{
				m_lastActivity = value;
			}
		}

		/// <summary>
		/// Уникальный ID подключения
		/// </summary>
		public int ClientID
		{
			get
			{
				return m_clientId;
			}
			internal set
			{
				m_clientId = value;
			}
		}
		/// <summary>
		/// Адрес клиента
		/// </summary>
		public IPAddress Address
		{
			get
			{
				return m_address;
			}
		}
		/// <summary>
		/// Порт клиента
		/// </summary>
		public int Port
		{
			get
			{
				return m_port;
			}
		}
        /// <summary>
        /// Доступность ответа на проверку работоспособности клиента.
        /// </summary>
        public bool AllowPingAck 
        { 
            get
            {
                return m_allowPingAck;
            }
            set
            {
                m_allowPingAck = value;
            }
        }
        /// <summary>
        /// For compatibility with old version of protocol
        /// Sets the de/encryption mechanism to suit the early implementation of the protocol
        /// </summary>
        public bool CompatibilityEncryptionOrder { get; set; }
        #endregion
    }
}
