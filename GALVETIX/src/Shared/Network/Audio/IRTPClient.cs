namespace GALVETIX.Shared.Network.Audio
{
	/// <summary>
	/// The RTP client that received a packet (handed to the packet handler).
	/// </summary>
	public interface IRTPClient
	{
	}
}
