using System;

namespace GALVETIX.Shared.Network.Audio
{
	/// <summary>
	/// An RTP packet (RFC 3550) read from a datagram: the 12-byte header, the contributing source
	/// list, an optional header extension and optional padding around the payload.
	/// </summary>
	public class RTPPacket : IRTPPacket
	{
		private const int C_HEADER_SIZE = 12;
		private const int C_VERSION = 2;

		private RTPPacket(int payloadType, byte[] payload)
		{
			PayloadType = payloadType;
			Payload = payload;
		}

		public int PayloadType { get; }
		public byte[] Payload { get; }

		/// <summary>
		/// Null when the datagram is not an RTP version 2 packet or is cut short.
		/// </summary>
		public static RTPPacket Parse(byte[] data)
		{
			if (data == null || data.Length < C_HEADER_SIZE || (data[0] >> 6) != C_VERSION)
				return null;

			var padding = (data[0] & 0x20) != 0;
			var extension = (data[0] & 0x10) != 0;
			var csrcCount = data[0] & 0x0F;
			var payloadType = data[1] & 0x7F;

			var offset = C_HEADER_SIZE + csrcCount * 4;
			if (extension)
			{
				if (data.Length < offset + 4)
					return null;
				var words = (data[offset + 2] << 8) | data[offset + 3];
				offset += 4 + words * 4;
			}

			var end = data.Length;
			if (padding && end > offset)
				end -= data[end - 1];
			if (end < offset)
				return null;

			var payload = new byte[end - offset];
			Buffer.BlockCopy(data, offset, payload, 0, payload.Length);
			return new RTPPacket(payloadType, payload);
		}
	}
}
