/*
 * Holds a per-radio traffic report made of three parts. The first is a Period. The second is ten
 * SubscribersTop5Result fields, one quantity and one duration result for each of Voice, Gps, Ars,
 * Other and Total. The third is a list of per-radio records. Serialize writes the Period, then the
 * ten results in field order, then the records through a SerializableCollection. Deserialize reads
 * in the same order into the existing objects. TrafficSourcesResultRecord stores counts as Int32
 * and durations as TimeSpan ticks, and sorts by descending TotalQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio
{
    public class TrafficSourceResult : ISerializableObject
    {
        /// <summary>
        /// These fields are created by their initializers, which run for both constructors, so
        /// Deserialize can read into them without creating them.
        /// </summary>
        public SubscribersTop5Result VoiceQty = new SubscribersTop5Result();
        public SubscribersTop5Result VoiceDuration = new SubscribersTop5Result();
        public SubscribersTop5Result GpsQty = new SubscribersTop5Result();
        public SubscribersTop5Result GpsDuration = new SubscribersTop5Result();
        public SubscribersTop5Result ArsQty = new SubscribersTop5Result();
        public SubscribersTop5Result ArsDuration = new SubscribersTop5Result();
        public SubscribersTop5Result OtherQty = new SubscribersTop5Result();
        public SubscribersTop5Result OtherDuration = new SubscribersTop5Result();
        public SubscribersTop5Result TotalQty = new SubscribersTop5Result();
        public SubscribersTop5Result TotalDuration = new SubscribersTop5Result();

        private List<TrafficSourcesResultRecord> m_sourceRecords = new List<TrafficSourcesResultRecord>();

        public TrafficSourceResult()
        {
            // The default Range keeps Serialize from calling Serialize on a null Period.
            Range = new Period(DateTimeEx.MinValue);
        }

        public TrafficSourceResult(System.IO.BinaryReader reader)
        {
            // Deserialize assigns Range and fills the result fields and record list that already
            // exist.
            this.Deserialize(reader);
        }

        public Period Range { get; set; }

        public IEnumerable<SourcePieResult2> AllPoints
        {
            get
            {
                // Yields the Top5 entries of the ten results lazily, in field order from VoiceQty
                // to TotalDuration, each time it is enumerated. If VoiceQty holds five entries and
                // the others are empty, five items come out.
                foreach (var obj in VoiceQty.Top5.Concat(VoiceDuration.Top5).Concat(GpsQty.Top5).Concat(GpsDuration.Top5).Concat(ArsQty.Top5).Concat(ArsDuration.Top5).Concat(OtherQty.Top5).Concat(OtherDuration.Top5).Concat(TotalQty.Top5).Concat(TotalDuration.Top5))
                    yield return obj;
            }
        }

        public List<TrafficSourcesResultRecord> SourceRecords
        {
            get { return m_sourceRecords; }
            set { m_sourceRecords = value; }
        }

        public void Serialize(System.IO.BinaryWriter writer)
        {
            // The Period is written with no presence flag, so Range must not be null here, and
            // Deserialize always reads one.
            Range.Serialize(writer);
            VoiceQty.Serialize(writer);
            VoiceDuration.Serialize(writer);
            GpsQty.Serialize(writer);
            GpsDuration.Serialize(writer);
            ArsQty.Serialize(writer);
            ArsDuration.Serialize(writer);
            OtherQty.Serialize(writer);
            OtherDuration.Serialize(writer);
            TotalQty.Serialize(writer);
            TotalDuration.Serialize(writer);

            SerializableCollection<TrafficSourcesResultRecord> sourceRecords = new SerializableCollection<TrafficSourcesResultRecord>(m_sourceRecords);
            sourceRecords.Serialize(writer);
        }

        /// <summary>
        /// Reads the fields in the same order Serialize writes them, so any change to one side must
        /// be made to the other as well.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader reader)
        {
            Range = new Period(reader);
            VoiceQty.Deserialize(reader);
            VoiceDuration.Deserialize(reader);
            GpsQty.Deserialize(reader);
            GpsDuration.Deserialize(reader);
            ArsQty.Deserialize(reader);
            ArsDuration.Deserialize(reader);
            OtherQty.Deserialize(reader);
            OtherDuration.Deserialize(reader);
            TotalQty.Deserialize(reader);
            TotalDuration.Deserialize(reader);

            // The record list is cleared first so a second Deserialize replaces the records
            // instead of appending to them.
            m_sourceRecords.Clear();
            SerializableCollection<TrafficSourcesResultRecord> sourceRecords = new SerializableCollection<TrafficSourcesResultRecord>(m_sourceRecords);
            sourceRecords.Deserialize(reader);
        }
    }

    /// <summary>
    /// Holds one radio's traffic totals; only the fields listed in Serialize travel over the wire.
    /// </summary>
    public class TrafficSourcesResultRecord : ISerializableObject, IComparable<TrafficSourcesResultRecord>
    {
        /// <summary>
        /// id is written and read but has no property, so only the stream sets it.
        /// </summary>
        private Int32 id;
        private Int32 radioId;
        private String radioAlias;
        private TimeSpan totalVoiceUsage;
        private Int32 totalVoiceCalls;
        private TimeSpan averageVoiceDuration; 
        private Int32 totalGpsPackages;
        private TimeSpan totalGpsDuration;
        private Int32 totalArsPackages;
        private TimeSpan totalArsDuration;
        private Int32 totalOtherPackages;
        private TimeSpan totalOtherDuration;
        private Int32 totalQty;
        private TimeSpan m_totalDuration = TimeSpan.Zero;
        /// <summary>
        /// The two percentage fields are not serialized, so after Deserialize they keep whatever
        /// they held before, which is zero on a new record.
        /// </summary>
        private double totalCountPerc;
        private double totalDurationPerc;

        public Int32 RadioId
        {
            get { return radioId; }
            set { radioId = value; }
        }

        public String RadioAlias
        {
            get { return radioAlias; }
            set { radioAlias = value; }
        }

        public TimeSpan TotalVoiceUsage
        {
            get { return totalVoiceUsage; }
            set { totalVoiceUsage = value; }
        }

        public Int32 TotalVoiceCalls
        {
            get { return totalVoiceCalls; }
            set { totalVoiceCalls = value; }
        }

        public TimeSpan AverageVoiceDuration
        {
            get { return averageVoiceDuration; }
            set { averageVoiceDuration = value; }
        }

        public Int32 TotalGpsPackages
        {
            get { return totalGpsPackages; }
            set { totalGpsPackages = value; }
        }

        public TimeSpan TotalGpsDuration
        {
            get { return totalGpsDuration; }
            set { totalGpsDuration = value; }
        }

        public Int32 TotalArsPackages
        {
            get { return totalArsPackages; }
            set { totalArsPackages = value; }
        }

        public TimeSpan TotalArsDuration
        {
            get { return totalArsDuration; }
            set { totalArsDuration = value; }
        }

        public Int32 TotalOtherPackages
        {
            get { return totalOtherPackages; }
            set { totalOtherPackages = value; }
        }

        public TimeSpan TotalOtherDuration
        {
            get { return totalOtherDuration; }
            set { totalOtherDuration = value; }
        }

        public Int32 TotalQty
        {
            get { return totalQty; }
            set { totalQty = value; }
        }

        public TimeSpan TotalDuration
        {
            get { return m_totalDuration; }
            set { m_totalDuration = value; }
        }

        public double TotalPerc
        {
            get { return totalCountPerc; }
            set { totalCountPerc = value; }
        }

        public double TotalDurationPerc
        {
            get { return totalDurationPerc; }
            set { totalDurationPerc = value; }
        }

        public void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(id);
            writer.Write(RadioId);
            // A null or empty alias is sent as false with no string, so an empty alias reads back
            // as null on a new record.
            writer.Write(!String.IsNullOrEmpty(RadioAlias));
            if (!String.IsNullOrEmpty(RadioAlias))
                writer.Write(RadioAlias);
            // TimeSpans are written as Int64 ticks and rebuilt with new TimeSpan(ticks), so one
            // and a half seconds travels as 15000000.
            writer.Write(TotalVoiceUsage.Ticks);
            writer.Write(TotalVoiceCalls);
            writer.Write(AverageVoiceDuration.Ticks);
            writer.Write(TotalGpsPackages);
            writer.Write(TotalGpsDuration.Ticks);
            writer.Write(TotalArsPackages);
            writer.Write(TotalArsDuration.Ticks);
            writer.Write(totalOtherPackages);
            writer.Write(totalOtherDuration.Ticks);
            writer.Write(TotalQty);
            writer.Write(TotalDuration.Ticks);
        }

        /// <summary>
        /// RadioAlias is read only when the flag is true; otherwise it keeps its current value.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader reader)
        {
            id = reader.ReadInt32();
            RadioId = reader.ReadInt32();
            if (reader.ReadBoolean())
                RadioAlias = reader.ReadString();
            TotalVoiceUsage = new TimeSpan(reader.ReadInt64());
            TotalVoiceCalls = reader.ReadInt32();
            AverageVoiceDuration = new TimeSpan(reader.ReadInt64());
            TotalGpsPackages = reader.ReadInt32();
            TotalGpsDuration = new TimeSpan(reader.ReadInt64());
            TotalArsPackages = reader.ReadInt32();
            TotalArsDuration = new TimeSpan(reader.ReadInt64());
            TotalOtherPackages = reader.ReadInt32();
            TotalOtherDuration = new TimeSpan(reader.ReadInt64());
            TotalQty = reader.ReadInt32();
            TotalDuration = new TimeSpan(reader.ReadInt64());
        }

        /// <summary>
        /// Orders records by TotalQty, largest first. Comparing 10 with 4 returns -1, so List.Sort
        /// puts the 10 ahead. Equal counts return 0, and their relative order is not defined.
        /// Passing null throws NullReferenceException.
        /// </summary>
        public int CompareTo(TrafficSourcesResultRecord other)
        {
            if (this.TotalQty == other.TotalQty)
                return 0;
            if (this.TotalQty > other.TotalQty)
                return -1;
            if (this.TotalQty < other.TotalQty)
                return 1;
            return 0;
        }
    }
}
