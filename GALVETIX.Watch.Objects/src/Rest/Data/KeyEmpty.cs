/*
 * Defines the int-based key part that several key builders skip and that SeKey.IsValid rejects.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyEmpty : KeyBaseInt
	{
		public KeyEmpty()
		{
		}

		public override DataType Type => DataType.KeyEmpty;

		public override void Accept(Func<IDataVisitor> f)
		{
			f().Visit(this);
		}
	}
}
