/*
 * Request command with an empty body; only its Command value distinguishes it.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.RadioSystem
{
    public class SystemsStatusRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.SystemsStatusRequest;

        public override void Serialize(BinaryWriter writer)
        { }

        public override void Deserialize(BinaryReader reader)
        { }
    }
}
