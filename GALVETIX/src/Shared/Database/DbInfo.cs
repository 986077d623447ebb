using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Database
{
	/// <summary>
	/// Name and data size (in megabytes) of the server's database.
	/// </summary>
	public class DbInfo : ISerializableObject
	{
		public string Name { get; set; } = string.Empty;

		public double Size { get; set; }

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Name ?? string.Empty);
			writer.Write(Size);
		}

		public void Deserialize(BinaryReader reader)
		{
			Name = reader.ReadString();
			Size = reader.ReadDouble();
		}
	}
}
