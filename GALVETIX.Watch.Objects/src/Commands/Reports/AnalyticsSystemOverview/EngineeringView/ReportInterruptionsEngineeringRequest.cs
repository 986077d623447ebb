/*
 * Defines a single call's record for the engineering overview report and the request that asks for
 * that report. CallRecord holds identifiers, names, slot, time window, source and target, and
 * protocol codes. It writes them in one fixed order that Deserialize reads back, and the
 * engineering response carries a list of these records. The request only names its command and
 * takes its report parameters from its base class.
 */
using System;
using System.IO;

using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.TrboSystem.Messages;
using GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView
{
    public class CallRecord : ISerializableObject
    {
        public Guid ApplicationId { get; set; }
        public string SystemName { get; set; }
        public uint SiteId { get; set; }
        public uint PeerId { get; set; }
        public string PeerName { get; set; }
        public byte SlotId { get; set; }
        public DateTimeEx Start { get; set; }
        public DateTimeEx Stop { get; set; }
        public int SourceId { get; set; }
        public string SourceName { get; set; }
        public int TargetId { get; set; }
        public string TargetName { get; set; }
        public bool IsGroup { get; set; }
        public RCMCallSources SourceType { get; set; }
        /// <summary>
        /// Computed from Start and Stop on each access and never written to the stream, so it
        /// always reflects whatever times were deserialized.
        /// </summary>
        public TimeSpan Duration { get { return Stop - Start; } }
        public NotifyClass Protocol { get; set; }
        public NotifySubClass ProtocolSubtype { get; set; }

        public CallRecord(Guid applicationId, string systemName, uint siteId, uint peerId, string peerName, byte slotId, DateTimeEx start, DateTimeEx stop, int source, string sourceName, int target, string targetName, bool isGroup, RCMCallSources sourceType, NotifyClass protocol, NotifySubClass protocolSubtype)
        {
            ApplicationId = applicationId;
            SystemName = systemName;
            SiteId = siteId;
            PeerId = peerId;
            PeerName = peerName;
            SlotId = slotId;
            Start = start;
            Stop = stop;
            SourceId = source;
            SourceName = sourceName;
            TargetId = target;
            TargetName = targetName;
            IsGroup = isGroup;
            SourceType = sourceType;
            Protocol = protocol;
            ProtocolSubtype = protocolSubtype;
        }

        /// <summary>
        /// Builds the record straight from a stream, reading fields in the same order Serialize
        /// writes them.
        /// </summary>
        public CallRecord(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Left empty for DeSerializeList, which constructs the record and then calls Deserialize.
        /// </summary>
        public CallRecord()
        {
        }

        public override string ToString()
        {
            return string.Format("Appid = {0} SiteId = {1} PeerId = {2} SlotId = {3} Start = {4} Finish = {5} SourceId = {6} TargetId = {7} IsGroup = {8} SourceType = {9} Protocol = {10} SubProtocol = {11}",
                ApplicationId, SiteId, PeerId, SlotId, Start.ToString("G"), Stop.ToString("G"), SourceId, TargetId, IsGroup, SourceType, Protocol, ProtocolSubtype);
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(ApplicationId.ToByteArray());
            writer.Write(SystemName);
            writer.Write(SiteId);
            writer.Write(PeerId);
            writer.Write(PeerName);
            writer.Write(SlotId);
            Start.Serialize(writer);
            Stop.Serialize(writer);
            writer.Write(SourceId);
            writer.Write(SourceName);
            writer.Write(TargetId);
            writer.Write(TargetName);
            writer.Write(IsGroup);
            // The source type is narrowed to one byte, while the two protocol codes go out as
            // 32-bit integers. Deserialize reads the same widths, so a width change must be made
            // in both methods.
            writer.Write((byte)SourceType);
            writer.Write((int)Protocol);
            writer.Write((int)ProtocolSubtype);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Reads back the 16 bytes written by ToByteArray, then every other field in writer
            // order; SlotId is a single byte.
            ApplicationId = new Guid(reader.ReadBytes(16));
            SystemName = reader.ReadString();
            SiteId = reader.ReadUInt32();
            PeerId = reader.ReadUInt32();
            PeerName = reader.ReadString();
            SlotId = reader.ReadByte();
            Start = DateTimeEx.Deserialize(reader, false);
            Stop = DateTimeEx.Deserialize(reader, false);
            SourceId = reader.ReadInt32();
            SourceName = reader.ReadString();
            TargetId = reader.ReadInt32();
            TargetName = reader.ReadString();
            IsGroup = reader.ReadBoolean();
            SourceType = (RCMCallSources)reader.ReadByte();
            Protocol = (NotifyClass)reader.ReadInt32();
            ProtocolSubtype = (NotifySubClass)reader.ReadInt32();
        }
    }

    /// <summary>
    /// Asks for the engineering overview report; apart from its command code it is the same as the
    /// other requests built on this base.
    /// </summary>
    public class AnalyticsSystemOverviewEngineeringRequest : ReportParamsRequest
    {
        public override CommandEnum Command { get { return CommandEnum.AnalyticsSystemOverviewEngineering; } }
    }
}
