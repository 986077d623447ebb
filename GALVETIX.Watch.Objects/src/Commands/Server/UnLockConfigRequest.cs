/*
 * Request command with an empty body; only its Command value identifies it.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class UnLockConfigRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.UnLockConfigRequest;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
