/*
 * Records one repeater's disconnect interval, identified by application, site and peer and
 * labelled with system and peer names. It writes to and reads from a binary stream in a fixed
 * field order. Instances can be built from explicit values, from a connection-control message
 * tuple, or empty so DeSerializeList can fill them.
 */
using System;
using System.IO;

using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.TrboSystem.Messages;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView
{
    public class RepeaterDisconnectSession : ISerializableObject
    {
        public Guid ApplicationId { get; set; }
        public string SystemName { get; set; }
        public uint SiteId { get; set; }
        public uint PeerId { get; set; }
        public string PeerName { get; set; }
        public DateTimeEx Disconnect { get; set; }
        public DateTimeEx Connect { get; set; }

        public RepeaterDisconnectSession(Guid applicationId, string systemName, uint siteId, uint peerId, string peerName, DateTimeEx start, DateTimeEx finish)
        {
            ApplicationId = applicationId;
            SystemName = systemName;
            SiteId = siteId;
            PeerId = peerId;
            PeerName = peerName;
            Disconnect = start;
            Connect = finish;
        }

        public RepeaterDisconnectSession()
        {
        }

        /// <summary>
        /// Takes the three identifiers from the message's channel key and the two names from the
        /// tuple's first and second items. The start argument becomes Disconnect and finish becomes
        /// Connect.
        /// </summary>
        public RepeaterDisconnectSession(Tuple<string, string, PeerConnectionControlMessage> t, DateTimeEx start, DateTimeEx finish)
        {
            var ctr = t.Item3;
            ApplicationId = ctr.Key.ChannelKey.Guid;
            SystemName = t.Item1;
            SiteId = ctr.Key.ChannelKey.SiteId;
            PeerId = ctr.Key.ChannelKey.PeerId;
            PeerName = t.Item2;
            Disconnect = start;
            Connect = finish;
        }

        public override string ToString()
        {
            return $"{ApplicationId} {SiteId}:{PeerId} {Disconnect.ToString("G")} - {Connect.ToString("G")}";
        }
        public void Serialize(BinaryWriter writer)
        {
            // The Guid is written as its raw 16-byte array with no length prefix, which is why
            // Deserialize reads exactly 16 bytes back.
            writer.Write(ApplicationId.ToByteArray());
            // BinaryWriter.Write(string) writes a length prefix and throws on null, so SystemName
            // and PeerName must be set before serializing.
            writer.Write(SystemName);
            writer.Write(SiteId);
            writer.Write(PeerId);
            writer.Write(PeerName);
            Disconnect.Serialize(writer);
            Connect.Serialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            ApplicationId = new Guid(reader.ReadBytes(16));
            SystemName = reader.ReadString();
            SiteId = reader.ReadUInt32();
            PeerId = reader.ReadUInt32();
            PeerName = reader.ReadString();
            Disconnect = DateTimeEx.Deserialize(reader, false);
            Connect = DateTimeEx.Deserialize(reader, false);
        }
    }
}
