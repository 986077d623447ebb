/*
 * Describes a network client's connection state for event handlers: client id, host, port,
 * ClientStatus, version and an optional reason. Dump turns these into one line of text for logs.
 */
using System;
using System.Text;
using GALVETIX.Health.Transport.Network.Client;

namespace GALVETIX.Health.Transport.Network
{
	public class ConnectionEventArgs : EventArgs
	{
		#region Constructor
		public ConnectionEventArgs(int clientId, String hostName, int port, ClientStatus status, Version version)
		{
			m_clientId = clientId;
			m_hostName = hostName;
			m_port = port;
			m_status = status;
			m_version = version;
		}

		/// <summary>
		/// Reason is set only through this overload; with the other constructor it stays null.
		/// </summary>
		public ConnectionEventArgs(int clientId, String hostName, int port, ClientStatus status, Version version, String reason)
			: this(clientId, hostName, port, status, version)
		{
			m_reason = reason;
		}
		#endregion
		#region Properties

		/// <summary>
		/// The constructor overwrites this empty-string initializer, so HostName returns whatever
		/// was passed in, including null.
		/// </summary>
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

		private string m_reason;
		public string Reason
		{
			get { return m_reason; }
		}

		private int m_clientId;
		public int ClientId
		{
			get { return m_clientId; }
		}

		private Version m_version;
		public Version Version
		{
			get { return m_version; }
		}

		/// <summary>
		/// Version is left out. A null reason prints as empty quotes, e.g. "Client id = 3 Status
		/// Disconnected Reason: '' Host srv:5000".
		/// </summary>
		public String Dump()
		{
			var builder = new StringBuilder();
			builder.Append("Client ");
			builder.Append("id = ");
			builder.Append(m_clientId);
			builder.Append(" Status ");
			builder.Append(m_status);
			builder.Append(" Reason: '");
			builder.Append(m_reason);
			builder.Append("' Host ");
			builder.Append(m_hostName);
			builder.Append(":");
			builder.Append(m_port);
			return builder.ToString();
		}

		#endregion
	}
}
