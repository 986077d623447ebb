/*
 * Describes working hours in one of several modes and answers which hours apply to a given moment.
 * GetDayOfWeekItem picks the day item by Type: a static round-the-clock item shared by all
 * instances, the single every-day item, or the matching entry in the per-day list. GetWorkHours
 * and ContainsPoint both go through it using the moment's local day of week. MakeValid repairs
 * inverted windows, and the settings round-trip through XML and through a binary stream whose
 * field order both sides must keep.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours
{
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using Time.Utils;

#endregion

public sealed class WorkHoursParams : ModelItem
{
    private WorkHoursType m_type;
    private DayOfWeekItem m_eachDayItem;
    private List<DayOfWeekItem> m_days = new List<DayOfWeekItem>();

    /// <summary>
    /// Spans from midnight to the span returned by GenerateDayTimeSpan; its Friday day value is
    /// never consulted, because GetDayOfWeekItem returns this item for any day.
    /// </summary>
    private static DayOfWeekItem s_24x7Item = new DayOfWeekItem(DayOfWeek.Friday,
                                                                TimeSpan.Zero,
                                                                TimeExtensions.GenerateDayTimeSpan());

    public WorkHoursParams(WorkHoursType type)
    {
        this.m_type = type;

        // Both the every-day item and the seven per-day items start as used, with hours 09:00 to
        // 18:00.
        this.m_eachDayItem = new DayOfWeekItem();

        // Enum.GetValues yields all seven DayOfWeek values, so the list holds one item per day,
        // Sunday through Saturday.
        foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
        {
            this.m_days.Add(new DayOfWeekItem(day));
        }
    }

    public WorkHoursParams()
        : this(WorkHoursType.Default)
    {
    }

    public WorkHoursParams(WorkHoursParams source)
    {
        SerializableExtensions.UpdateProperties(this, source);
    }

    public WorkHoursParams(BinaryReader reader)
    {
        this.Deserialize(reader);
    }

    public WorkHoursParams(XmlElement node)
    {
        this.Deserialize(node);
    }
           
    public override ModelItemType GetObjType()
    {
        return ModelItemType.WorkHours;
    }

    public WorkHoursType Type
    {
        get
        {
            return this.m_type;
        }

        set
        {
            this.m_type = value;
        }
    }

    // Week Item Params

    public TimeSpan EachDayStartTime
    {
        get
        {
            return this.m_eachDayItem.Start;
        }

        set
        {
            this.m_eachDayItem.Start = value;
        }
    }

    public TimeSpan EachDayFinishTime
    {
        get
        {
            return this.m_eachDayItem.Finish;
        }

        set
        {
            this.m_eachDayItem.Finish = value;
        }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so edits made by callers change this instance
    /// directly.
    /// </summary>
    public List<DayOfWeekItem> WeekItems => this.m_days;

    public DayOfWeekItem GetDayOfWeekItem(DayOfWeek day)
    {
        // The Default type has no case here and reaches the throw; in VaryByDay, Find returns null
        // when no item carries the requested day.
        switch (this.Type)
        {
            case WorkHoursType.TwentyFourXSeven:
                return s_24x7Item;

            case WorkHoursType.SameEachDay:
                // Forcing IsUsed keeps ContainsPoint from rejecting every moment when the item was
                // loaded with the flag off, since the XML reader defaults it to false.
                this.m_eachDayItem.IsUsed = true;
                return this.m_eachDayItem;

            case WorkHoursType.VaryByDay:
                return this.m_days.Find(x => x.DayOfWeek == day);

            default:
                throw new InvalidOperationException($"Invalid state: {this.Type}");
        }
    }

    public Tuple<DateTimeEx, DateTimeEx> GetWorkHours(DateTimeEx date)
    {
        return this.GetDayOfWeekItem(date.LocalDateTime.DayOfWeek).GetWorkHoursForDate(date);
    }

    public bool ContainsPoint(DateTimeEx time)
    {
        return this.GetDayOfWeekItem(time.LocalDateTime.DayOfWeek).ContainsPoint(time);
    }

    /// <summary>
    /// Resets any window whose start is not before its finish, so 10:00 to 10:00 becomes 09:00 to
    /// 18:00 even though the constructor allows equal bounds; the other types are left as they are.
    /// </summary>
    public void MakeValid()
    {
        switch (this.Type)
        {
            case WorkHoursType.SameEachDay:
            {
                if (this.m_eachDayItem.Start >= this.m_eachDayItem.Finish)
                {
                    this.m_eachDayItem.Default();
                }
            }
                break;

            case WorkHoursType.VaryByDay:
            {
                foreach (var item in this.WeekItems)
                {
                    if (item.Start >= item.Finish)
                    {
                        item.Default();
                    }
                }
            }
                break;
        }
    }

    /// <summary>
    /// Default and round-the-clock instances are equal whenever their types match, and the
    /// every-day mode compares only the two times.
    /// </summary>
    public override bool Equals(object o)
    {
        var src = o as WorkHoursParams;
        if (src == null)
        {
            return false;
        }

        if (src.Type != this.Type)
        {
            return false;
        }

        switch (this.Type)
        {
            case WorkHoursType.Default:
                return true;

            case WorkHoursType.TwentyFourXSeven:
                return true;

            case WorkHoursType.SameEachDay:
                return this.EachDayStartTime == src.EachDayStartTime &&
                       this.EachDayFinishTime == src.EachDayFinishTime;

            case WorkHoursType.VaryByDay:
            {
                // Every item here needs an exact match by day, flag and times somewhere in src;
                // items in src without a partner here do not affect the result.
                return this.WeekItems.All(el =>
                                          {
                                              return src.WeekItems.Exists(item => item.DayOfWeek ==
                                                                                  el.DayOfWeek &&
                                                                                  item.IsUsed ==
                                                                                  el.IsUsed &&
                                                                                  item.Finish ==
                                                                                  el.Finish &&
                                                                                  item.Start ==
                                                                                  el.Start);
                                          });
            }

            default:
                return false;
        }
    }

    public override void ResetValues()
    {
        // Resets to round-the-clock, not to the Default type that the parameterless constructor
        // picks, and rebuilds fresh items.
        this.Type = WorkHoursType.TwentyFourXSeven;
        this.m_eachDayItem = new DayOfWeekItem();
        this.m_days.Clear();
        foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
        {
            this.m_days.Add(new DayOfWeekItem(day));
        }
    }

    public override void OnSerialize(XmlNode node)
    {
        node.AddValue("Type", this.Type);
        node.AddValue("EachDay", this.m_eachDayItem);
        node.AddListOfObjects("Days", this.m_days);
    }

    public override void OnDeserialize(XmlNode node)
    {
        // A missing Type keeps whatever Type the instance already has.
        this.Type = node.GetValueEnum("Type", this.Type);
        this.m_eachDayItem = node.GetXmlObject<DayOfWeekItem>("EachDay");
        this.m_days = new List<DayOfWeekItem>(node.GetListXmlObjects<DayOfWeekItem>("Days"));
        if (this.m_days.Count == 0) // для совместимости предыдущих версий - если нет в настройках
        {
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                this.m_days.Add(new DayOfWeekItem(day));
            }
        }
    }

    /// <summary>
    /// Writes the base data, the type as Int32, the every-day item, then a count followed by each
    /// day item; Deserialize reads the same sequence.
    /// </summary>
    public override void Serialize(BinaryWriter writer)
    {
        base.Serialize(writer);
        writer.Write((int)this.m_type);
        this.m_eachDayItem.Serialize(writer);
        writer.Write(this.m_days.Count);
        foreach (var weekItem in this.m_days)
        {
            weekItem.Serialize(writer);
        }
    }

    public override void Deserialize(BinaryReader reader)
    {
        base.Deserialize(reader);
        this.m_type = (WorkHoursType)reader.ReadInt32();
        this.m_eachDayItem = new DayOfWeekItem(reader);
        // Clearing first makes the load replace the list rather than append to it, so the loaded
        // count fully determines the list.
        this.m_days.Clear();
        var count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            this.m_days.Add(new DayOfWeekItem(reader));
        }
    }
}
}
