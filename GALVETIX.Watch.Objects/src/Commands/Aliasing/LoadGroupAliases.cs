/*
 * A request with an empty body, and a response carrying a list of group aliases. The response
 * writes a count through ExWriteCount and, when that call returns true, each alias in turn.
 */
using GALVETIX.Shared.Network;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Aliasing
{
    public class LoadGroupAliasesRequest : RequestBase
    {
        public override CommandEnum Command
        {
            get { return CommandEnum.LOAD_GROUPALIASE; }
        }

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }

    public class LoadGroupAliasesResponse : ResponseBase
    {
        public List<GroupAlias> Aliases;

        protected override void OnSerialize(BinaryWriter writer)
        {
            if (writer.ExWriteCount(Aliases?.Count))
            {
                foreach (var a in Aliases)
                {
                    a.Serialize(writer);
                }
            }

        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            int count;
            // The loop runs only when ExReadCount returns true, mirroring the writer; otherwise
            // Aliases keeps whatever value it had, which is null on a fresh response.
            if (reader.ExReadCount(out count))
            {
                Aliases = new List<GroupAlias>(count);
                for (int i = 0; i < count; ++i)
                {
                    Aliases.Add(new GroupAlias(reader));
                }
            }
        }
    }
}
