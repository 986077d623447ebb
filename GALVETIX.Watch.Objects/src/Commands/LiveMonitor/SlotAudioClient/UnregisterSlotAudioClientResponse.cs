/*
 * Response whose serialization hooks are both empty, so this type adds no bytes of its own.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient
{
    public class UnregisterSlotAudioClientResponse : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
           
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            
        }
    }
}
