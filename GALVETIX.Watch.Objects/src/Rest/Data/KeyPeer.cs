/*
 * Defines the int-based peer key part, which is third in the composite keys KeyExtensions builds
 * from a ChannelKey.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyPeer : KeyBaseInt
	{
		public KeyPeer()
		{
		}

		public KeyPeer(int id) : base(id)
		{
		}

		public override DataType Type => DataType.KeyPeer;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
