/*
 * An Alias with no fields of its own, so its wire form is just the Id and Name written by the
 * base, and its copy constructor can turn any Alias into one.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Aliasing
{
    public class GroupAlias : Alias
    {
        public GroupAlias(BinaryReader reader) : base(reader)
        {
        }

        public GroupAlias(Alias src) : base(src)
        {
        }

        public GroupAlias(int id, string name) : base(id, name)
        {
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
