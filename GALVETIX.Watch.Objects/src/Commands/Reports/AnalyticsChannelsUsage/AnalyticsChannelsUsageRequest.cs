/*
 * Defines a report request and its reply. The reply holds an average usage series, a per-key map
 * of usage series, system names keyed by Guid, and a flag telling whether an item limit was
 * exceeded. Serialization writes these four parts in that order, and deserialization reads them in
 * the same order into the collections the constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsChannelsUsage
{
    public class AnalyticsChannelsUsageRequest : ReportParamsRequest
    {
        public override CommandEnum Command => (CommandEnum) 33562983;
    }

    public class AnalyticsChannelsUsageResponse : ResponseBase
    {
        /// <summary>
        /// Creating all three collections here lets OnDeserialize fill them directly without null
        /// checks.
        /// </summary>
        public AnalyticsChannelsUsageResponse()
        {
            AvgUsage = new List<ValueArgumentPoint>();
            UsageByChannelMap = new Dictionary<RetrCallKey, List<ValueArgumentPoint>>();
            SystemNames = new Dictionary<Guid, string>();
        }
        public List<ValueArgumentPoint> AvgUsage { get; set; }

        public Dictionary<RetrCallKey, List<ValueArgumentPoint>> UsageByChannelMap { get; set; }

        public Dictionary<Guid, string> SystemNames { get; set; }

        public bool IsItemsLimitExceeded { get; set; }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            var avgUsage = new SerializableCollection<ValueArgumentPoint>(AvgUsage);
            avgUsage.Serialize(writer);

            writer.Write(UsageByChannelMap.Count);
            foreach (var pair in UsageByChannelMap)
            {
                pair.Key.Serialize(writer);
                var points = new SerializableCollection<ValueArgumentPoint>(pair.Value);
                points.Serialize(writer);
            }

            writer.Write(SystemNames.Count);
            foreach (var pair in SystemNames)
            {
                // Each Guid is written as its 16 raw bytes, which is why the reader takes exactly
                // 16 bytes before reading the name string.
                writer.Write(pair.Key.ToByteArray());
                writer.Write(pair.Value);
            }

            writer.Write(IsItemsLimitExceeded);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            var avgUsage = new SerializableCollection<ValueArgumentPoint>(AvgUsage);
            avgUsage.Deserialize(reader);

            // Entries are added with Dictionary.Add, so a key that is already present, including
            // one left from an earlier read, throws ArgumentException.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                var key = new RetrCallKey(reader);
                var points = new List<ValueArgumentPoint>();
                var pointsCol = new SerializableCollection<ValueArgumentPoint>(points);
                pointsCol.Deserialize(reader);

                UsageByChannelMap.Add(key, points);
            }

            var count2 = reader.ReadInt32();
            for (var i = 0; i < count2; i++)
                SystemNames.Add(new Guid(reader.ReadBytes(16)), reader.ReadString());

            IsItemsLimitExceeded = reader.ReadBoolean();
        }
    }
}
