/*
 * Request command whose whole body is a single unsigned 32-bit SessionID, written and read as four
 * bytes.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient
{
    public class UnregisterSlotAudioClientRequest : RequestBase
    {
        public uint SessionID { get; set; }

        public override CommandEnum Command => CommandEnum.UnregisterSlotAudioClientRequest;

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(SessionID);
        }

        public override void Deserialize(BinaryReader reader)
        {
            SessionID = reader.ReadUInt32();
        }
    }
}
