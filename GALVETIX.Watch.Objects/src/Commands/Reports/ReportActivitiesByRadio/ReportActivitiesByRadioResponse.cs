/*
 * Defines the serialized results of the activities-by-radio report. SourcePieResult2 is one source
 * with an optional alias and a 64-bit value. SubscribersTop5Result passes a list of these to a
 * SerializableCollection for encoding. The response carries a single TrafficSourceResult, which
 * writes and reads itself.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio
{
    public class SourcePieResult2 : ISerializableObject
    {
        public int SourceId { get; set; }
        public string SourceAlias { get; set; }
        public long Value { get; set; }

        /// <summary>
        /// Not part of this record's own stream; results that group records by protocol write it
        /// themselves.
        /// </summary>
        public ProtocolEnum Protocol { get; set; }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(SourceId);
            // A null or empty alias is sent as a false flag only, so an empty string comes back as
            // null after a round trip.
            bool hasAlias = !string.IsNullOrEmpty(SourceAlias);
            writer.Write(hasAlias);
            if (hasAlias)
            {
                writer.Write(SourceAlias);
            }

            writer.Write(Value);
        }

        public void Deserialize(BinaryReader reader)
        {
            SourceId = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                SourceAlias = reader.ReadString();
            }

            Value = reader.ReadInt64();
        }
    }

    public class SubscribersTop5Result : ISerializableObject
    {
        public List<SourcePieResult2> Top5 = new List<SourcePieResult2>();

        public void Serialize(BinaryWriter writer)
        {
            // Encoding is handed to a SerializableCollection built over Top5; this class adds
            // nothing of its own to the stream.
            SerializableCollection<SourcePieResult2> pie = new SerializableCollection<SourcePieResult2>(Top5);
            pie.Serialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Cleared first so that nothing from an earlier read stays in the list handed to the
            // collection.
            Top5.Clear();
            SerializableCollection<SourcePieResult2> pie = new SerializableCollection<SourcePieResult2>(Top5);
            pie.Deserialize(reader);

        }
    }

    public class ReportActivitiesByRadioResponse : ResponseBase
    {
        private TrafficSourceResult m_systemResult;

        public TrafficSourceResult SystemResult
        {
            get => m_systemResult;
            set => m_systemResult = value;
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // SystemResult has to be set before sending; the response adds no framing of its own
            // around it.
            m_systemResult.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            m_systemResult = new TrafficSourceResult(reader);
        }
    }
}
