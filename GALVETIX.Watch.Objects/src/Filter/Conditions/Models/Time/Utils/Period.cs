/*
 * Holds a time range between two DateTimeEx points. It can be parsed from text holding one date or
 * a range, printed back as localized text, and saved in binary or XML form. Parse and the day
 * constructor use the BeginOfDay/EndOfDay extensions, so a whole day runs from 00:00:00 to
 * 23:59:59. ToLocalizedString looks for that shape to print plain dates. Ordering compares only
 * Begin, while equality compares both ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Logger;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils {
  /// <summary>
  /// Периода суток.
  /// </summary>
  public class Period : ISerializeXml, IComparable, IEquatable<Period> {
    #region Private data

    private DateTimeEx m_begin;
    private DateTimeEx m_end;

    #endregion

    #region Properties

    /// <summary>
    /// Дата начала периода времени дня
    /// </summary>
    public DateTimeEx Begin {
      get => m_begin;
      set {
        if (Begin == value) {
          return;
        }
        m_begin = value;
      }
    }
    /// <summary>
    /// Дата конца периода дня
    /// </summary>
    public DateTimeEx End {
      get => m_end;
      set {
        if (End == value) {
          return;
        }
        m_end = value;
      }
    }

    #endregion

    #region Constructors

    public Period() {
    }

    public Period(DateTimeEx begin, DateTimeEx end) {
      m_begin = begin;
      m_end = end;
    }

    /// <summary>
    /// Covers the whole local day of the given point: 05.08.2010 14:30 gives 05.08.2010 00:00:00 to
    /// 05.08.2010 23:59:59.
    /// </summary>
    public Period(DateTimeEx day)
      : this(day.BeginOfDay(), day.EndOfDay()) {
    }

    /// <summary>
    /// The reader must be positioned where Serialize wrote Begin and then End.
    /// </summary>
    public Period(BinaryReader reader) {
      Deserialize(reader);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Разбор строки с датой
    /// </summary>
    /// <param name="str">Строка с датой. Формат: 05.08.2010 или 05.08.2010-31.08.2010</param>
    /// <param name="format">Формат даты</param>
    /// <returns></returns>
    public static Period Parse(string str, IFormatProvider format) {
      str = str.Trim();

      // Only a dash with a space on each side marks a range, so "05.08.2010-31.08.2010" with no
      // spaces goes to the single-date branch.
      if (str.Contains(" - ")) {
        bool success = true;
        var dates = string.Format("{0}", str).Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
        var beginEnd = new DateTimeEx[2];

        int i = 0;

        foreach (var s in dates) {
          // Parts after the second are ignored, so "a - b - c" parses only a and b.
          if (i > 1) {
            break;
          }

          string str1 = s.Trim();

          success &= DateTimeEx.TryParse(str1, format, DateTimeStyles.None, out beginEnd[i]);
          i++;
        }

        // A range is returned only when every part parsed and the begin does not come after the
        // end; a reversed range falls through to null.
        if (success && beginEnd[0] <= beginEnd[1]) {
          return new Period(beginEnd[0], beginEnd[1]);
        }
      } else {
        DateTimeEx dateTime;

        if (DateTimeEx.TryParse(str, format, DateTimeStyles.None, out dateTime)) {
          // A single date runs from the parsed moment to 23:59:59 of that local day. "05.08.2010"
          // gives 00:00:00 to 23:59:59, which ToLocalizedString prints as just the date.
          return new Period(dateTime, dateTime.EndOfDay());
        }
      }

      return null;
    }

    /// <summary>
    /// Выводит дату/даты в выбранном формате локализации
    /// </summary>
    /// <returns></returns>
    public string Dump() {
      return ToLocalizedString();
    }

    public override string ToString() {
      return ToLocalizedString();
    }

    /// <summary>
    /// Returns date or range of dates in localized string format
    /// </summary>
    /// <param name="localizeFormat">Formatting string for localization. 2 parameters used. First is substituted with begin date,
    /// second with end date. For example "with {0} to {1}"</param>
    /// <returns></returns>
    public string ToLocalizedString(string localizeFormat = null) {
      string format = localizeFormat ?? "from {0} to {1}";

      // With whole days, 05.08 00:00:00 to 31.08 23:59:59 fills the format with the two short
      // dates, and a single whole day prints one date.
      if (Begin.IsBeginOfDay() && End.IsEndOfDay()) {
        //Если временная точка соответствует началу или концу дня, то представим в более привычном формате
        return Begin.LocalDateTime.Date != End.LocalDateTime.Date ? string.Format(format, Begin.ToShortDateString(), End.ToShortDateString()) : Begin.ToShortDateString();
      }
      // Spans that do not start and end on day boundaries print both points in their default form,
      // joined by " - ".
      return $"{Begin} - {End}";
    }

    public virtual string ToString(string formatString) {
      if (string.IsNullOrEmpty(formatString)) {
        return ToString();
      }
      // When both ends fall on the same local date, the date is written once, followed by the two
      // long times.
      if (Begin.LocalDateTime.Date != End.LocalDateTime.Date) {
        return Begin.ToString(formatString) + " - " + End.ToString(formatString);
      }
      return Begin.ToString(formatString) + " " + Begin.LocalDateTime.ToLongTimeString() + " - " + End.LocalDateTime.ToLongTimeString();
    }

    public virtual string ToString(IFormatProvider format) {
      if (format == null) {
        return ToString();
      }
      if (Begin.LocalDateTime.Date != End.LocalDateTime.Date) {
        return Begin.ToString(format) + " - " + End.ToString(format);
      }
      // On a single local date only Begin is printed, so the time of End is not shown.
      return Begin.ToString(format);
    }

    #endregion

    #region ISerializable Members

    public virtual void Serialize(BinaryWriter writer) {
      // The write order must match the read order in Deserialize.
      Begin.Serialize(writer);
      End.Serialize(writer);
    }

    /// <summary>
    /// Десериализация содержимого
    /// </summary>
    /// <param name="reader">BinaryReader с ранее сериализованным содержимым</param>
    public virtual void Deserialize(BinaryReader reader) {
      Begin = reader.ReadDateTimeEx();
      End = reader.ReadDateTimeEx();
    }

    #endregion

    #region XML-serialization

    public string SerializeXml(string title) {
      XmlDocument doc = new XmlDocument();
      XmlElement container = doc.CreateElement(title);
      doc.AppendChild(container);

      Xml_Helper.AddValue(container, "Begin", Begin.SerializeXml());
      Xml_Helper.AddValue(container, "End", End.SerializeXml());

      return Xml_Helper.SerializeXml(doc);
    }

    public void DeserializeXml(string src) {
      // Empty or whitespace input leaves both ends unchanged.
      if (string.IsNullOrWhiteSpace(src)) {
        return;
      }

      // FirstChild is the element that SerializeXml created under the title; its name is not
      // checked.
      var root = Xml_Helper.LoadXmlDocum(src).FirstChild;

      Begin = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(root, "Begin"), Begin);
      End = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(root, "End"), End);
    }

    #endregion

    #region IComparable Members

    public int CompareTo(object obj) {
      if (obj is Period period) {
        // Periods that share a Begin compare as 0 even when their End differs, although Equals
        // treats them as different.
        return Begin.CompareTo(period.Begin);
      }
      // Any object that is not a Period, null included, throws.
      throw new ArgumentException("Object is not a DatePeriod");
    }

    #endregion

    #region IEquitable<Period> Members

    public bool Equals(Period other) {
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return other.Begin.Equals(Begin) && other.End.Equals(End);
    }

    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }
      Period other = obj as Period;
      if (other == null) {
        return false;
      }
      return Equals(other);
    }

    public override int GetHashCode() {
      // Hashing Begin alone agrees with Equals, because equal periods always share Begin.
      return m_begin.GetHashCode();
    }

    #endregion
  }
}
