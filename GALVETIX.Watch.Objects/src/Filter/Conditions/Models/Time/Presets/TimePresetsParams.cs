/*
 * Holds a time filter condition as a relative preset anchored at PointInTime, with a timeframe
 * alongside. Range calls CalcInterval, which gives either a rolling window ending at the anchor or
 * a calendar span such as a month, week or year. The week presets find their start by walking back
 * day by day to a Monday. Interval gives a nominal length for rolling presets only. The
 * constructor with args derives Timeframe from Range once the anchor and preset are set, and the
 * object round-trips through a three-field binary layout and matching XML values.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;

using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets {
    using TimeSpan = System.TimeSpan;
    /// <summary>
    /// Represents time filter condition itself. The class contains relative preset, point in time and timeframe
    /// </summary>
    public class TimePresetsParams : ISerializableObject, ISerializeXml {
        #region Singleton-pattern
        private static TimePresetsParams s_inst;
        /// <summary>
        /// Built on first read with the Today preset anchored at that moment. Later reads return
        /// the same instance with the same anchor, so its Today range does not move forward by
        /// itself.
        /// </summary>
        public static TimePresetsParams Default {
            get {
                if (s_inst == null) {
                    s_inst = new TimePresetsParams(RelativeTimePreset.Today, DateTimeEx.Now);
                }
                return s_inst;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Relative preset
        /// </summary>
        private RelativeTimePreset m_relativePreset;
        #endregion

        #region Properties

        /// <summary>
        /// Relative dates chooser type
        /// </summary>
        public RelativeTimePreset RelativePreset {
            get { return m_relativePreset; }
            set { m_relativePreset = value; }
        }

        /// <summary>
        ///  Filter timeframe
        /// </summary>
        public TimeFrame Timeframe { get; set; } = TimeFrame.Auto;


        /// <summary>
        ///  Point of date condition
        /// </summary>
        public DateTimeEx PointInTime { get; set; } = DateTimeEx.Now;

        #endregion

        #region Construction

        /// <summary>
        /// Default ctor
        /// </summary>
        public TimePresetsParams() {
        }

        /// <summary>
        /// Ctor with args
        /// </summary>
        /// <param name="preset">
        /// Which relative preset to use
        /// </param>
        /// <param name="now">
        /// Current datetime
        /// </param>
        public TimePresetsParams(RelativeTimePreset preset, DateTimeEx now) {
            // Both values must be set first because Range reads them to produce the bounds
            // Timeframe is derived from.
            this.PointInTime = now;
            this.RelativePreset = preset;
            this.Timeframe = TimeFrame.From(this.Range.Begin, this.Range.End);
        }

        public TimePresetsParams(TimePresetsParams source) {
            this.CopyFrom(source);
        }

        /// <summary>
        /// Loads time filter object from BinaryReader
        /// </summary>
        /// <param name="reader">
        /// Binary reader
        /// </param>
        public TimePresetsParams(BinaryReader reader) {
            Deserialize(reader);
        }

        /// <summary>
        /// xml deserialization
        /// </summary>
        /// <param name="node"></param>
        public TimePresetsParams(XmlElement node) {
            this.Deserialize(node);
        }

        #endregion

        #region Current Ranges

        /// <summary>
        ///  Duration of preset
        /// </summary>
        public TimeSpan Interval {
            // Throws InvalidOperationException for presets CalcTimeSpanInterval has no case for,
            // such as Today, Yesterday or MonthToDate.
            get { return CalcTimeSpanInterval(this.m_relativePreset); }
        }

        public Period Range {
            get {
                // Recomputed on every read from the current PointInTime, so changing PointInTime
                // moves the range without touching the preset.
                var period = CalcInterval(m_relativePreset, PointInTime);
                return new Period(period.Item1, period.Item2);
            }
        }

        #endregion

        #region ISerializableObject overrides

        /// <summary>
        /// Serialize the filter into binary stream
        /// </summary>
        public void Serialize(BinaryWriter writer) {
            // Layout read back by Deserialize in the same order: preset as Int32, timeframe, then
            // PointInTime as Int64.
            writer.Write((int)m_relativePreset);
            Timeframe.Serialize(writer);
            writer.Write(PointInTime.ToBinary());
        }

        public void Deserialize(BinaryReader reader) {
            this.m_relativePreset = (RelativeTimePreset)reader.ReadInt32();
            this.Timeframe = new TimeFrame(reader);
            this.PointInTime = DateTimeEx.FromBinary(reader.ReadInt64());
        }

        #endregion

        #region ISerializeXml overrides

        public void Serialize(XmlElement node) {
            Xml_Helper.AddValue(node, "RelativePreset", this.RelativePreset);
            Xml_Helper.AddValue(node, "Timeframe", Timeframe);
            Xml_Helper.AddValue(node, "PointInTime", PointInTime.SerializeXml());
        }

        /// <summary>
        /// RelativePreset and PointInTime pass their current values as the default argument, while
        /// Timeframe is assigned whatever the helper returns.
        /// </summary>
        public void Deserialize(XmlNode node) {
            this.RelativePreset = Xml_Helper.GetValueEnum(node, "RelativePreset", this.RelativePreset);
            this.Timeframe = Xml_Helper.GetXmlObject<TimeFrame>(node, "Timeframe");
            this.PointInTime = GALVETIX.Time.DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "PointInTime"), this.PointInTime);
        }

        /// <summary>
        /// Requires the exact same runtime type and copies through an in-memory binary round trip,
        /// so every field of the binary layout is copied.
        /// </summary>
        public void CopyFrom(TimePresetsParams source) {
            if (source.GetType() != GetType())
                throw new InvalidCastException();

            using (var stream = new MemoryStream()) {
                using (var bw = new BinaryWriter(stream)) {
                    source.Serialize(bw);

                    // Rewinds so reading starts at the first byte just written.
                    stream.Position = 0;
                    using (var reader = new BinaryReader(stream)) {
                        Deserialize(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a document whose one root element is named title, fills it via Serialize and
        /// returns its text; DeserializeXml takes the loaded document's first child as that root.
        /// </summary>
        public string SerializeXml(string title) {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            XmlElement root = doc.CreateElement(title);
            doc.AppendChild(root);

            this.Serialize(root);
            return Xml_Helper.SerializeXml(doc);
        }

        public void DeserializeXml(string xml) {
            XmlNode rootNode = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            Deserialize(rootNode);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Length of each rolling preset; it can differ from CalcInterval's range.
        /// BusinessWeekToDate reports 7 days although its range runs from the week's Monday to the
        /// end of the anchor day, and Last60Minutes reports a full hour. Any other preset throws
        /// InvalidOperationException.
        /// </summary>
        public static TimeSpan CalcTimeSpanInterval(RelativeTimePreset preset) {
            switch (preset) {
                case RelativeTimePreset.Rt1Minutes:
                    return TimeSpan.FromMinutes(1);
                case RelativeTimePreset.Rt5Minutes:
                    return TimeSpan.FromMinutes(5);
                case RelativeTimePreset.Rt10Minutes:
                    return TimeSpan.FromMinutes(10);
                case RelativeTimePreset.Rt15Minutes:
                    return TimeSpan.FromMinutes(15);
                case RelativeTimePreset.Rt1Hour:
                    return TimeSpan.FromMinutes(60);
                case RelativeTimePreset.BusinessWeekToDate:
                    return TimeSpan.FromDays(7);
                case RelativeTimePreset.Last15Minutes:
                    return TimeSpan.FromMinutes(15);
                case RelativeTimePreset.Last24Hours:
                    return TimeSpan.FromHours(24);
                case RelativeTimePreset.Last30Days:
                    return TimeSpan.FromDays(30);
                case RelativeTimePreset.Last4Hours:
                    return TimeSpan.FromHours(4);
                case RelativeTimePreset.Last60Minutes:
                    return TimeSpan.FromMinutes(60);
                case RelativeTimePreset.Last7Days:
                    return TimeSpan.FromDays(7);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Rolling minute and hour presets end exactly at dateTime, while day-based and calendar
        /// presets start at a day boundary. Presets without a case throw InvalidOperationException.
        /// </summary>
        public static Tuple<DateTimeEx, DateTimeEx> CalcInterval(RelativeTimePreset preset, DateTimeEx dateTime) {
            switch (preset) {
                case RelativeTimePreset.Rt1Minutes:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(1), dateTime);
                case RelativeTimePreset.Rt5Minutes:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(5), dateTime);
                case RelativeTimePreset.Rt10Minutes:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(10), dateTime);
                case RelativeTimePreset.Rt15Minutes:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(15), dateTime);
                case RelativeTimePreset.Rt1Hour:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(60), dateTime);
                case RelativeTimePreset.BusinessWeekToDate:
                    return TimePresetsParams.ThisBusinessWeek(dateTime);
                case RelativeTimePreset.Last15Minutes:
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(15), dateTime);
                case RelativeTimePreset.Last24Hours:
                    return Tuple.Create(dateTime - TimeSpan.FromHours(24), dateTime);
                case RelativeTimePreset.Last30Days:
                    // Truncates to the local date 30 days back and ends at the end of dateTime's
                    // day, so at the 31st 14:30 the range runs from the 1st 00:00 through the end
                    // of the 31st.
                    return Tuple.Create(new DateTimeEx((dateTime - TimeSpan.FromDays(30)).LocalDateTime.Date), dateTime.EndOfDay());
                case RelativeTimePreset.Last4Hours:
                    return Tuple.Create(dateTime - TimeSpan.FromHours(4), dateTime);
                case RelativeTimePreset.Last60Minutes:
                    // Starts one second after the hour mark, so at 10:00:00 the window is 09:00:01
                    // to 10:00:00.
                    return Tuple.Create(dateTime - TimeSpan.FromMinutes(60) + TimeSpan.FromSeconds(1), dateTime);
                case RelativeTimePreset.Last7Days:
                    // At the 15th 14:30 this gives the 8th 00:00 to the end of the 15th.
                    return Tuple.Create(new DateTimeEx((dateTime - TimeSpan.FromDays(7)).LocalDateTime.Date), dateTime.EndOfDay());
                case RelativeTimePreset.MonthToDate:
                    return Tuple.Create(new DateTimeEx(dateTime.LocalDateTime.Year, dateTime.LocalDateTime.Month, 1, DateTimeExKind.Local), dateTime.EndOfDay());
                case RelativeTimePreset.PreviousBusinessWeek:
                    return PreviousBusinessWeek(dateTime);
                case RelativeTimePreset.PreviousMonth:
                    // Midnight on the first of dateTime's local month, from which both bounds of
                    // the previous month are derived.
                    var currentMonth = new DateTimeEx(dateTime.LocalDateTime.Year, dateTime.LocalDateTime.Month, 1, DateTimeExKind.Local);

                    var previousMonthBegin = currentMonth.AddMonths(-1);
                    // The end is the last day of the previous month at its end of day. For
                    // example, any day in March gives 1 Feb to the end of 29 Feb or 28 Feb.
                    var previousMonthEnd = currentMonth.AddDays(-1).EndOfDay();

                    return Tuple.Create(previousMonthBegin, previousMonthEnd);
                case RelativeTimePreset.PreviousWeek:
                    return PreviousWeek(dateTime);
                case RelativeTimePreset.PreviousYear:
                    var currentYear = new DateTimeEx(dateTime.LocalDateTime.Year, 1, 1, DateTimeExKind.Local);

                    var previousYearBegin = currentYear.AddYears(-1);
                    // The end is 31 December at its end of day.
                    var previousYearEnd = new DateTimeEx(previousYearBegin.LocalDateTime.Year, 12, DateTimeEx.DaysInMonth(previousYearBegin.LocalDateTime.Year, 12), DateTimeExKind.Local).EndOfDay();

                    return Tuple.Create(previousYearBegin, previousYearEnd);
                case RelativeTimePreset.Today:
                    // Unlike the other calendar presets, Today ends at dateTime itself, not at the
                    // end of the day.
                    return Tuple.Create(dateTime.BeginOfDay(), dateTime);
                case RelativeTimePreset.WeekToDate:
                    return TimePresetsParams.ThisWeek(dateTime);
                case RelativeTimePreset.YearToDate:
                    return Tuple.Create(new DateTimeEx(dateTime.LocalDateTime.Year, 1, 1, DateTimeExKind.Local), dateTime.EndOfDay());
                case RelativeTimePreset.Yesterday:
                    // Shifts today's day bounds back one day, giving the whole of yesterday.
                    return Tuple.Create(dateTime.BeginOfDay().AddDays(-1), dateTime.EndOfDay().AddDays(-1));
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Walks back from the local date to the Monday of its week, staying put on a Monday, in at
        /// most six steps. It then returns the week before: from that Monday minus seven days to
        /// the end of the Sunday just before. Wednesday 13th finds Monday 11th and gives Monday 4th
        /// to the end of Sunday 10th.
        /// </summary>
        private static Tuple<DateTimeEx, DateTimeEx> PreviousWeek(DateTimeEx date) {
            var weekDay = DayOfWeek.Monday;
            var begin = new DateTimeEx(date.LocalDateTime.Date);
            while (begin.LocalDateTime.DayOfWeek != weekDay) {
                begin = begin.AddDays(-1);
            }

            var newBegin = begin.AddDays(-7);
            var end = begin.AddDays(-1).EndOfDay();

            return Tuple.Create(newBegin, end);
        }

        /// <summary>
        /// Runs from the Monday of date's week at midnight to the end of date's day; on a Sunday
        /// the walk goes back six days.
        /// </summary>
        private static Tuple<DateTimeEx, DateTimeEx> ThisWeek(DateTimeEx date) {
            var weekDay = DayOfWeek.Monday;
            var begin = new DateTimeEx(date.LocalDateTime.Date);
            while (begin.LocalDateTime.DayOfWeek != weekDay) {
                begin = begin.AddDays(-1);
            }

            return Tuple.Create(begin, date.EndOfDay());
        }

        private static Tuple<DateTimeEx, DateTimeEx> PreviousBusinessWeek(DateTimeEx date) {
            var weekDay = DayOfWeek.Monday;
            var begin = new DateTimeEx(date.LocalDateTime.Date);
            while (begin.LocalDateTime.DayOfWeek != weekDay) {
                begin = begin.AddDays(-1);
            }

            var newBegin = begin.AddDays(-7);
            // The range ends on the Friday of the previous week. For example, Wednesday 13th gives
            // Monday 4th to the end of Friday 8th.
            var end = begin.AddDays(-3).EndOfDay();

            return Tuple.Create(newBegin, end);
        }

        private static Tuple<DateTimeEx, DateTimeEx> ThisBusinessWeek(DateTimeEx date) {
            var weekDay = DayOfWeek.Monday;
            var begin = new DateTimeEx(date.LocalDateTime.Date);
            // The walk also stops on Saturday or Sunday, so a weekend date yields only that day.
            // Saturday 16th gives the 16th 00:00 to the end of the 16th, while Thursday 14th gives
            // Monday 11th to the end of the 14th.
            while (begin.LocalDateTime.DayOfWeek != weekDay && begin.LocalDateTime.DayOfWeek != DayOfWeek.Saturday && begin.LocalDateTime.DayOfWeek != DayOfWeek.Sunday) {
                begin = begin.AddDays(-1);
            }

            return Tuple.Create(begin, date.EndOfDay());
        }

        #endregion

        #region Object overrides

        public override string ToString() {
            return GetDescriptionAttribute(this.RelativePreset);
        }

        /// <summary>
        /// Reads the Description attribute of the preset's enum field by reflection, falling back
        /// to the member name when there is none.
        /// </summary>
        private string GetDescriptionAttribute(RelativeTimePreset pInfo) {

            DescriptionAttribute[] attributes = (DescriptionAttribute[])pInfo.GetType()
                                                            .GetField(pInfo.ToString())
                                                            .GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;

            else
                return pInfo.ToString();
        }

        #endregion

        /// <summary>
        /// Joins the preset description and the timeframe text.
        /// </summary>
        public string Dump() {
            return this.ToString() + " " + this.Timeframe.ToString();
        }

        #region Override

        /// <summary>
        /// Only RelativePreset is compared; PointInTime and Timeframe are ignored, so two Today
        /// filters anchored on different days are equal.
        /// </summary>
        public override bool Equals(object o) {
            TimePresetsParams o2 = o as TimePresetsParams;
            if (o2 == null)
                return false;

            return RelativePreset == o2.RelativePreset;
        }

        #endregion
    }
}
