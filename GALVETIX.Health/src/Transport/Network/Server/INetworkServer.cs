using System;

namespace GALVETIX.Health.Transport.Network.Server
{
	/// <summary>
	/// A health transport server: listens on a port, reports clients connecting and leaving and
	/// the data they send, and sends to chosen clients.
	/// </summary>
	public interface INetworkServer
	{
		bool EncryptData { get; set; }

		event ConnectionEventHandler ClientConnected;
		event DataRecievedEventHandler ServerDataRecieved;

		void Start(int port);
		void Stop();
		void SendMessage(byte[] data, ushort requestId, CommandEnum cmd, params int[] clients);
	}
}
