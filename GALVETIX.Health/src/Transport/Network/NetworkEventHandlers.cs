/*
 * Declares delegate signatures for connection, received-data, client and server events, each
 * taking the sender and its matching event-arguments type.
 */
namespace GALVETIX.Health.Transport.Network
{
	public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs args);

	public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

	public delegate void INetworkClientEventHandler(object sender, INetworkClientEventArgs args);

	public delegate void ServerEventHandler(object sender, ServerEventArgs args);
}
