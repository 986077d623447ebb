/*
 * Checks WatchKey as a value. A new key must come back equal through its binary, XML, string and
 * Guid forms. The fixed keys must differ from each other, and Null must equal default(WatchKey).
 * It then round-trips records that carry a key: SubscribeDashboardRequest,
 * RadioStatusSystemSnapshot and MonitoringPeer. The key must survive binary reading and the
 * MonitoringPeer copy constructor.
 */
using System;
using System.IO;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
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
            // FromGuid giving an equal key shows that the Guid alone identifies a key.
            Assert.Equal(key, WatchKey.FromGuid(key.Guid));
            Assert.True(key.IsNotNull);
        }

        [Fact]
        public void FixedKeys_AreDistinctAndNotNull()
        {
            Assert.True(WatchKey.Null.IsNull);
            // A key field never assigned therefore reads as Null.
            Assert.Equal(WatchKey.Null, default(WatchKey));
            Assert.NotEqual(WatchKey.Root, WatchKey.ServerWatch);
            Assert.NotEqual(WatchKey.Root, WatchKey.Folder);
            Assert.NotEqual(WatchKey.ServerWatch, WatchKey.Folder);
            Assert.True(WatchKey.Root.IsNotNull);
            // Two calls to New must never give equal keys.
            Assert.NotEqual(WatchKey.New(), WatchKey.New());
            // Text that is not a key must throw FormatException rather than quietly give Null.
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
            // true was passed as the constructor's second argument, and it must come back as
            // UnSubscribe.
            Assert.True(read.UnSubscribe);
            Assert.Equal(mem.Length, mem.Position);
        }

        [Fact]
        public void RecordsCarryingAKey_KeepItWhenReadBackOrCopied()
        {
            var key = WatchKey.New();
            var snapshot = new RadioStatusSystemSnapshot(key, Guid.NewGuid(), DateTimeEx.Now, DateTimeEx.Now);
            var peer = new MonitoringPeer(false, key, 1, 2, null, true, PeerServices.None, SlotModes.Idle, SlotModes.Idle,
                default(ApplicationTypes), Guid.NewGuid(), null, default(MnisStatusTypes), default(PeerStatuses));
            var mem = new MemoryStream();
            // Both records go into one stream and are read back in the same order with one reader.
            // Each reading constructor must stop exactly at the end of its own data, or the second
            // read starts off track.
            snapshot.Serialize(new BinaryWriter(mem));
            peer.Serialize(new BinaryWriter(mem));
            mem.Position = 0;
            var reader = new BinaryReader(mem);

            Assert.Equal(key, new RadioStatusSystemSnapshot(reader).Wid);
            Assert.Equal(key, new MonitoringPeer(reader).Wid);
            // The copy constructor must carry the key over as well.
            Assert.Equal(key, new MonitoringPeer(peer).Wid);
        }
    }
}
