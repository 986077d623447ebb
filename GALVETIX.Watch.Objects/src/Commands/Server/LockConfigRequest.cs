/*
 * Request command with an empty body; only its Command value identifies it.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class LockConfigRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.LockConfigRequest;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
