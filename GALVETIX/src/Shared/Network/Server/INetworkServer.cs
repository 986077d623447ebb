namespace GALVETIX.Shared.Network.Server
{
	/// <summary>
	/// The network server that a signed-in user's connection belongs to (the clients name it only
	/// in the user-disconnected event).
	/// </summary>
	public interface INetworkServer
	{
	}
}
