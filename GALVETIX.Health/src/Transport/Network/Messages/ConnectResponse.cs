/*
 * Answers a connection attempt with a version, a success flag and a port. These are encoded
 * without a version header as an 11-byte block: two int32 values for Version major and minor, one
 * byte for Success, and two bytes for ServerPort.
 */
using System;
using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public class ConnectResponse 
    {
        public Version Version;
        public bool Success;
        public ushort ServerPort;

        public CommandEnum Command => CommandEnum.ConnectResponse;

        public ConnectResponse(Version version, bool success, ushort serverPort)
        {
            Version = version;
            Success = success;
            ServerPort = serverPort;
        }

        public ConnectResponse(byte[] data)
        {
            Parse(data);
        }

        public byte[] Render()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(Version.Major);
                bw.Write(Version.Minor);
                bw.Write(Success);
                bw.Write(ServerPort);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Fields are read in exactly the order Render writes them. An array shorter than 11 bytes
        /// makes BinaryReader throw EndOfStreamException.
        /// </summary>
        public void Parse(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                Version = new Version(br.ReadInt32(), br.ReadInt32());
                Success = br.ReadBoolean();
                ServerPort = br.ReadUInt16();
            }
        }
    }
}
