using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GALVETIX.Time
{
  /// <summary>
  /// A point in time kept as UTC, shown as local time. Local and UTC views are read through
  /// LocalDateTime and UtcDateTime; the binary and Xml forms carry the UTC value.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(DateTimeExConverter))]
  public struct DateTimeEx : IComparable, IComparable<DateTimeEx>, IEquatable<DateTimeEx>
  {
    private readonly DateTime m_utc;

    public static readonly DateTimeEx MinValue = new DateTimeEx(DateTime.MinValue.Ticks, DateTimeExKind.Utc);
    public static readonly DateTimeEx MaxValue = new DateTimeEx(DateTime.MaxValue.Ticks, DateTimeExKind.Utc);

    /// <summary>
    /// A DateTime of kind Utc is taken as it is; Local and Unspecified are read as local time.
    /// </summary>
    public DateTimeEx(DateTime dateTime)
    {
      m_utc = dateTime.Kind == DateTimeKind.Utc ? dateTime : ToUtc(dateTime);
    }

    public DateTimeEx(long ticks, DateTimeExKind kind)
      : this(new DateTime(ticks, kind == DateTimeExKind.Utc ? DateTimeKind.Utc : DateTimeKind.Local))
    {
    }

    public DateTimeEx(int year, int month, int day, DateTimeExKind kind = DateTimeExKind.Local)
      : this(year, month, day, 0, 0, 0, kind)
    {
    }

    public DateTimeEx(int year, int month, int day, int hour, int minute, int second, DateTimeExKind kind = DateTimeExKind.Local)
      : this(new DateTime(year, month, day, hour, minute, second, kind == DateTimeExKind.Utc ? DateTimeKind.Utc : DateTimeKind.Local))
    {
    }

    public static DateTimeEx Now => new DateTimeEx(DateTime.UtcNow);

    /// <summary>
    /// The start of the current local day.
    /// </summary>
    public static DateTimeEx Today => new DateTimeEx(DateTime.Today);

    public DateTime UtcDateTime => m_utc;

    /// <summary>
    /// MinValue and MaxValue stay MinValue and MaxValue in local time.
    /// </summary>
    public DateTime LocalDateTime
    {
      get
      {
        if (m_utc == DateTime.MinValue)
          return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Local);
        if (m_utc == DateTime.MaxValue)
          return DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Local);
        return m_utc.ToLocalTime();
      }
    }

    /// <summary>
    /// The time on the server's clock. The client learns no zone of the server, so the server
    /// clock is read in the local zone.
    /// </summary>
    public DateTime ServerDateTime => LocalDateTime;

    /// <summary>
    /// Ticks of the UTC value.
    /// </summary>
    public long Ticks => m_utc.Ticks;

    public static int DaysInMonth(int year, int month)
    {
      return DateTime.DaysInMonth(year, month);
    }

    public DateTimeEx Add(TimeSpan value) => new DateTimeEx(m_utc.Add(value));
    public TimeSpan Subtract(DateTimeEx value) => m_utc - value.m_utc;
    public DateTimeEx Subtract(TimeSpan value) => new DateTimeEx(m_utc - value);
    public DateTimeEx AddTicks(long value) => new DateTimeEx(m_utc.AddTicks(value));
    public DateTimeEx AddMilliseconds(double value) => new DateTimeEx(m_utc.AddMilliseconds(value));
    public DateTimeEx AddSeconds(double value) => new DateTimeEx(m_utc.AddSeconds(value));
    public DateTimeEx AddMinutes(double value) => new DateTimeEx(m_utc.AddMinutes(value));
    public DateTimeEx AddHours(double value) => new DateTimeEx(m_utc.AddHours(value));

    /// <summary>
    /// Days, months and years are calendar steps of the local time, so a day over a daylight
    /// saving change keeps the local time of day.
    /// </summary>
    public DateTimeEx AddDays(double value) => new DateTimeEx(LocalDateTime.AddDays(value));
    public DateTimeEx AddMonths(int value) => new DateTimeEx(LocalDateTime.AddMonths(value));
    public DateTimeEx AddYears(int value) => new DateTimeEx(LocalDateTime.AddYears(value));

    #region Serialization
    /// <summary>
    /// Writes the UTC ticks as one Int64.
    /// </summary>
    public void Serialize(BinaryWriter writer)
    {
      writer.Write(m_utc.Ticks);
    }

    /// <summary>
    /// Reads what Serialize writes. With check set, ticks out of the DateTime range are refused
    /// with an exception; without it they are clamped to MinValue/MaxValue.
    /// </summary>
    public static DateTimeEx Deserialize(BinaryReader reader, bool check = true)
    {
      long ticks = reader.ReadInt64();
      if (ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
      {
        if (check)
          throw new InvalidDataException("DateTimeEx ticks out of range: " + ticks);
        return ticks < DateTime.MinValue.Ticks ? MinValue : MaxValue;
      }
      return new DateTimeEx(ticks, DateTimeExKind.Utc);
    }

    /// <summary>
    /// The UTC value in the Xml round-trip form.
    /// </summary>
    public string SerializeXml()
    {
      return XmlConvert.ToString(m_utc, XmlDateTimeSerializationMode.Utc);
    }

    /// <summary>
    /// Reads what SerializeXml writes; an empty or unreadable text gives defaultValue.
    /// </summary>
    public static DateTimeEx DeserializeXml(string value, DateTimeEx defaultValue)
    {
      DateTimeEx result;
      return TryParse(value, out result) ? result : defaultValue;
    }

    public static DateTimeEx? DeserializeXml(string value, DateTimeEx? defaultValue = null)
    {
      DateTimeEx result;
      return TryParse(value, out result) ? result : defaultValue;
    }

    /// <summary>
    /// Reads the Xml form of SerializeXml, else a date in the invariant culture. A text without a
    /// zone is read as local time.
    /// </summary>
    public static bool TryParse(string value, out DateTimeEx result)
    {
      result = MinValue;
      if (string.IsNullOrWhiteSpace(value))
        return false;
      DateTime dt;
      try
      {
        dt = XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
      }
      catch (FormatException)
      {
        if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
          return false;
      }
      result = new DateTimeEx(dt);
      return true;
    }

    /// <summary>
    /// Reads a date in the given culture; a text without a zone is read as local time.
    /// </summary>
    public static bool TryParse(string value, IFormatProvider provider, DateTimeStyles styles, out DateTimeEx result)
    {
      result = MinValue;
      DateTime dt;
      if (!DateTime.TryParse(value, provider, styles, out dt))
        return false;
      result = new DateTimeEx(dt);
      return true;
    }

    public long ToBinary()
    {
      return m_utc.ToBinary();
    }

    public static DateTimeEx FromBinary(long value)
    {
      return new DateTimeEx(DateTime.FromBinary(value));
    }
    #endregion

    private static DateTime ToUtc(DateTime dateTime)
    {
      if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
        return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
      return dateTime.ToUniversalTime();
    }

    #region Operators
    public static implicit operator DateTimeEx(DateTime value) => new DateTimeEx(value);
    public static explicit operator DateTime(DateTimeEx value) => value.LocalDateTime;

    public static TimeSpan operator -(DateTimeEx a, DateTimeEx b) => a.m_utc - b.m_utc;
    public static DateTimeEx operator -(DateTimeEx a, TimeSpan b) => new DateTimeEx(a.m_utc - b);
    public static DateTimeEx operator +(DateTimeEx a, TimeSpan b) => new DateTimeEx(a.m_utc + b);
    public static bool operator ==(DateTimeEx a, DateTimeEx b) => a.m_utc == b.m_utc;
    public static bool operator !=(DateTimeEx a, DateTimeEx b) => a.m_utc != b.m_utc;
    public static bool operator <(DateTimeEx a, DateTimeEx b) => a.m_utc < b.m_utc;
    public static bool operator >(DateTimeEx a, DateTimeEx b) => a.m_utc > b.m_utc;
    public static bool operator <=(DateTimeEx a, DateTimeEx b) => a.m_utc <= b.m_utc;
    public static bool operator >=(DateTimeEx a, DateTimeEx b) => a.m_utc >= b.m_utc;
    #endregion

    public int CompareTo(DateTimeEx other) => m_utc.CompareTo(other.m_utc);

    public int CompareTo(object obj)
    {
      if (obj == null)
        return 1;
      return CompareTo((DateTimeEx)obj);
    }

    public bool Equals(DateTimeEx other) => m_utc == other.m_utc;
    public override bool Equals(object obj) => obj is DateTimeEx && Equals((DateTimeEx)obj);
    public override int GetHashCode() => m_utc.GetHashCode();

    public override string ToString() => LocalDateTime.ToString();
    public string ToString(string format) => LocalDateTime.ToString(format);
    public string ToString(IFormatProvider provider) => LocalDateTime.ToString(provider);
    public string ToShortDateString() => LocalDateTime.ToShortDateString();
    public string ToLongTimeString() => LocalDateTime.ToLongTimeString();
  }
}
