namespace GALVETIX.Health.Transport.Network.Client
{
	/// <summary>
	/// A health transport client, as its status events hand it out.
	/// </summary>
	public interface INetworkClient
	{
		ClientStatus Status { get; }
	}
}
