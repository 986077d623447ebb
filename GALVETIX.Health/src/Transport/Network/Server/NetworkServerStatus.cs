namespace GALVETIX.Health.Transport.Network.Server
{
	/// <summary>
	/// State of a health transport server.
	/// </summary>
	public enum NetworkServerStatus
	{
		Stopped,
		Starting,
		Started,
		Stopping
	}
}
