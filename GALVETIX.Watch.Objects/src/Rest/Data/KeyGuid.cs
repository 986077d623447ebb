/*
 * Defines a Guid-based key part of type KeyGuid that passes itself to the visitor the factory
 * returns.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyGuid : KeyBaseGuid
	{
		public KeyGuid()
		{
		}

		public KeyGuid(Guid id) : base(id)
		{
		}

		public override DataType Type => DataType.KeyGuid;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
