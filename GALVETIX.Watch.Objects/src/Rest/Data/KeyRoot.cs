/*
 * Defines the Guid-based root key part, which SeKey leaves out of the keys it builds; Accept calls
 * the visitor factory once.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyRoot : KeyBaseGuid
	{
        public KeyRoot()
        {
        }

        public KeyRoot(Guid id) : base(id)
        {
        }

        public override DataType Type => DataType.KeyRoot;

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }
    }
}
