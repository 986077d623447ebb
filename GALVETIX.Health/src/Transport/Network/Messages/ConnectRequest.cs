/*
 * Holds the version range a peer offers when connecting. It encodes that range as a fixed 16-byte
 * block of four little-endian int32 values: MinVersion major and minor, then Version major and
 * minor. Unlike HealthMessage types it has no version header, so its layout cannot vary by
 * protocol version.
 */
using System;
using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public class ConnectRequest   
    {
        public Version MinVersion;
        public Version Version;

        public CommandEnum Command => CommandEnum.ConnectRequest;

        public ConnectRequest(Version version, Version minVersion)
        {
            Version = version;
            MinVersion = minVersion;
        }

        public ConnectRequest(byte[] data)
        {
            Parse(data);
        }

        public byte[] Render()
        {
            using(var ms = new MemoryStream())
            using(var bw = new BinaryWriter(ms))
            {
                bw.Write(MinVersion.Major);
                bw.Write(MinVersion.Minor);
                bw.Write(Version.Major);
                bw.Write(Version.Minor);

                return ms.ToArray();
            }
        }

        public void Parse(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // Only Major and Minor travel, so Build and Revision come back undefined (-1)
                // after parsing.
                MinVersion = new Version(br.ReadInt32(), br.ReadInt32());
                Version = new Version(br.ReadInt32(), br.ReadInt32());
            }
        }
    }
}
