/*
 * Defines a key part that holds a ServerInfo instead of a plain id, and writes and reads it
 * through ServerInfo's own binary form.
 */
using System;
using System.IO;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyServerOld : Key<ServerInfo>
	{
		public KeyServerOld()
		{
		}

		public KeyServerOld(ServerInfo id) : base(id)
		{
		}

		/// <summary>
		/// Reports the same DataType value as KeyServer.
		/// </summary>
		public override DataType Type => DataType.KeyServer;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}

		public override void OnSerialize(BinaryWriter writer)
		{
			Id.Serialize(writer);
		}

		public override void Deserialize(BinaryReader reader)
		{
			Id = new ServerInfo(reader);
		}
	}
}
