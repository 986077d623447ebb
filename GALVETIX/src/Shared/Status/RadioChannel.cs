using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// One channel of a radio zone: its number and its name. Written in the zone's binary form
	/// with the id as Int16, like the zone's own id.
	/// </summary>
	public class RadioChannel : ISerializableObject, IEquatable<RadioChannel>
	{
		public int Id { get; set; }
		public string Name { get; set; } = string.Empty;

		public RadioChannel()
		{
		}

		public RadioChannel(RadioChannel source)
		{
			Id = source.Id;
			Name = source.Name;
		}

		public RadioChannel(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write((Int16)Id);
			writer.Write(Name ?? string.Empty);
		}

		public void Deserialize(BinaryReader reader)
		{
			Id = reader.ReadInt16();
			Name = reader.ReadString();
		}

		public bool Equals(RadioChannel other)
		{
			return other != null && Id == other.Id && Name == other.Name;
		}

		public override bool Equals(object obj) => Equals(obj as RadioChannel);

		public override int GetHashCode() => Id;
	}
}
