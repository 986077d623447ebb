using System.IO;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	/// <summary>
	/// Key part whose id is a string (a folder name).
	/// </summary>
	public abstract class KeyBaseStr : Key<string>
	{
		protected KeyBaseStr()
		{
		}

		protected KeyBaseStr(string id) : base(id)
		{
		}

		public override void OnSerialize(BinaryWriter writer)
		{
			writer.Write(Id ?? string.Empty);
		}

		public override void Deserialize(BinaryReader reader)
		{
			Id = reader.ReadString();
		}
	}
}
