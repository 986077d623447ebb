/*
 * Reply carrying an optional range set. It is written as a presence flag, followed by the set only
 * when the flag is true.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config.Ranges;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Ranges
{
    public class LoadPnRangeSetResponse : ResponseBase
    {
        public RangeSet RangeSet;

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(RangeSet != null);
            RangeSet?.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // A false flag leaves RangeSet null on a fresh instance.
            if (reader.ReadBoolean())
            {
                RangeSet = new RangeSet(reader);
            }
        }
    }
}
