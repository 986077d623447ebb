/*
 * Defines the int-based site key part, which is second in the composite keys KeyExtensions builds
 * from a ChannelKey.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeySite : KeyBaseInt
	{
		public KeySite()
		{
		}

		public KeySite(int id) : base(id)
		{
		}

		public override DataType Type => DataType.KeySite;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
