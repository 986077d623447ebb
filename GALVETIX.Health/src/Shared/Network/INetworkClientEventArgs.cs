/*
 * Carries the Client.INetworkClient that a client event concerns, set once in the constructor and
 * exposed read-only.
 */
using System;

namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// NetworkClient event arguments
	/// </summary>
	public class INetworkClientEventArgs : EventArgs
	{
		public INetworkClientEventArgs(Client.INetworkClient client)
		{
			m_client = client;
		}

		private Client.INetworkClient m_client;
		public Client.INetworkClient Client
		{
			get { return m_client; }
		}
	}
}
