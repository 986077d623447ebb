/*
 * Holds one group-traffic report for a repeater slot and period, made of per-group call records
 * and pie-chart slices built from them. CalculateTop5 sorts SourceRecords by call count, highest
 * first, and turns the top five into percentage slices in Sources. When there are six or more
 * records it adds one remainder slice. Serialize and Deserialize write and read the header and
 * then both lists, always in the same order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup
{
    public class GroupTrafficResult : ISerializableObject
    {
        #region public
        public Guid RepeaterId { get; set; }
        public uint SlotId { get; set; }
        public Period Range { get; set; }
        public List<SourcePieResult> Sources { get { return m_sources; } }
        public List<GroupTrafficResultRecord> SourceRecords { get { return m_sourceRecords; } }
        #endregion
        #region private 

        /// <summary>
        /// A capacity of 6 fits the five largest groups plus the one remainder slice that
        /// CalculateTop5 can add.
        /// </summary>
        readonly List<SourcePieResult> m_sources = new List<SourcePieResult>() { Capacity = 6 };
        readonly List<GroupTrafficResultRecord> m_sourceRecords = new List<GroupTrafficResultRecord>();

        #endregion

        public GroupTrafficResult()
        {
            RepeaterId = Guid.Empty;
            Range = new Period(DateTimeEx.MinValue);
        }

        /// <summary>
        /// Field initializers run before this body, so both lists already exist when Deserialize
        /// clears and refills them.
        /// </summary>
        public GroupTrafficResult(System.IO.BinaryReader reader)
        {
            Deserialize(reader);
        }

        //转换成扇形图需要的 SourcePieResult形式的结果 前5条记录，other 结果
        public void CalculateTop5()
        {
            // Sort uses GroupTrafficResultRecord.CompareTo, which puts the highest TotalVoiceCalls
            // first. List.Sort is unstable, so groups with equal counts may come out in any order.
            SourceRecords.Sort();

            //计算会话总次数
            int total = 0;
            foreach (GroupTrafficResultRecord record in SourceRecords)
            {
                total += record.TotalVoiceCalls;
            }

            //错误 - 会话总次数 0
            if (total == 0)
                return;

            // lastIndex is the index of the last record, so "at least 5" means six or more
            // records.
            int lastIndex = SourceRecords.Count - 1;
            int count = 0;
            foreach (GroupTrafficResultRecord record in SourceRecords)
            {
                // Each slice is a share of all calls in the list, not only of the top five. A
                // group with 30 of 120 calls gets 25.0.
                this.Sources.Add(new SourcePieResult() { SourceID = record.GroupId, Value = ((100.0 * record.TotalVoiceCalls) / total), SourceAlias = record.GroupAlias });

                count++;

                if (count == 5)
                    break;
            }

            // Example: calls 40, 20, 15, 10, 6, 5 and 4 sum to 100. The loop above adds slices 40,
            // 20, 15, 10 and 6, and indexes 5 and 6 here give 5 + 4 = 9 for a slice with SourceID
            // -1 and no alias. With five or fewer records no remainder slice is added.
            if (lastIndex >= 5)
            {
                int totalNew = 0;
                for (int i = 5; i <= lastIndex; i++)
                {
                    GroupTrafficResultRecord record = SourceRecords[i];
                    totalNew += record.TotalVoiceCalls;
                }
                const int otherId = -1;
                this.Sources.Add(new SourcePieResult() { SourceID = otherId, Value = ((100.0 * totalNew) / total) });
            }
        }

        public void Serialize(System.IO.BinaryWriter writer)
        {
            // Wire order is 16 Guid bytes, SlotId as UInt32, Range, the slice list, then the
            // record list; Deserialize reads in exactly this order.
            writer.Write(RepeaterId.ToByteArray());
            writer.Write(SlotId);
            Range.Serialize(writer);
            SerializableCollection<SourcePieResult> sources = new SerializableCollection<SourcePieResult>(m_sources);
            sources.Serialize(writer);

            SerializableCollection<GroupTrafficResultRecord> sourceRecords = new SerializableCollection<GroupTrafficResultRecord>(m_sourceRecords);
            sourceRecords.Serialize(writer);
        }

        public void Deserialize(System.IO.BinaryReader reader)
        {
            RepeaterId = new Guid(reader.ReadBytes(16));
            SlotId = reader.ReadUInt32();
            Range = new Period(reader);
            // Clearing first means entries held before a Deserialize call are dropped rather than
            // mixed with those read from the stream.
            m_sources.Clear();
            SerializableCollection<SourcePieResult> sources = new SerializableCollection<SourcePieResult>(m_sources);
            sources.Deserialize(reader);

            m_sourceRecords.Clear();
            SerializableCollection<GroupTrafficResultRecord> sourceRecords = new SerializableCollection<GroupTrafficResultRecord>(m_sourceRecords);
            sourceRecords.Deserialize(reader);
        }
    }
}
