using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	/// <summary>
	/// Key part whose id is a Guid.
	/// </summary>
	public abstract class KeyBaseGuid : Key<Guid>
	{
		protected KeyBaseGuid()
		{
		}

		protected KeyBaseGuid(Guid id) : base(id)
		{
		}

		public override void OnSerialize(BinaryWriter writer)
		{
			writer.Write(Id.ToByteArray());
		}

		public override void Deserialize(BinaryReader reader)
		{
			Id = new Guid(reader.ReadBytes(16));
		}
	}
}
