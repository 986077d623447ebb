/*
 * TimeFrame is a value type that pairs a DatePart bucket size with a flag telling whether it was
 * picked by hand or inferred from a time range. The range constructor uses the IsValidFor ratio
 * test (3 to 1450 buckets) to choose the largest fitting frame. Instances also round timestamps,
 * expand them to absolute ranges, pick date/time format strings for axis labels, and round-trip
 * through XML or binary streams. Ordering goes by bucket length alone, which is what the
 * descending sorts in the enumeration helpers rely on.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time
{
    using TimeSpan = System.TimeSpan;
  public struct TimeFrame : ISerializableObject, ISerializeXml, ISupportLocalize, IEquatable<TimeFrame>, IComparable<TimeFrame>, IComparable
  {
    /// <summary>
    /// True only for frames built from a range, including Auto; ToString then prints it as "Auto
    /// (...)".
    /// </summary>
    public bool IsAuto { get; private set; }
    public DatePart Value { get; private set; }
    /// <summary>
    /// Set to ToString() by the private constructors only; the reader and XML constructors leave it
    /// null, and it is neither serialized nor compared by Equals.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Chained to this() so every auto-property is assigned before Value is computed.
    /// </summary>
    private TimeFrame(DateTimeEx from, DateTimeEx to) : this()
    {
      IsAuto = true;
      Value = InferDatePartFromRangeGreedy(from, to);
      Description = ToString();
    }

    private TimeFrame(DatePart value) : this()
    {
      IsAuto = false;
      Value = value;
      Description = ToString();
    }

    public TimeFrame(BinaryReader reader) : this()
    {
      Deserialize(reader);
    }

    public TimeFrame(string xml) : this()
    {
      DeserializeXml(xml);
    }

    /// <summary>
    /// Inclusive bounds on how many buckets of a frame a range may hold for IsValidFor to accept
    /// it.
    /// </summary>
    private const int RatioMin = 3;
    private const int RatioMax = 1450;

    public static TimeFrame Hour => new TimeFrame(DatePart.Hour);
    public static TimeFrame Day => new TimeFrame(DatePart.Day);
    public static TimeFrame Maximum => new TimeFrame(DatePart.Week);
    public static TimeFrame Minimum => new TimeFrame(DatePart.Minute);
    /// <summary>
    /// Spans the widest possible range, so the inferred Value depends on the fallback in
    /// InferDatePartFromRangeGreedy rather than on the ratio test.
    /// </summary>
    public static TimeFrame Auto => new TimeFrame(DateTimeEx.MinValue, DateTimeEx.MaxValue);

    public static TimeFrame From(DatePart value)
    {
      return new TimeFrame(value);
    }

    public static TimeFrame From(DateTimeEx from, DateTimeEx to)
    {
      return new TimeFrame(from, to);
    }

    public TimeSpan GetSpan()
    {
      return GetFrameSpan(Value);
    }

    public Tuple<DateTimeEx, DateTimeEx> GetAbsoluteSpan(DateTimeEx time)
    {
      return GetRange(time, Value);
    }

    public bool IsValidFor(DateTimeEx from, DateTimeEx to)
    {
      return IsValidFor(Value, from, to);
    }

    /// <summary>
    /// Truncates in UTC: Week and Day to midnight, the hour family to the whole hour, the minute
    /// family to the whole minute. For example, 10:47:30 with Minutes15 gives 10:47:00, not 10:45.
    /// </summary>
    public DateTimeEx GetRoundedTime(DateTimeEx time)
    {
      switch (Value)
      {
        case DatePart.Week:
        case DatePart.Day:
          return new DateTimeEx(time.UtcDateTime.Date);

        case DatePart.Hours4:
        case DatePart.Hours2:
        case DatePart.Hour:
          return new DateTimeEx(time.UtcDateTime.Date.AddHours(time.UtcDateTime.Hour));

        case DatePart.Minutes45:
        case DatePart.Minutes30:
        case DatePart.Minutes15:
        case DatePart.Minutes5:
        case DatePart.Minute:
          return new DateTimeEx(time.UtcDateTime.Date.AddHours(time.UtcDateTime.Hour).AddMinutes(time.UtcDateTime.Minute));

        default:
          throw new InvalidEnumArgumentException("Value");
      }
    }

    /// <summary>
    /// Lists every DatePart whose bucket count for the range falls in 3..1450, longest frame first.
    /// </summary>
    public static IEnumerable<TimeFrame> GetPossibleTimeframesForRange(DateTimeEx from, DateTimeEx to)
    {
      var frames = new List<TimeFrame>();
      foreach (DatePart val in Enum.GetValues(typeof(DatePart)))
      {
        frames.Add(From(val));
      }

      // Sort uses CompareTo (span length), so after Reverse the list runs from Week down to
      // Minute.
      frames.Sort();
      frames.Reverse();

      return frames.Where(x => x.IsValidFor(from, to));
    }

    public static TimeFrame GetBestFrame(DateTimeEx from, DateTimeEx to)
    {
      // Absolute length of the range, so reversed endpoints give the same frame.
      var delta = to - from > TimeSpan.Zero ? to - from : from - to;
      if (delta > TimeSpan.FromDays(365))
      {
        return new TimeFrame(DatePart.Week);
      }
      else if (delta > TimeSpan.FromDays(31))
      {
        return new TimeFrame(DatePart.Day);
      }
      else if (delta > TimeSpan.FromDays(7))
      {
        return new TimeFrame(DatePart.Day);
      }
      else if (delta > TimeSpan.FromDays(1))
      {
        return new TimeFrame(DatePart.Hours4);
      }
      else
        return new TimeFrame(DatePart.Minute);
    }

    public string GetFormatExcel(DateTimeEx from, DateTimeEx to)
    {
      return GetFormat(from, to, "dd:MM:yyyy", "hh:mm:ss");
    }

    /// <summary>
    /// The culture's short date and time patterns are read from a new, never started Thread's
    /// CurrentCulture.
    /// </summary>
    public string GetFormatWindows(DateTimeEx from, DateTimeEx to)
    {
      var thread = new Thread(() => { });
      var shortTimePattern = thread.CurrentCulture.DateTimeFormat.ShortTimePattern;
      var shortDatePattern = thread.CurrentCulture.DateTimeFormat.ShortDatePattern;

      return GetFormat(from, to, shortDatePattern, shortTimePattern);
    }

    /// <summary>
    /// A range under one day shows only the time. Otherwise this frame decides: sub-day frames show
    /// date and time, Day and Week show the date alone.
    /// </summary>
    public string GetFormat(DateTimeEx from, DateTimeEx to, string dateFormat, string timeFormat)
    {
      var delta = to - from > TimeSpan.Zero ? to - from : from - to;
      if (delta < TimeSpan.FromDays(1))
      {
        return timeFormat;
      }
      else if (GetSpan() < TimeSpan.FromDays(1))
      {
        return dateFormat + " " + timeFormat;
      }
      else
        return dateFormat;
    }
    /// <summary>
    /// Only the four frames a step apart in unit (minute, hour, day, week), in the requested order.
    /// </summary>
    public static IEnumerable<TimeFrame> EnumTenfoldValues(bool desc)
    {
      if (desc)
      {
        yield return new TimeFrame(DatePart.Week);
        yield return new TimeFrame(DatePart.Day);
        yield return new TimeFrame(DatePart.Hour);
        yield return new TimeFrame(DatePart.Minute);
      }
      else
      {
        yield return new TimeFrame(DatePart.Minute);
        yield return new TimeFrame(DatePart.Hour);
        yield return new TimeFrame(DatePart.Day);
        yield return new TimeFrame(DatePart.Week);
      }
    }

    /// <summary>
    /// Same frames as GetPossibleTimeframesForRange, unfiltered, ordered by span through CompareTo.
    /// </summary>
    public static IEnumerable<TimeFrame> EnumValues(bool desc)
    {
      if (desc)
      {
        return from object val in Enum.GetValues(typeof(DatePart))
               select From((DatePart)val) into tf
               orderby tf descending
               select tf;
      }
      return from object val in Enum.GetValues(typeof(DatePart))
             select From((DatePart)val) into tf
             orderby tf
             select tf;
    }

    public override string ToString()
    {
      if (!IsAuto)
        return Value.ToString();
      else
        return string.Format("Auto ({0})", Value);
    }

    /// <summary>
    /// Length of one bucket for each DatePart. An unlisted value throws, and IsValidFor, GetSpan
    /// and CompareTo propagate that.
    /// </summary>
    private static TimeSpan GetFrameSpan(DatePart frame)
    {
      switch (frame)
      {
        case DatePart.Week:
          return TimeSpan.FromDays(7);

        case DatePart.Day:
          return TimeSpan.FromDays(1);

        case DatePart.Hours4:
          return TimeSpan.FromHours(4);

        case DatePart.Hours2:
          return TimeSpan.FromHours(2);

        case DatePart.Hour:
          return TimeSpan.FromHours(1);

        case DatePart.Minutes45:
          return TimeSpan.FromMinutes(45);

        case DatePart.Minutes30:
          return TimeSpan.FromMinutes(30);

        case DatePart.Minutes15:
          return TimeSpan.FromMinutes(15);

        case DatePart.Minutes5:
          return TimeSpan.FromMinutes(5);

        case DatePart.Minute:
          return TimeSpan.FromMinutes(1);

        default:
          throw new InvalidOperationException("frame");
      }
    }

    /// <summary>
    /// Coarse fallback by range length: under an hour gives Minute, under a day gives Hour, under
    /// 120 days gives Day, and longer gives Week. The minus-one tick puts a delta of exactly
    /// threshold-minus-one-tick in the next larger part.
    /// </summary>
    private static DatePart InferDatePartFromRange(DateTimeEx from, DateTimeEx to)
    {
      var delta = to >= from ? to - from : from - to;

      if (delta.Ticks < TimeSpan.FromHours(1).Ticks - 1)
        return DatePart.Minute;

      if (delta.Ticks < TimeSpan.FromDays(1).Ticks - 1)
        return DatePart.Hour;

      if (delta.Ticks < TimeSpan.FromDays(120).Ticks - 1)
        return DatePart.Day;

      return DatePart.Week;
    }

    /// <summary>
    /// Picks the longest frame that passes IsValidFor. For a one-day range, Week (ratio 1/7) and
    /// Day (1) fail and Hours4 (6) is the first to pass. Ranges under three minutes would fail even
    /// Minute's minimum of 3, so they return Minute at once. A range too wide for every frame falls
    /// through to InferDatePartFromRange.
    /// </summary>
    private static DatePart InferDatePartFromRangeGreedy(DateTimeEx from, DateTimeEx to)
    {
      var delta = to >= from ? to - from : from - to;

      if (delta < TimeSpan.FromMinutes(3))
        return DatePart.Minute;

      var frames = new List<TimeFrame>();
      foreach (DatePart val in Enum.GetValues(typeof(DatePart)))
      {
        frames.Add(From(val));
      }

      frames.Sort();
      frames.Reverse();

      foreach (var f in frames)
      {
        if (f.IsValidFor(from, to))
          return f.Value;
      }

      return InferDatePartFromRange(from, to);
    }

    /// <summary>
    /// Week and Day start at the local-date midnight of start. The shorter frames start at start
    /// itself. Every end is one second before the frame's span, e.g. Day at 14:20 gives 00:00:00 to
    /// 23:59:59 local.
    /// </summary>
    private static Tuple<DateTimeEx, DateTimeEx> GetRange(DateTimeEx start, DatePart timeframe)
    {
      switch (timeframe)
      {
        case DatePart.Week:
          return Tuple.Create(new DateTimeEx(start.LocalDateTime.Date), new DateTimeEx(start.LocalDateTime.Date.AddDays(7)).AddSeconds(-1));

        case DatePart.Day:
          return Tuple.Create(new DateTimeEx(start.LocalDateTime.Date), new DateTimeEx(start.LocalDateTime.Date.AddDays(1)).AddSeconds(-1));

        case DatePart.Hours4:
          return Tuple.Create(start, start.AddHours(4).AddSeconds(-1));

        case DatePart.Hours2:
          return Tuple.Create(start, start.AddHours(2).AddSeconds(-1));

        case DatePart.Hour:
          return Tuple.Create(start, start.AddHours(1).AddSeconds(-1));

        case DatePart.Minutes45:
          return Tuple.Create(start, start.AddMinutes(45).AddSeconds(-1));

        case DatePart.Minutes30:
          return Tuple.Create(start, start.AddMinutes(30).AddSeconds(-1));

        case DatePart.Minutes15:
          return Tuple.Create(start, start.AddMinutes(15).AddSeconds(-1));

        case DatePart.Minutes5:
          return Tuple.Create(start, start.AddMinutes(5).AddSeconds(-1));

        case DatePart.Minute:
          return Tuple.Create(start, start.AddMinutes(1).AddSeconds(-1));

        default:
          throw new InvalidEnumArgumentException();
      }
    }

    /// <summary>
    /// Bucket count is the absolute tick distance divided by the frame length. For example, a
    /// two-hour range against Minute is 120, which is accepted, and against Week it is about 0.012,
    /// which is rejected.
    /// </summary>
    private static bool IsValidFor(DatePart span, DateTimeEx from, DateTimeEx to)
    {
      var spanTicks = GetFrameSpan(span).Ticks;
      var ratio = (double)Math.Abs(to.Ticks - from.Ticks) / spanTicks;
      return RatioMin <= ratio && ratio <= RatioMax;
    }

    public string SerializeXml(string title)
    {
      var doc = new XmlDocument();
      var root = doc.CreateElement(title);
      doc.AppendChild(root);

      // Value is stored as its integer, and DeserializeXml casts it back the same way.
      Xml_Helper.AddValue(root, nameof(IsAuto), IsAuto);
      Xml_Helper.AddValue(root, nameof(Value), (int)Value);
      return Xml_Helper.SerializeXml(doc);
    }

    public void DeserializeXml(string source)
    {
      // Reads the first child of the loaded document, i.e. the element named by the title passed
      // to SerializeXml.
      var root = Xml_Helper.LoadXmlDocum(source).FirstChild;
      IsAuto = Xml_Helper.GetValueBool(root, nameof(IsAuto)).Value;
      Value = (DatePart)Xml_Helper.GetValueInt(root, nameof(Value), 1).Value;
    }

    /// <summary>
    /// Writes a bool and then an Int32. Deserialize must read them back in the same order.
    /// </summary>
    public void Serialize(BinaryWriter writer)
    {
      writer.Write(IsAuto);
      writer.Write((int)Value);
    }

    public void Deserialize(BinaryReader reader)
    {
      IsAuto = reader.ReadBoolean();
      Value = (DatePart)reader.ReadInt32();
    }

    /// <summary>
    /// Compares IsAuto and Value only. Description is ignored.
    /// </summary>
    public bool Equals(TimeFrame other)
    {
      if (IsAuto != other.IsAuto)
        return false;

      if (Value != other.Value)
        return false;

      return true;
    }

    /// <summary>
    /// Compares bucket lengths only, so an Auto and a manual frame with the same Value compare as 0
    /// even though Equals returns false.
    /// </summary>
    public int CompareTo(TimeFrame other)
    {
      var delta1 = GetSpan();
      var delta2 = other.GetSpan();
      return delta1.CompareTo(delta2);
    }

    public int CompareTo(object obj)
    {
      return CompareTo((TimeFrame)obj);
    }

    /// <summary>
    /// Static, so one formatter serves every instance. When it is null, Localize returns
    /// ToString().
    /// </summary>
    public static Func<TimeFrame, string> LocalizationProvider { get; set; }

    public string Localize()
    {
      if (LocalizationProvider != null)
      {
        return LocalizationProvider(this);
      }
      else
      {
        return ToString();
      }
    }
  }
}
