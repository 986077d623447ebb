/*
 * Carries the two slot RSSI values reported for one site and peer, either of which may be missing.
 * They are written as the two ids followed, for each value, by a presence flag and, when set, a
 * 4-byte float.
 */
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus
{
	public struct RssiStatusResult : ISerializableObject
	{
		public uint SiteId { get; private set; }

		public uint PeerId { get; private set; }

		public float? Rssi1 { get; private set; }

		public float? Rssi2 { get; private set; }

		public RssiStatusResult(uint siteId, uint peerId,
			float? rssi1,
			float? rssi2)
		{
			SiteId = siteId;
			PeerId = peerId;
			Rssi1 = rssi1;
			Rssi2 = rssi2;
		}

		/// <summary>
		/// this() zeroes the fields first, so a value whose flag is false stays null.
		/// </summary>
		public RssiStatusResult(BinaryReader reader)
			: this()
		{
			Deserialize(reader);
		}

		/// <summary>
		/// Sizes: 10 bytes with both values missing, 14 with one, 18 with both.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			writer.Write(SiteId);
			writer.Write(PeerId);
			var hasValue = Rssi1.HasValue;
			writer.Write(hasValue);
			if (hasValue)
				writer.Write(Rssi1.Value);
			var hasValue1 = Rssi2.HasValue;
			writer.Write(hasValue1);
			if (hasValue1)
				writer.Write(Rssi2.Value);
		}

		public void Deserialize(BinaryReader reader)
		{
			SiteId = reader.ReadUInt32();
			PeerId = reader.ReadUInt32();
			if (reader.ReadBoolean())
				Rssi1 = reader.ReadSingle();
			if (reader.ReadBoolean())
				Rssi2 = reader.ReadSingle();
		}
	}
}
