namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// Kind of server that answers a client (sent as a byte in the server description).
	/// </summary>
	public enum ServerTypes : byte
	{
		MonitoringServer = 1
	}
}
