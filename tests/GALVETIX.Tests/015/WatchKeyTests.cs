using System;
using System.IO;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class WatchKeyTests
    {
        [Fact]
        public void Key_RoundTripsThroughBinaryXmlAndText()
        {
            var key = WatchKey.New();
            var mem = new MemoryStream();
            key.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            Assert.Equal(key, WatchKey.FromBinary(new BinaryReader(mem)));
            Assert.Equal(key, WatchKey.FromXml(key.SerializeXml("key")));
            Assert.Equal(key, WatchKey.FromString(key.ToString()));
            Assert.Equal(key, WatchKey.FromGuid(key.Guid));
            Assert.True(key.IsNotNull);
        }

        [Fact]
        public void FixedKeys_AreDistinctAndNotNull()
        {
            Assert.True(WatchKey.Null.IsNull);
            Assert.Equal(WatchKey.Null, default(WatchKey));
            Assert.NotEqual(WatchKey.Root, WatchKey.ServerWatch);
            Assert.NotEqual(WatchKey.Root, WatchKey.Folder);
            Assert.NotEqual(WatchKey.ServerWatch, WatchKey.Folder);
            Assert.True(WatchKey.Root.IsNotNull);
            Assert.NotEqual(WatchKey.New(), WatchKey.New());
            Assert.Throws<FormatException>(() => WatchKey.FromString("not a key"));
        }

        [Fact]
        public void Request_RoundTripsThroughItsOwnSerializeAndDeserialize()
        {
            var request = new SubscribeDashboardRequest(WatchKey.New(), true);
            var mem = new MemoryStream();
            request.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            var read = new SubscribeDashboardRequest();
            read.Deserialize(new BinaryReader(mem));

            Assert.Equal(request.System, read.System);
            Assert.True(read.UnSubscribe);
            Assert.Equal(mem.Length, mem.Position);
        }
    }
}
