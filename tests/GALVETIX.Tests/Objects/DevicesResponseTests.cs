/*
 * Checks the device tree data objects. A DevicesResponse carries a tree as JSON through binary
 * serialization and back into typed nodes with parent links and composite keys. A KeyComposite
 * round-trips through binary with equal hashes. The channel key is taken from a slot chain. A
 * repeater raises a change on Update with new control info. A standby redundant peer with a minor
 * alarm shows only as disconnected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Helper;
using StateInfo = GALVETIX.Watch.Objects.Rest.Data.Parts.StateInfo;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class DevicesResponseTests
    {
        [Fact]
        public void DeviceTree_ParsesFromTheResponseJson()
        {
            var sysId = Guid.NewGuid();
            var root = new DtoNode<IData>(RootObject.New);
            var system = root.AddChild(new SystemGeneric(new StateInfo("System"),
                new SystemInfo(sysId, SystemTypes.IPSite, MonitoringLevel.Basic, "localhost", 50000)) { Wid = WatchKey.New() });
            system.AddChild(new SiteLE(3, new StateInfo("Site 3")) { Wid = WatchKey.New() });

            // The JSON passes two layers: it is written into the response, the response is
            // serialized with BinaryWriter, and a fresh instance deserializes it.
            var response = new DevicesResponse { Json = JsonSerializer.Write(root) };
            var mem = new MemoryStream();
            response.Serialize(new BinaryWriter(mem));
            mem.Position = 0;
            var read = new DevicesResponse();
            read.Deserialize(new BinaryReader(mem));

            // ReadDtoTree rebuilds typed nodes, so the checks below confirm that concrete types,
            // ids and keys survive.
            var tree = JsonSerializer.ReadDtoTree(read.Json);

            Assert.IsType<RootObject>(tree.Data);
            var readSystem = Assert.IsType<SystemGeneric>(tree.Items.Single().Data);
            Assert.Equal(sysId, readSystem.Info.Id);
            Assert.Equal(system.Data.Wid, readSystem.Wid);
            var readSite = tree.Items.Single().Items.Single();
            Assert.Equal(3, Assert.IsType<SiteLE>(readSite.Data).Id);
            // Parent links are restored as references: the site's parent is the very system node
            // in the read tree.
            Assert.Same(tree.Items.Single(), readSite.Parent);
            // The count takes in every node, including the root: root, system and site give 3.
            Assert.Equal(3, tree.Count);

            // The site's full key is the chain of key parts from the root down to it.
            var key = (KeyComposite)readSite.GetKeyFull();
            // The root contributes KeyRoot with an empty Guid, the system its SystemInfo id, and
            // the site its number 3.
            Assert.Equal(new IData[] { new KeyRoot(Guid.Empty), new KeySystem(sysId), new KeySite(3) }, key.Parts);
        }

        [Fact]
        public void KeyComposite_RoundTripsThroughBinary()
        {
            // The key chains system, site 2, peer 7 and slot 1.
            var key = KeyComposite.New.AndWith(new KeySystem(Guid.NewGuid())).AndWith(new KeySite(2)).AndWith(new KeyPeer(7)).AndWith(new KeySlot(1));
            var mem = new MemoryStream();
            key.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            var read = Key<KeyComposite>.CreateFromBinary(new BinaryReader(mem));

            Assert.Equal(key, read);
            // Equal keys must also hash equally, or they could not find each other in hashed
            // collections.
            Assert.Equal(key.GetHashCode(), read.GetHashCode());
            // WithoutSlot drops the slot part, so the result must no longer equal the full key.
            Assert.NotEqual(key, key.WithoutSlot);
        }

        [Fact]
        public void ChannelKey_OfASlotChain_TakesTheSlotId()
        {
            // The chain runs from the slot up to the system, and the slot id 1 becomes the channel
            // key's Slot.
            var chain = new IData[] { new RepeaterSlot(1, 0), new MototrboPeer(PeerType.Enterprise, new StateInfo("P"), 0, "", 0, 3, 7),
                new SystemGeneric(new StateInfo("S"), new SystemInfo(Guid.NewGuid(), SystemTypes.IPSite, MonitoringLevel.Basic, "localhost", 50000)) };

            Assert.Equal((uint?)1, ChannelKeyVisitor.Get(chain).RetrKey.ChannelKey.Slot);
        }

        /// <summary>A reloaded tree updates a repeater's control info in place; the health desktop's RDAC panel
        /// takes its new values from the change it raises.</summary>
        [Fact]
        public void RepeaterUpdate_WithOtherControlInfo_RaisesItsChange()
        {
            // Both control infos share this channel list; only the channel number (1 to 2), the
            // operation state and the power level differ.
            var channels = new List<RepeaterChannelInfo> { new RepeaterChannelInfo { ChannelNo = 1 }, new RepeaterChannelInfo { ChannelNo = 2 } };
            var repeater = new MototrboRepeater(PeerType.Repeater, new StateInfo("R"), 0, "", 0, 1, 101, 0, true, 0, 0,
                new RepeaterControlInfo(1, channels, RepeaterOperationStates.Repeat, TransmitPowerLevelValues.PWR_LVL_HIGH, "R"), MonitoringLevel.Full, default);
            var changed = new List<string>();
            repeater.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Update keeps the existing instance, replaces its ControlInfo and raises
            // PropertyChanged under that property's name.
            repeater.Update(new MototrboRepeater(PeerType.Repeater, new StateInfo("R"), 0, "", 0, 1, 101, 0, true, 0, 0,
                new RepeaterControlInfo(2, channels, RepeaterOperationStates.Disabled, TransmitPowerLevelValues.PWR_LVL_LOW, "R"), MonitoringLevel.Full, default));

            Assert.Contains(nameof(MototrboRepeater.ControlInfo), changed);
            Assert.Equal(2, repeater.ControlInfo.ChannelNo);
        }

        /// <summary>A redundant peer's standby unit with a minor alarm shows as disconnected, not also as connected.</summary>
        [Fact]
        public void StandbyRedundantPeer_WithMinorAlarm_IsNotShownConnected()
        {
            // IsRedundant true with IsWorking false marks the standby unit, while both the health
            // client status and the state say Connected.
            var health = new HealthPeerData { HealthClientConnectionStatus = ConnectionStatus.Connected, IsRedundant = true, IsWorking = false };
            var state = new StateInfo("P", ConnectionStatus.Connected, true,
                new List<AlarmData> { new AlarmData(default(WatchEventType), SeverityType.Minor, StateType.Detected) });

            var peer = new MototrboPeer(PeerType.EngineRedundant, state, 0, "", 0, 1, 2, health: health);

            // Despite the Connected statuses, the view states hold Minor and Disconnected, and
            // Connected is absent.
            Assert.Contains(ViewState.Minor, peer.ViewStates);
            Assert.Contains(ViewState.Disconnected, peer.ViewStates);
            Assert.DoesNotContain(ViewState.Connected, peer.ViewStates);
        }
    }
}
