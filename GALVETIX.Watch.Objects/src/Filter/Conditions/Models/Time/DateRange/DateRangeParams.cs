/*
 * Holds a date filter condition in one of four forms: Between, Before, Since or Day. Each form
 * keeps its own stored value, so switching Type leaves the others intact. Range turns the active
 * form into one Period: the stored begin/end pair, MinDateTime up to Before, Since up to
 * PointInTime plus the timeframe span, or the whole of Day. The constructors set the form's value
 * and Type before deriving Timeframe from Range. The object round-trips through a fixed binary
 * layout and named XML values, and CopyFrom reuses the binary layout.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange {
    public class DateRangeParams : ISerializableObject, ISerializeXml {
        /// <summary>
        /// Lower bound Range uses for the Before form, which stores no start: Before = 5 March 2015
        /// gives 1 January 2010 to 5 March 2015.
        /// </summary>
        public static DateTimeEx MinDateTime = new DateTimeEx(2010, 1, 1);

        #region Singleton-pattern
        private static DateRangeParams s_inst;
        /// <summary>
        /// Built on first read, then the same instance is returned, so property changes made
        /// through it are seen by every later caller. It starts as a Between range from the start
        /// of yesterday to the end of today. Before is preset to today and Since to a month ago, so
        /// switching Type yields usable bounds.
        /// </summary>
        public static DateRangeParams Default {
            get {
                if (s_inst == null) {
                    var now = DateTimeEx.Now;
                    s_inst = new DateRangeParams(DateTimeEx.Today.AddDays(-1), now, now)
                    {
                        m_before = DateTimeEx.Today,
                        m_since = DateTimeEx.Today.AddMonths(-1)
                    };
                }

                return s_inst;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Current period type
        /// </summary>
        private DateRangeType m_type;
        private DateTimeEx m_since = DateTimeEx.MinValue;
        private DateTimeEx m_before = DateTimeEx.MaxValue;
        /// <summary>
        /// Stored bounds of the Between form; the Between constructors widen them to whole days.
        /// </summary>
        private Period m_range;
        private DateTimeEx m_day = DateTimeEx.Today;
        private TimeFrame m_timeframe = TimeFrame.Auto;
        /// <summary>
        /// Read by Range only for the Since form, whose range ends at this moment plus the
        /// timeframe span.
        /// </summary>
        private DateTimeEx m_pointInTime = DateTimeEx.Now;
        #endregion

        #region Properties

        /// <summary>
        ///  Point of date condition
        /// </summary>
        public DateTimeEx PointInTime {
            get { return m_pointInTime; }
            set { m_pointInTime = value; }
        }

        /// <summary>
        /// Current period type
        /// </summary>
        public DateRangeType Type {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Long time ago
        /// </summary>
        public DateTimeEx Since {
            get { return m_since; }
            set { m_since = value; }
        }

        /// <summary>
        /// Near time ago
        /// </summary>
        public DateTimeEx Before {
            get { return m_before; }
            set { m_before = value; }
        }

        /// <summary>
        /// Begin of user-defined date range 
        /// </summary>
        public DateTimeEx Begin {
            get { return m_range.Begin; }
            set { m_range.Begin = value; }
        }

        /// <summary>
        /// End of user-defined date range 
        /// </summary>
        public DateTimeEx End {
            get { return m_range.End; }
            set { m_range.End = value; }
        }

        /// <summary>
        /// Day of user-defined date
        /// </summary>
        public DateTimeEx Day {
            get { return m_day; }
            set { m_day = value; }
        }

        /// <summary>
        /// Timeframe part of the selected period
        /// </summary>
        public TimeFrame Timeframe {
            get { return m_timeframe; }
            set { m_timeframe = value; }
        }


        #endregion

        #region Construction

        /// <summary>
        /// Default ctor
        /// </summary>
        public DateRangeParams() {
        }

        /// <summary>
        /// Ctor with args
        /// </summary>
        /// <param name="time">
        /// Point in time of the condition
        /// </param>
        /// <param name="type">
        /// Which range type to use
        /// </param>
        public DateRangeParams(DateTimeEx time, DateRangeType type) {
            this.PointInTime = time;
            // Only Before and Since can be built from a single moment; Between and Day need values
            // this signature lacks, so they throw.
            switch (type) {
                case DateRangeType.Between:
                case DateRangeType.Day:
                    throw new InvalidEnumArgumentException("type");
                case DateRangeType.Before:
                    this.Before = time;
                    break;
                case DateRangeType.Since:
                    this.Since = time;
                    break;
                // Any other value stores no bound, and the Range read below then throws.
                default:
                    break;
            }

            this.Type = type;
            // Type must already be set because Range picks its bounds by Type; for Since the end
            // is time plus the span of the still-initial Auto timeframe.
            this.Timeframe = TimeFrame.From(this.Range.Begin, this.Range.End);
        }

        /// <summary>
        /// Between ctor
        /// </summary>
        public DateRangeParams(DateTimeEx begin, DateTimeEx end, DateTimeEx time) {
            PointInTime = time;
            Type = DateRangeType.Between;
            // Begin 5th 14:00 and end 7th 09:00 become the start of the 5th and the end of the
            // 7th.
            this.m_range = new Period(begin.BeginOfDay(), end.EndOfDay());
            Timeframe = TimeFrame.From(this.Range.Begin, this.Range.End);
        }

        /// <summary>
        /// Between ctor
        /// </summary>
        public DateRangeParams(DateTimeEx begin, DateTimeEx end) {
            // Unlike the overload above, PointInTime keeps its initial value, the moment the
            // object was created.
            Type = DateRangeType.Between;
            this.m_range = new Period(begin.BeginOfDay(), end.EndOfDay());
            Timeframe = TimeFrame.From(this.Range.Begin, this.Range.End);
        }

        /// <summary>
        /// Loads time filter object from BinaryReader
        /// </summary>
        /// <param name="reader">
        /// Binary reader
        /// </param>
        public DateRangeParams(BinaryReader reader) {
            this.Deserialize(reader);
        }

        /// <summary>
        /// xml deserialization
        /// </summary>
        public DateRangeParams(XmlElement node) {
            this.Deserialize(node);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public DateRangeParams(DateRangeParams source) {
            this.CopyFrom(source);
        }

        #endregion

        #region Current Ranges

        /// <summary>
        /// Range of currently chosen type
        /// </summary>
        public Period Range {
            // A new Period is built on each read from the current form's stored value; an unknown
            // Type throws here, while ToLocalizedString returns a fixed text instead.
            get {
                switch (Type) {
                    case DateRangeType.Between:
                        return new Period(Begin, End);
                    case DateRangeType.Before:
                        return new Period(MinDateTime, Before);
                    case DateRangeType.Since:
                        return new Period(Since, PointInTime.Add(this.Timeframe.GetSpan()));
                    case DateRangeType.Day:
                        return new Period(Day.BeginOfDay(), Day.EndOfDay());
                    default:
                        throw new InvalidEnumArgumentException("Type");
                }
            }
        }
        #endregion

        #region ISerializableObject overrides

        /// <summary>
        /// Serialize the filter into binary stream
        /// </summary>
        public void Serialize(BinaryWriter writer) {
            // Writes every stored value, not just the active form, in the order Deserialize reads
            // back: type as Int32, range, Since, Before, timeframe, Day, then PointInTime as
            // Int64. Reordering either method breaks data already written.
            writer.Write((int)this.Type);
            m_range.Serialize(writer);
            this.Since.Serialize(writer);
            this.Before.Serialize(writer);
            this.Timeframe.Serialize(writer);
            this.Day.Serialize(writer);
            writer.Write(PointInTime.ToBinary());
        }

        public void Deserialize(BinaryReader reader) {
            this.Type = (DateRangeType)reader.ReadInt32();
            this.m_range = new Period(reader);
            this.m_since = DateTimeEx.Deserialize(reader, false);
            this.m_before = DateTimeEx.Deserialize(reader, false);
            this.Timeframe = new TimeFrame(reader);
            this.Day = DateTimeEx.Deserialize(reader, false);
            this.PointInTime = DateTimeEx.FromBinary(reader.ReadInt64());
        }

        #endregion

        #region ISerializeXml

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

        public void Serialize(XmlElement node) {
            Xml_Helper.AddValue(node, "Type", this.Type);
            Xml_Helper.AddValue(node, "Since", Since.SerializeXml());
            Xml_Helper.AddValue(node, "Before", Before.SerializeXml());
            Xml_Helper.AddValue(node, "Day", Day.SerializeXml());
            Xml_Helper.AddValue(node, "Period", m_range);
            Xml_Helper.AddValue(node, "Timeframe", m_timeframe);
            Xml_Helper.AddValue(node, "PointInTime", PointInTime.SerializeXml());
        }

        /// <summary>
        /// Scalar values pass their current value as the default argument; Period and Timeframe are
        /// written straight into the fields through out parameters.
        /// </summary>
        public void Deserialize(XmlNode node) {
            this.Type = Xml_Helper.GetValueEnum(node, "Type", this.Type);
            this.Since = GALVETIX.Time.DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "Since"), this.Since);
            this.Before = GALVETIX.Time.DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "Before"), this.Before);
            this.Day = GALVETIX.Time.DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "Day"), this.Day);
            Xml_Helper.TryGetXmlObject(node, "Period", out m_range);
            Xml_Helper.TryGetXmlObject(node, "Timeframe", out m_timeframe);
            this.PointInTime = GALVETIX.Time.DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "PointInTime"), this.PointInTime);
        }

        /// <summary>
        /// Requires the exact same runtime type. It copies by writing source into an in-memory
        /// binary stream and reading it back, so every serialized field is copied.
        /// </summary>
        public void CopyFrom(DateRangeParams source) {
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
        #endregion

        #region Object overrides

        public override string ToString() {
            return ToLocalizedString();
        }

        /// <summary>
        /// A null format falls back to a built-in English pattern with {0} for the date, while
        /// Between passes rangeFormat, possibly null, to the stored Period. Before and Since print
        /// the short date and Day the long date.
        /// </summary>
        public string ToLocalizedString(string rangeFormat = null, string beforeFormat = null, string sinceFormat = null, string dayFormat = null) {
            var defaultBeforeFormat = "Before {0}";
            var defaultSinceFormat = "Since {0}";
            var defaultDateFormat = "{0}";

            var beforeStr = beforeFormat ?? defaultBeforeFormat;
            var sinceStr = sinceFormat ?? defaultSinceFormat;
            var dateStr = dayFormat ?? defaultDateFormat;

            switch (this.Type) {
                case DateRangeType.Between:
                    return this.m_range.ToLocalizedString(rangeFormat);
                case DateRangeType.Before:
                    return string.Format(beforeStr, Before.ToShortDateString());
                case DateRangeType.Since:
                    return string.Format(sinceStr, Since.ToShortDateString());
                case DateRangeType.Day:
                    return string.Format(dateStr, Day.ToLongDateString());
                default:
                    return "Invalid date format";
            }
        }
        #endregion

        #region Object overrides

        public string Dump() {
            return ToLocalizedString() + " " + Timeframe.ToString();
        }

        /// <summary>
        /// Equal when the computed ranges share begin and end, whatever the Type: a Day of the 5th
        /// equals a Between from the start to the end of the 5th. Timeframe and PointInTime count
        /// only through the Since range.
        /// </summary>
        public override bool Equals(object o) {
            DateRangeParams o2 = o as DateRangeParams;
            if (o2 == null)
                return false;

            return this.Range.Begin == o2.Range.Begin && this.Range.End == o2.Range.End;
        }
        #endregion
    }
}
