/*
 * Defines the Guid-based system key part that opens every composite key KeyExtensions builds from
 * a ChannelKey.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeySystem : KeyBaseGuid
	{
		public KeySystem()
		{
		}

		public KeySystem(Guid id) : base(id)
		{
		}

		public override DataType Type => DataType.KeySystem;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
