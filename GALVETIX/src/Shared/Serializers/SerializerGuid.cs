using System;
using System.IO;

namespace GALVETIX.Shared.Serializers
{
	/// <summary>
	/// Writes a Guid as its 16 bytes.
	/// </summary>
	public class SerializerGuid : ISerializer<Guid>
	{
		public void Serialize(BinaryWriter writer, Guid obj)
		{
			writer.Write(obj.ToByteArray());
		}

		public Guid Deserialize(BinaryReader reader)
		{
			return new Guid(reader.ReadBytes(16));
		}
	}
}
