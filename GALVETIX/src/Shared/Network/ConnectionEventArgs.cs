using System;

namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// A client's connection changed: which client, to which host, and its status now.
	/// </summary>
	public class ConnectionEventArgs : EventArgs
	{
		public ConnectionEventArgs(int clientId, String hostName, int port, ClientStatus status)
		{
			m_clientId = clientId;
			m_hostName = hostName;
			m_port = port;
			m_status = status;
		}

		private String m_hostName = String.Empty;
		public String HostName
		{
			get { return m_hostName; }
		}

		private int m_port;
		public int Port
		{
			get { return m_port; }
		}

		private ClientStatus m_status = ClientStatus.Disconnected;
		public ClientStatus Status
		{
			get { return m_status; }
		}

		private int m_clientId;
		public int ClientId
		{
			get { return m_clientId; }
		}
	}
}
