namespace GALVETIX.Shared.Network.Audio
{
	/// <summary>
	/// A received RTP packet: the payload type (which codec) and the payload.
	/// </summary>
	public interface IRTPPacket
	{
		int PayloadType { get; }
		byte[] Payload { get; }
	}
}
