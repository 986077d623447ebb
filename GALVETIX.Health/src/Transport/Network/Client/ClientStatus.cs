namespace GALVETIX.Health.Transport.Network.Client
{
	/// <summary>
	/// State of a health client's connection.
	/// </summary>
	public enum ClientStatus
	{
		Disconnected,
		Connecting,
		Connected,
		Disconnecting
	}
}
