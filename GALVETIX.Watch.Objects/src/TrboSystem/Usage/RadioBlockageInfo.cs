/*
 * Models time intervals of an on/off signal and a serializable record of radio usage over a
 * period. UnipolarSignalFragment keeps a start fixed once built, a finish that may not precede it,
 * and an earliest rising edge that may not come after it. RadioBlackoutInfo pairs a radio id with
 * usage entries, a start and end period and a slot count, and writes them behind a version number.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.TrboSystem.Usage
{
    /// <summary>
    /// The closed interval of unipolar signal (high level remains after raising edge)
    /// </summary>
    public class UnipolarSignalFragment : ISerializableObject
    {
        /// <summary>
        /// Start has no setter; it is fixed by the constructor or by Deserialize.
        /// </summary>
        public DateTimeEx Start { get { return m_start; } }

        private DateTimeEx m_start = DateTimeEx.MinValue;
        public DateTimeEx Finish { get { return m_finish; }
            set
            {
                // Finish may equal Start but not precede it; e.g. start 10:00:00 with finish
                // 09:59:59 throws InvalidOperationException.
                if (Start > value) throw new InvalidOperationException("start > finish");
                m_finish = value;
            } }

        private DateTimeEx m_finish = DateTimeEx.MinValue;

        /// <summary>
        /// We store time of earliest raising edge here -- in case when the fragment starts too early before.
        /// This information is needed to count backlog of usages in repeater
        /// </summary>
        public DateTimeEx TheEarliestRisingEdge
        {
            get { return m_theEarliestRisingEdge; }
            set
            {
                // The earliest rising edge may equal Start or lie before it, never after it.
                if (value > Start) throw new InvalidOperationException("TheEarliestRisingEdge > Start");
                m_theEarliestRisingEdge = value;
            }
        }

        // We store time of earliest raising edge here -- in case when the fragment starts too early before.
        // This information is needed to count backlog of usages in repeater
        private DateTimeEx m_theEarliestRisingEdge = DateTimeEx.MinValue;

        public UnipolarSignalFragment(DateTimeEx start, DateTimeEx finish)
        {
            // Start is stored before Finish is assigned so the setter checks against the real
            // start; in the other order it would compare with MinValue and accept any finish.
            m_start = start;
            Finish = finish;
        }

        /// <summary>
        /// Finish and the earliest rising edge stay at MinValue until assigned.
        /// </summary>
        public UnipolarSignalFragment(DateTimeEx start)
        {
            m_start = start;
        }

        public UnipolarSignalFragment(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public override string ToString()
        {
            // The duration in seconds is computed at call time as Finish minus Start.
            return String.Format("{0} - {1} ({2}s) TheEarliestRisingEdge:{3}", Start, Finish, (Finish - Start).TotalSeconds, TheEarliestRisingEdge);
        }

        #region ISerializableObject Members

        public void Serialize(BinaryWriter writer)
        {
            m_start.Serialize(writer);
            m_finish.Serialize(writer);
            m_theEarliestRisingEdge.Serialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Values go straight into the fields in the order Serialize writes them, so the Finish
            // and rising-edge checks are not applied to stored data.
            m_start = DateTimeEx.Deserialize(reader);
            m_finish = DateTimeEx.Deserialize(reader);
            m_theEarliestRisingEdge = DateTimeEx.Deserialize(reader);
        }

        #endregion
    }

    public class RadioBlackoutInfo : ISerializableObject
    {
        /// <summary>
        /// Written first by Serialize as the format number.
        /// </summary>
        private const int N_VERSION = 1;

        public Guid RadioId { get; private set; }

        public List<UsageInfo> Usages { get; private set; }
        public Tuple<DateTimeEx, DateTimeEx> Period { get; private set; }

        public int ActualSlotsCount { get; private set; }

        public TimeSpan Duration
        {
            get
            {
                // Period.Item2 minus Item1, e.g. 08:00 to 08:30 gives 30 minutes; Period must not
                // be null.
                return Period.Item2 - Period.Item1;
            }
        }

        public RadioBlackoutInfo(Guid RadioId, IEnumerable<UsageInfo> Usages, Tuple<DateTimeEx, DateTimeEx> Period, int actualSlotsCount)
        {
            this.RadioId = RadioId;
            // ToList copies the given sequence, so AddUsage changes only this object's list and
            // the caller's sequence is enumerated once here.
            this.Usages = Usages.ToList();
            this.Period = Period;
            this.ActualSlotsCount = actualSlotsCount; 
        }

        public RadioBlackoutInfo(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void AddUsage(uint siteId, uint peerId, byte slot,
            uint Target, uint Source, bool isGroup, DateTimeEx Start, UsageStatus loadType)
        {
            var usage = Usages.FirstOrDefault(x => x.SiteId == siteId && x.PeerId == peerId && x.Slot == slot);
            
            Usages.Add(new UsageInfo(
                siteId, peerId, slot, Target, Source, isGroup, Start, loadType));
        }

        #region ISerializableObject Members

        public void Serialize(BinaryWriter writer)
        {
            // Layout: version, 16-byte radio id, usage count then each usage, period start and
            // end, slot count; Deserialize reads the same order.
            writer.Write(N_VERSION);

            writer.Write(this.RadioId.ToByteArray());
            writer.Write(this.Usages.Count);
            foreach (UsageInfo item in this.Usages)
            {
                item.Serialize(writer);
            }

            this.Period.Item1.Serialize(writer);
            this.Period.Item2.Serialize(writer);
            writer.Write(this.ActualSlotsCount);
        }

        public void Deserialize(BinaryReader reader)
        {
            // The version is consumed so the following fields line up; the rest is read the same
            // way whatever its value.
            int version = reader.ReadInt32();

            this.RadioId = new Guid(reader.ReadBytes(16));
            Usages = new List<UsageInfo>();
            int count = reader.ReadInt32();
            // A count of zero leaves an empty list.
            for(int i = 0; i < count; i++)
            {
                Usages.Add(new UsageInfo(reader));
            }

            DateTimeEx start = DateTimeEx.Deserialize(reader);
            DateTimeEx finish = DateTimeEx.Deserialize(reader);

            Period = new Tuple<DateTimeEx, DateTimeEx>(start, finish);

            this.ActualSlotsCount = reader.ReadInt32();
        }

        #endregion
    }
}
