/*
 * Request for SetRssiRangeSetRequest carrying one optional range set, passed to the constructor or
 * assigned to the public field. The set is written after a presence flag and read back only when
 * that flag is true.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config.Ranges;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Ranges
{
    public class SetRssiRangeSetRequest : RequestBase
    {
        public RangeSet RangeSet;

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.SetRssiRangeSetRequest;
            }
        }

        public SetRssiRangeSetRequest()
        {

        }

        public SetRssiRangeSetRequest(RangeSet rssi)
        {
            RangeSet = rssi;
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(RangeSet != null);
            RangeSet?.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            // With a false flag, RangeSet stays as it was.
            if (reader.ReadBoolean())
            {
                RangeSet = new RangeSet(reader);
            }
        }
    }
}
