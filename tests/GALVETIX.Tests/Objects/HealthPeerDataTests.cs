/*
 * Writes a HealthPeerData with a two-part build version through a BinaryWriter and reads it back
 * with the BinaryReader constructor. The version must come back as 2.4, which Version does not
 * count equal to 2.4.0.0.
 */
using System;
using System.IO;
using GALVETIX.Health.Model.Config;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class HealthPeerDataTests
    {
        [Fact]
        public void TwoPartBuildVersion_ReadsBackFromBinary()
        {
            var health = new HealthPeerData(null, ConnectionStatus.Connected, ProductType.Server, new Version(2, 4), true, false, true, true, null);
            var mem = new MemoryStream();
            health.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            var read = new HealthPeerData(new BinaryReader(mem));

            Assert.Equal(new Version(2, 4), read.BuildVersion);
            Assert.True(read.IsWorking);
            // The whole stream must be consumed by the reading constructor.
            Assert.Equal(mem.Length, mem.Position);
        }
    }
}
