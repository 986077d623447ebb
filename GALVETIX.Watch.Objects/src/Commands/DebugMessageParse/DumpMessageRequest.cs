/*
 * Carries a byte payload and a dump message type as a request command. The wire layout is the type
 * as an int, then the payload length as an int, then the payload bytes, and Deserialize reads them
 * back in that order.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.DebugMessageParse
{
    public class DumpMessageRequest : RequestBase
    {
        public byte[] Data { get; set; }
        public SupportedDumpMessageType MessageType { get; set; }

        public override CommandEnum Command => CommandEnum.DumpMessageRequest;

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write((int)MessageType);
            writer.Write(Data.Length);
            writer.Write(Data);
        }

        public override void Deserialize(BinaryReader reader)
        {
            MessageType = (SupportedDumpMessageType)reader.ReadInt32();
            // The inner ReadInt32 runs first and reads the length prefix written by Serialize,
            // which sets how many bytes ReadBytes takes.
            Data = reader.ReadBytes(reader.ReadInt32());
        }
    }
}
