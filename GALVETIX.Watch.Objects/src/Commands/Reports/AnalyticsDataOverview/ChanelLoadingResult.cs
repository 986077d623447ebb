/*
 * Holds a channel loading result: an optional Period, a list of points, and a double per
 * NotifyClass. Serialize writes a presence flag and, when there is a Period, the Period itself. It
 * then writes the points, then the count of protocol entries with each key as an Int32 and its
 * value as a double. Deserialize reads the same layout back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview
{
    public class ChanelLoadingResult : ISerializableObject
    {
        private List<ValueArgumentPoint> m_points = new List<ValueArgumentPoint>();

        /// <summary>
        /// Protocls
        /// </summary>
        private Dictionary<NotifyClass, Double> m_protocols = new Dictionary<NotifyClass, double>();

        public ChanelLoadingResult()
        {
            
        }

        /// <summary>
        /// Create from stream
        /// </summary>
        /// <param name="reader"></param>
        public ChanelLoadingResult(System.IO.BinaryReader reader)
        {
            // Field initializers have already run, so both collections exist when Deserialize
            // fills them.
            this.Deserialize(reader);
        }

        public Period Range { get; set; }
        
        public List<ValueArgumentPoint> Points
        {
            get { return m_points; }
            // Setting null clears the current list and keeps it, so Points never returns null.
            // Protocols follows the same rule.
            set
            {
                if (value == null)
                {
                    m_points.Clear();
                    return;
                }
                m_points = value;
            }
        }

        public Dictionary<NotifyClass, Double> Protocols
        {
            get { return m_protocols; }
            set
            {
                if (value == null)
                {
                    m_protocols.Clear();
                    return;
                }
                m_protocols = value;
            }
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(System.IO.BinaryWriter writer)
        {
            // The flag tells Deserialize whether a Period follows. Without it, a missing Range
            // could not be told apart from the start of the points.
            writer.Write(Range != null);
            if (Range != null)
                Range.Serialize(writer);
            
            SerializableCollection<ValueArgumentPoint> points = new SerializableCollection<ValueArgumentPoint>(m_points);
            points.Serialize(writer);

            writer.Write(m_protocols.Count);
            foreach (var pair in m_protocols)
            {
                writer.Write((Int32)pair.Key);
                writer.Write(pair.Value);
            }
        }
        
        public void Deserialize(System.IO.BinaryReader reader)
        {
            if (reader.ReadBoolean())
                Range = new Period(reader);

            var points = new SerializableCollection<ValueArgumentPoint>(m_points);
            points.Deserialize(reader);
            // Protocols are cleared before reading so that entries from an earlier read do not
            // make Add throw on a repeated key.
            m_protocols.Clear();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                m_protocols.Add((NotifyClass)reader.ReadInt32(), reader.ReadDouble());
            }
        }
    }
}
