/*
 * Defines a report request with only the base parameters, its reply, and a point type that adds a
 * second 64-bit value to ValueArgumentPoint. The reply holds two point lists and a channel count.
 * OnSerialize writes each list as an Int32 count followed by its items, then ChannelCount.
 * OnDeserialize reads the same fields back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy
{
    public class AnalyticsAllChannelsBusyRequest : ReportParamsRequest
    {
        public override CommandEnum Command => (CommandEnum)33562984;
    }

    //AnalyticsAllChannelsBusy
    public class AnalyticsAllChannelsBusyResponse : ResponseBase
    {
        private List<ValueArgument2Point> m_points = new List<ValueArgument2Point>();
        private List<MultiValueArgumentPoint> m_maxLevels = new List<MultiValueArgumentPoint>();
        private int m_channelCount;

        #region Public Properties
        public List<ValueArgument2Point> Points
        {
            get { return m_points; }
            set { m_points = value; }
        }

        public List<MultiValueArgumentPoint> MaxLevels
        {
            get { return m_maxLevels; }
            set { m_maxLevels = value; }
        }

        public int ChannelCount
        {
            get { return m_channelCount; }
            set { m_channelCount = value; }
        }
        #endregion

        #region Overriden Methods

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            writer.Write(Points.Count);
            foreach (var point in Points)
                point.Serialize(writer);

            writer.Write(MaxLevels.Count);
            foreach (var point in MaxLevels)
                point.Serialize(writer);

            writer.Write(ChannelCount);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            // The lists are cleared before reading so a reused response does not keep old points.
            // Each count that is read says how many items follow.
            m_points.Clear();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
                m_points.Add(new ValueArgument2Point(reader));

            m_maxLevels.Clear();
            int count2 = reader.ReadInt32();
            for (int i = 0; i < count2; i++)
                m_maxLevels.Add(new MultiValueArgumentPoint(reader));

            ChannelCount = reader.ReadInt32();
        }

        #endregion
    }


    public class ValueArgument2Point: ValueArgumentPoint
    {
        public long Value2 { get; set;}

        public ValueArgument2Point()
        {
            
        }

        /// <summary>
        /// Reads straight from the stream through the virtual Deserialize, so the base point fields
        /// come first and Value2 comes last.
        /// </summary>
        public ValueArgument2Point(System.IO.BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Appends Value2 as an Int64 after the base point, and Deserialize must read it from that
        /// same position.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(Value2);
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            base.Deserialize(reader);
            Value2 = reader.ReadInt64();
        }
    }
}
