/*
 * Response whose body is a 32-bit session id followed by a 16-bit remote port, four and two bytes,
 * read back in the same order.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient
{
    public class RegisterSlotAudioClientResponse : ResponseBase
    {
        public uint SessionID { get; set; }
        public ushort RemotePort { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(SessionID);
            writer.Write(RemotePort);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            SessionID = reader.ReadUInt32();
            RemotePort = reader.ReadUInt16();
        }
    }
}
