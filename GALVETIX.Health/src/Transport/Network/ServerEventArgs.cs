/*
 * Two event argument classes. One carries an INetworkServer and the other an INetworkClient; each
 * is set once in the constructor and exposed read-only, so handlers can tell which server or
 * client raised the event.
 */
using System;

namespace GALVETIX.Health.Transport.Network
{
	/// <summary>
	/// Класс аргументов события 
	/// </summary>
	public class ServerEventArgs : EventArgs
	{
		#region Constructors

		public ServerEventArgs(Server.INetworkServer server)
		{
			m_server = server;
		}

		#endregion

		#region Properties

		private Server.INetworkServer m_server;
		public Server.INetworkServer Server
		{
			get { return m_server; }
		}

		#endregion
	}

	/// <summary>
	/// NetworkClient event arguments
	/// </summary>
	public class INetworkClientEventArgs : EventArgs
	{
		#region Constructors

		public INetworkClientEventArgs(Client.INetworkClient client)
		{
			m_client = client;
		}

		#endregion
		#region Properties

		private Client.INetworkClient m_client;
		public Client.INetworkClient Client
		{
			get { return m_client; }
		}

		#endregion
	}
}
