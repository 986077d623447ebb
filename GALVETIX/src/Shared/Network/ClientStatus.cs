namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// State of a client's connection to the monitoring server: the transport states, then the
	/// sign-in states above Connected.
	/// </summary>
	public enum ClientStatus
	{
		Disconnected,
		Connecting,
		Connected,
		Authenticated,
		Authorized,
		Disconnecting
	}
}
