/*
 * Request command whose whole body is one Guid, written as the 16 bytes from ToByteArray and
 * rebuilt from 16 bytes with the Guid byte-array constructor.
 */
using GALVETIX.Shared.Network;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.StationProxy
{
    public class RequestSwiftResetCommand : RequestBase
    {
        public override CommandEnum Command => CommandEnum.RequestSwiftResetCommand;
        public Guid SwiftId { get; set; }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(SwiftId.ToByteArray());
        }

        public override void Deserialize(BinaryReader reader)
        {
            SwiftId = new Guid(reader.ReadBytes(16));
        }
    }
}
