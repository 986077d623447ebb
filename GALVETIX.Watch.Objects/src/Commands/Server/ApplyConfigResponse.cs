/*
 * Response whose serialization hooks are empty, adding no bytes.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class ApplyConfigResponse : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
