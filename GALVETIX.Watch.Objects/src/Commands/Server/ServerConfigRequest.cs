/*
 * Request command with an empty body; only its Command value identifies it.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class ServerConfigRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.GetServerConfigRequest;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
