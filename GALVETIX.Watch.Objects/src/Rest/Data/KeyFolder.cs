/*
 * Defines a string-based folder key part; SeKey drops it when building keys, while GetKeyFull
 * keeps it. Accept hands it to a visitor.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyFolder : KeyBaseStr
	{
        public KeyFolder()
        {
        }

        public KeyFolder(string id) : base(id)
        {
        }

        public override DataType Type => DataType.KeyFolder;

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }
    }
}
