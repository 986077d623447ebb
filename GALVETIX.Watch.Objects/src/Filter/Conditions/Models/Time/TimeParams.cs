/*
 * Holds a time filter whose Type picks all time, a fixed date range, or a preset (plain or
 * real-time). Both the date-range and preset sub-models are always held, serialized and kept in
 * step by SetNow, whatever Type is. GetRange, GetTimeframe, ToString and Equals switch on Type to
 * decide which sub-model counts. ValidateRange builds on GetRange. The binary layout is written
 * and read in one fixed order that Serialize and Deserialize must share.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time
{
    using TimeSpan = System.TimeSpan;
  public class TimeParams : ModelItem
  {
    /// <summary>
    /// Selects which sub-model GetRange, GetTimeframe and ToString read. The other sub-model is
    /// still stored and written out.
    /// </summary>
    private TimeParamsType m_type;
    private DateRangeParams m_dateRange = DateRangeParams.Default;
    private TimePresetsParams m_preset = TimePresetsParams.Default;
    private bool m_isBoundsInclusive;

    #region Constructors

    private TimeParams(TimeParamsType type)
    {
      Type = type;
    }

    /// <summary>
    /// The parameterless form starts as AllTime, for which GetRange gives null and GetTimeframe
    /// throws.
    /// </summary>
    public TimeParams() : this(TimeParamsType.AllTime) { }

    public TimeParams(DateRangeParams dateRange) : this(TimeParamsType.DateRange)
    {
      DateRange = dateRange;
    }

    public TimeParams(TimePresetsParams preset) : this(TimeParamsType.Presets)
    {
      Preset = preset;
    }

    public TimeParams(TimeParams source)
    {
      this.UpdateProperties(source);
    }

    public TimeParams(BinaryReader reader)
    {
      Deserialize(reader);
    }

    public TimeParams(XmlElement node)
    {
      Deserialize(node);
    }

    #endregion Constructors

    public override ModelItemType GetObjType()
    {
      return ModelItemType.Time;
    }

    /// <summary>
    /// Computed on every read, so each access goes through GetRange and the chosen sub-model again.
    /// </summary>
    public Period Range
    {
      get { return GetRange(); }
    }

    public TimeParamsType Type
    {
      get { return m_type; }
      set { m_type = value; }
    }

    public DateRangeParams DateRange
    {
      get { return m_dateRange; }
      set { m_dateRange = value; }
    }

    public TimePresetsParams Preset
    {
      get { return m_preset; }
      set { m_preset = value; }
    }

    public bool IsBoundsInclusive
    {
      get { return m_isBoundsInclusive; }
      set { m_isBoundsInclusive = value; }
    }

    /// <summary>
    /// AllTime and Default return null; ValidateRange reports those types as invalid.
    /// </summary>
    public Period GetRange()
    {
      switch (Type)
      {
        case TimeParamsType.DateRange:
          return m_dateRange.Range;

        case TimeParamsType.Presets:
        case TimeParamsType.RealTimePresets:
          return m_preset.Range;
      }

      return null;
    }

    public TimeFrame GetTimeframe()
    {
      switch (Type)
      {
        case TimeParamsType.DateRange:
          return m_dateRange.Timeframe;

        case TimeParamsType.Presets:
        case TimeParamsType.RealTimePresets:
          return m_preset.Timeframe;
      }

      // Thrown for AllTime and Default; ToString returns before calling it for those.
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Both sub-models get the same time so that switching Type keeps them in step.
    /// </summary>
    public void SetNow(DateTimeEx now)
    {
      m_dateRange.PointInTime = now;
      m_preset.PointInTime = now;
    }

    public override string ToString()
    {
      string res = string.Empty;
      switch (Type)
      {
        case TimeParamsType.DateRange:
          res += m_dateRange.ToString();
          break;
        case TimeParamsType.Presets:
          res += m_preset.ToString();
          break;
        case TimeParamsType.AllTime:
          return "All Time";
        case TimeParamsType.RealTimePresets:
          res += m_preset.ToString();
          break;
        default:
          return "Date is not available. Incorrect Type";
      }
      // Only DateRange, Presets and RealTimePresets reach here, so GetTimeframe cannot throw. An
      // auto frame adds text such as "Auto (Hour)" after the sub-model text.
      res = res + " " + GetTimeframe().ToString();
      return res;
    }

    #region Serialization

    public override void OnSerialize(XmlNode node)
    {
      // In XML the inclusive flag follows Type, while the binary layout puts it after DateRange.
      Xml_Helper.AddValue(node, "Type", Type);
      Xml_Helper.AddValue(node, "InclusiveBounds", IsBoundsInclusive);
      Xml_Helper.AddValue(node, "DateRange", DateRange);
      Xml_Helper.AddValue(node, "Presets", Preset);
    }

    public override void OnDeserialize(XmlNode node)
    {
      Type = Xml_Helper.GetValueEnum(node, "Type", Type);
      IsBoundsInclusive = Xml_Helper.GetSimpleValueBool(node, "InclusiveBounds", false);
      DateRange = Xml_Helper.GetXmlObject<DateRangeParams>(node, "DateRange");
      // A stored begin before 2000 UTC is replaced with the day up to PointInTime.
      if (DateRange.Begin < new DateTimeEx(2000, 1, 1, DateTimeExKind.Utc))
      {
        DateRange.Begin = DateRange.PointInTime - new TimeSpan(1, 0, 0, 0);
        DateRange.End = DateRange.PointInTime;
      }
      Preset = Xml_Helper.GetXmlObject<TimePresetsParams>(node, "Presets");
    }

    /// <summary>
    /// The field order, Type, DateRange, inclusive flag then Preset, must match Deserialize.
    /// </summary>
    public override void Serialize(BinaryWriter writer)
    {
      base.Serialize(writer);
      writer.Write((int)Type);
      DateRange.Serialize(writer);
      // The flag sits between the two sub-models, so Deserialize must read it after DateRange and
      // before Preset.
      writer.Write(IsBoundsInclusive);
      Preset.Serialize(writer);
    }

    public override void Deserialize(BinaryReader reader)
    {
      base.Deserialize(reader);
      // The raw int is cast as is, so a value outside TimeParamsType is kept and later makes
      // ToString report an incorrect Type.
      Type = (TimeParamsType)reader.ReadInt32();
      DateRange = new DateRangeParams(reader);
      IsBoundsInclusive = reader.ReadBoolean();
      Preset = new TimePresetsParams(reader);
    }

    #endregion Serialization

    /// <summary>
    /// Returns false for a null range (AllTime or Default), a begin before MinDateTime, an end at
    /// or before MinDateTime, or a begin not before the end. Example: begin equal to end gives
    /// false.
    /// </summary>
    public bool ValidateRange()
    {
      if (Range == null)
        return false;

      if (Range.Begin < DateRangeParams.MinDateTime || Range.End <= DateRangeParams.MinDateTime)
        return false;

      if (Range.Begin >= Range.End)
        return false;

      return true;
    }

    /// <summary>
    /// Only Preset really changes. It is rebuilt at the current time with a 5-minute relative
    /// preset, and its timeframe is kept.
    /// </summary>
    public override void ResetValues()
    {
      Type = Type;
      DateRange = DateRange;
      // The constructor receives the old RelativePreset, but the initializer then overwrites it
      // with Rt5Minutes. Preset.Timeframe is read from the old instance, because the initializer
      // runs before Preset is reassigned.
      Preset = new TimePresetsParams(Preset.RelativePreset, DateTimeEx.Now)
      {
        RelativePreset = Presets.Relative.RelativeTimePreset.Rt5Minutes,
        Timeframe = Preset.Timeframe
      };
      IsBoundsInclusive = IsBoundsInclusive;
    }

    public override bool Equals(object o)
    {
      var x = o as TimeParams;
      if (x == null)
        return false;
      // After Type matches, each case compares only its own fields. Two DateRange params that
      // differ only in IsBoundsInclusive or Preset compare equal.
      if (Type != x.Type)
        return false;

      switch (Type)
      {
        // For these types DateRange must be the same instance, not just equal in value.
        case TimeParamsType.AllTime:
        case TimeParamsType.Default:
          return Type == x.Type
                 && ReferenceEquals(DateRange, x.DateRange)
                 && Preset.Equals(x.Preset)
                 && IsBoundsInclusive == x.IsBoundsInclusive;

        case TimeParamsType.DateRange:
          return DateRange.Equals(x.DateRange);

        // Presets are compared by relative preset only, so timeframe and point in time are
        // ignored.
        case TimeParamsType.Presets:
          return Preset.RelativePreset == x.Preset.RelativePreset;

        case TimeParamsType.RealTimePresets:
          return Preset.RelativePreset == x.Preset.RelativePreset;

        default:
          // Any Type outside the listed values throws here rather than returning false, so Equals
          // can throw for values read from stored data.
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
