/*
 * Serializes a ServerDescription carrying a two-part version through a BinaryWriter and reads it
 * back through the BinaryReader constructor. The version must come back as 3.2, not widened to
 * four parts, and command port 8000 must survive.
 */
using System;
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.EngineMirroredObjects.Network;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class ServerDescriptionTests
    {
        [Fact]
        public void TwoPartServerVersion_ReadsBack()
        {
            var sent = new ServerDescription(ServerTypes.MonitoringServer, new Version(3, 2), 8000, 0, false,
                -120, -40, DurationFormat.None);
            var stream = new MemoryStream();
            sent.Serialize(new BinaryWriter(stream));
            stream.Position = 0;

            var read = new ServerDescription(new BinaryReader(stream));

            Assert.Equal(new Version(3, 2), read.ServerVersion);
            Assert.Equal(8000, read.CommandPort);
        }
    }
}
