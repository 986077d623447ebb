/*
 * Holds one diagnostic event for the call interruptions report: its key, event type, system, site,
 * peer, source and target identifiers, timestamp, outcome and attempt count, several optional
 * values, and display aliases. Serialize and Deserialize walk the fields in one fixed order with
 * no tags, so the two must change together. Each nullable field is written as a presence flag,
 * followed by its value only when present. Length-prefixed alias strings close the record. The
 * reader constructor lets ReportCallInterruptionsResponse build records straight from the stream.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.NotifyMessages;
using System;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions
{
    public class DiagEventRecord : ISerializableObject
    {
        public WatchKey Wid { get; set; }
        private EventTypes m_eventType;
        private Guid m_sysId;
        private short m_siteId;
        private int m_peerId;
        private uint m_sourceId;
        private uint m_targetId;
        private uint? m_origTarget;
        private bool? m_isOrigTargetGroup;
        private DateTimeEx m_timestamp;
        private bool m_isSuccessful;
        private int m_attemptsCount;
        private TimeSpan? m_duration;
        private NotifyClass? m_protocol;
        private NotifySubClass? m_protocolSubType;

        public EventTypes EventType { get => m_eventType; set => m_eventType = value; }
        public Guid SystemId { get => m_sysId; set => m_sysId = value; }
        public string SystemAlias { get; set; }
        public short SiteId { get => m_siteId; set => m_siteId = value; }
        public int PeerId { get => m_peerId; set => m_peerId = value; }
        public string PeerAlias { get; set; }
        public uint SourceId { get => m_sourceId; set => m_sourceId = value; }
        public string SourceIdAlias { get; set; }
        public uint TargetId { get => m_targetId; set => m_targetId = value; }
        public string TargetIdAlias { get; set; }
        public uint? OrigTarget { get => m_origTarget; set => m_origTarget = value; }
        public string OrigTargetAlias { get; set; }
        public bool? IsOrigTargetGroup { get => m_isOrigTargetGroup; set => m_isOrigTargetGroup = value; }
        public DateTimeEx Timestamp { get => m_timestamp; set => m_timestamp = value; }
        public bool IsSuccessful { get => m_isSuccessful; set => m_isSuccessful = value; }
        public int AttemptsCount { get => m_attemptsCount; set => m_attemptsCount = value; }
        public TimeSpan? Duration { get => m_duration; set => m_duration = value; }
        public NotifyClass? Protocol { get => m_protocol; set => m_protocol = value; }
        public NotifySubClass? ProtocolSubType { get => m_protocolSubType; set => m_protocolSubType = value; }

        /// <summary>
        /// Leaves the original target, its group flag, the outcome, the attempt count, the duration
        /// and both protocol codes at their defaults; callers set them through the properties
        /// afterwards.
        /// </summary>
        public DiagEventRecord(WatchKey wid, EventTypes eventType, Guid sysId, short siteId, int peerId, uint sourceId, uint targetId, DateTimeEx timestamp, string systemAlias, string peerAlias, string sourceAlias, string targetAlias, string origTargetAlias)
        {
            this.Wid = wid;
            m_eventType = eventType;
            m_sysId = sysId;
            m_siteId = siteId;
            m_peerId = peerId;
            m_sourceId = sourceId;
            m_targetId = targetId;
            m_timestamp = timestamp;
            SystemAlias = systemAlias;
            PeerAlias = peerAlias;
            SourceIdAlias = sourceAlias;
            TargetIdAlias = targetAlias;
            OrigTargetAlias = origTargetAlias;
        }

        public DiagEventRecord(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            Wid.Serialize(writer);
            writer.Write((int)m_eventType);
            // The system Guid goes out as its raw 16 bytes, and SiteId as a 16-bit value that
            // ReadInt16 reads back.
            writer.Write(m_sysId.ToByteArray());
            writer.Write(m_siteId);
            writer.Write(m_peerId);
            writer.Write(m_sourceId);
            writer.Write(m_targetId);

            // The group flag is written before the original target it describes. Deserialize reads
            // them in this same order, so swapping them on one side alone misreads both values.
            writer.Write(m_isOrigTargetGroup.HasValue);
            if (m_isOrigTargetGroup.HasValue)
            {
                writer.Write(m_isOrigTargetGroup.Value);
            }
            writer.Write(m_origTarget.HasValue);
            if (m_origTarget.HasValue)
            {
                writer.Write(m_origTarget.Value);
            }

            m_timestamp.Serialize(writer);
            writer.Write(m_isSuccessful);
            writer.Write(m_attemptsCount);

            // Duration is stored as its tick count in a 64-bit integer; for example, 1.5 seconds
            // is 15,000,000 ticks and comes back exactly through TimeSpan.FromTicks.
            writer.Write(m_duration.HasValue);
            if (m_duration.HasValue)
            {
                writer.Write(m_duration.Value.Ticks);
            }
            // Both protocol codes travel as 32-bit integers behind their own presence flags, so a
            // record without protocol information costs one byte for each.
            writer.Write(m_protocol.HasValue);
            if (m_protocol.HasValue)
            {
                writer.Write((int)m_protocol.Value);
            }
            writer.Write(m_protocolSubType.HasValue);
            if (m_protocolSubType.HasValue)
            {
                writer.Write((int)m_protocolSubType.Value);
            }

            // BinaryWriter.Write(string) throws on null, so every alias, including OrigTargetAlias
            // when there is no original target, must hold a string before serializing.
            writer.Write(SystemAlias);
            writer.Write(PeerAlias);
            writer.Write(SourceIdAlias);
            writer.Write(TargetIdAlias);
            writer.Write(OrigTargetAlias);
        }

        public void Deserialize(BinaryReader reader)
        {
            Wid = WatchKey.FromBinary(reader);
            m_eventType = (EventTypes)reader.ReadInt32();
            m_sysId = new Guid(reader.ReadBytes(16));
            m_siteId = reader.ReadInt16();
            m_peerId = reader.ReadInt32();
            m_sourceId = reader.ReadUInt32();
            m_targetId = reader.ReadUInt32();

            // A false flag skips the read and leaves the field as it was, which is null for a
            // freshly constructed record.
            if (reader.ReadBoolean())
            {
                m_isOrigTargetGroup = reader.ReadBoolean();
            }
            if (reader.ReadBoolean())
            {
                m_origTarget = reader.ReadUInt32();
            }
            m_timestamp = DateTimeEx.Deserialize(reader, false);
            m_isSuccessful = reader.ReadBoolean();
            m_attemptsCount = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                // Rebuilds the duration from the exact tick count that Serialize wrote.
                m_duration = TimeSpan.FromTicks(reader.ReadInt64());
            }
            if (reader.ReadBoolean())
            {
                m_protocol = (NotifyClass)reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                m_protocolSubType = (NotifySubClass)reader.ReadInt32();
            }
            SystemAlias = reader.ReadString();
            PeerAlias = reader.ReadString();
            SourceIdAlias = reader.ReadString();
            TargetIdAlias = reader.ReadString();
            OrigTargetAlias = reader.ReadString();
        }
    }
}
