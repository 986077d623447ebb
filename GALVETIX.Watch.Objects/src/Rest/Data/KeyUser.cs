/*
 * Defines the Guid-based user key part, which SeKey skips when it builds a key from a node's
 * branch.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyUser : KeyBaseGuid
	{
        public KeyUser()
        {
        }

        public KeyUser(Guid id) : base(id)
        {
        }

        public override DataType Type => DataType.KeyUser;

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }
    }
}
