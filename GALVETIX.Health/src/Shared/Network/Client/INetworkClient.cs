using System;
using System.Net;

namespace GALVETIX.Shared.Network.Client
{
	/// <summary>
	/// A client connection to a server that exchanges NetworkCommand packets: one-way messages,
	/// requests that wait for the answer with the same request id, and pushed data.
	/// </summary>
	public interface INetworkClient
	{
		ClientStatus Status { get; }
		NetworkConnectionParam ConnectionParams { get; }
		bool EncryptData { get; set; }

		event EventHandler<ConnectionEventArgs> ClientConnectionChanged;
		event EventHandler<INetworkClientEventArgs> ClientStatusChanged;
		event EventHandler<CriticalErrorEventArgs> ClientCriticalError;
		event EventHandler<DataRecievedEventArgs> ClientDataRecieved;

		void Connect(NetworkConnectionParam connectionParams);
		void Disconnect();
		void SendMessage(byte[] data, CommandEnum cmd);
		NetworkCommand SendMessageWithSyncAnswer(byte[] data, CommandEnum cmd, TimeSpan waitTime);
		IPEndPoint GetServerAddress();
		IPEndPoint GetLocalAddress();
	}
}
