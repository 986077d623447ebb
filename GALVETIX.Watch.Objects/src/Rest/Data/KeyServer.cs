/*
 * Defines the Guid-based server key part; SeKey.GetServerKey wraps one alone in a composite, and
 * some other key builders skip it.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyServer : KeyBaseGuid
	{
        public KeyServer()
        {
        }

        public KeyServer(Guid id) : base(id)
        {
        }

        public override DataType Type => DataType.KeyServer;

        public override void Accept(Func<Visitors.IDataVisitor> f)
        {
            f().Visit(this);
        }
    }
}
