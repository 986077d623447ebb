/*
 * Response whose serialization hooks are empty, adding no bytes.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class MaintenanceModeChangedResponse : ResponseBase
    {
        protected override void OnDeserialize(BinaryReader reader)
        {
            
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            
        }
    }
}
