using System;
using System.Globalization;
using System.IO;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	/// <summary>
	/// Key part whose id is an int (site, peer, slot, CapMax element).
	/// </summary>
	public abstract class KeyBaseInt : Key<int>
	{
		protected KeyBaseInt()
		{
		}

		protected KeyBaseInt(int id) : base(id)
		{
		}

		public override void OnSerialize(BinaryWriter writer)
		{
			writer.Write(Id);
		}

		public override void Deserialize(BinaryReader reader)
		{
			Id = reader.ReadInt32();
		}

		/// <summary>
		/// Takes the id from its decimal text; text that is not a number throws FormatException.
		/// </summary>
		protected void LoadFromString(string value)
		{
			Id = int.Parse(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Takes the id from the first four bytes, little-endian as BinaryWriter writes it.
		/// </summary>
		protected void LoadFromArray(byte[] data)
		{
			Id = BitConverter.ToInt32(data, 0);
		}
	}
}
