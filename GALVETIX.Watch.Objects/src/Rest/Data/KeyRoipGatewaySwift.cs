/*
 * Defines a Guid-based key part whose Type is stored per instance by an auto-property initializer
 * instead of being computed on each read; the value is the same every time.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public sealed class KeyRoipGatewaySwift : KeyBaseGuid
    {
        public KeyRoipGatewaySwift()
        {
        }

        public KeyRoipGatewaySwift(Guid id) : base(id)
        {
        }

        public override DataType Type { get; } = DataType.KeyRoipGatewaySwift;

        public override void Accept(Func<Visitors.IDataVisitor> f)
        {
            f().Visit(this);
        }
    }
}
