/*
 * Request command with an empty body, identified only by its Command value.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class CheckCanApplyConfigRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.CheckCanApplyConfigRequest;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
