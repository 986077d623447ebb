/*
 * Holds one day's working window as a start and finish offset from midnight, plus a day and a used
 * flag, and answers whether a moment's local time of day falls inside it. Every property setter
 * goes through SetField, which raises PropertyChanged only when the value really changes. The same
 * four values can be written to XML or to a binary stream, and each reader must take them back in
 * the order its writer used.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours
{
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

public class DayOfWeekItem : ISerializableObject, ISerializeXml, INotifyPropertyChanged
{
    /// <summary>
    /// Shared 09:00 and 18:00 defaults are used by the short constructors and by Default; because
    /// they are static and writable, a change here shifts every later default.
    /// </summary>
    public static TimeSpan DefaultStart = TimeSpan.FromHours(9.0);

    public static TimeSpan DefaultFinish = TimeSpan.FromHours(18.0);
    
    private bool m_isUsed;

    private TimeSpan m_start;

    private TimeSpan m_finish;

    private DayOfWeek m_dayOfWeek;

    public bool IsUsed
    {
        get => this.m_isUsed;
        set => this.SetField(ref this.m_isUsed, value, nameof(this.IsUsed));
    }

    public TimeSpan Start
    {
        get => this.m_start;
        set => this.SetField(ref this.m_start, value, nameof(this.Start));
    }

    public TimeSpan Finish
    {
        get => this.m_finish;
        set => this.SetField(ref this.m_finish, value, nameof(this.Finish));
    }

    public DayOfWeek DayOfWeek
    {
        get => this.m_dayOfWeek;
        set => this.SetField(ref this.m_dayOfWeek, value, nameof(this.DayOfWeek));
    }

    public DayOfWeekItem()
        : this(DayOfWeek.Monday, DefaultStart, DefaultFinish)
    {
    }

    /// <summary>
    /// Accepts offsets up to exactly one day, and a start equal to the finish; for example, 09:00
    /// to 25:00 throws, since 25 hours is about 1.04 days.
    /// </summary>
    public DayOfWeekItem(DayOfWeek day, TimeSpan start, TimeSpan finish)
    {
        if (start.TotalDays > 1.0)
        {
            throw new InvalidOperationException("invalid start " + start);
        }

        if (finish.TotalDays > 1.0)
        {
            throw new InvalidOperationException("invalid finish " + finish);
        }

        if (start > finish)
        {
            throw new InvalidOperationException("start > finish");
        }

        this.IsUsed = true;
        this.DayOfWeek = day;
        this.Start = start;
        this.Finish = finish;
    }

    public DayOfWeekItem(DayOfWeek day)
        : this(day, DefaultStart, DefaultFinish)
    {
    }

    public DayOfWeekItem(BinaryReader reader)
    {
        this.Deserialize(reader);
    }

    /// <summary>
    /// Adds the offsets to midnight of the local date, so 09:00 and 18:00 become that day's 09:00
    /// and 18:00; IsUsed is not consulted here.
    /// </summary>
    public Tuple<DateTimeEx, DateTimeEx> GetWorkHoursForDate(DateTimeEx date)
    {
        var start = new DateTimeEx(date.LocalDateTime.Date.Add(this.Start));
        var finish = new DateTimeEx(date.LocalDateTime.Date.Add(this.Finish));
        return Tuple.Create(start, finish);
    }

    public bool ContainsPoint(DateTimeEx time)
    {
        if (!this.IsUsed)
        {
            return false;
        }

        // Both bounds are inclusive: with 09:00 to 18:00, a time of 18:00 counts and 18:00:01 does
        // not.
        return time.LocalDateTime.TimeOfDay >= this.Start &&
               time.LocalDateTime.TimeOfDay <= this.Finish;
    }

    public void Default()
    {
        this.Start = DefaultStart;
        this.Finish = DefaultFinish;
    }

    public string SerializeXml(string title)
    {
        var docum = new XmlDocument();
        var root = docum.CreateElement(title);
        docum.AppendChild(root);

        root.AddValue("IsUsed", this.IsUsed);
        root.AddValue("IsUsed", this.IsUsed);
        root.AddValue("DayOfWeek", this.DayOfWeek);

        root.AddValue("Start", this.Start);
        root.AddValue("Finish", this.Finish);

        return docum.SerializeXml();
    }

    public void DeserializeXml(string xml)
    {
        // A missing IsUsed reads as false and a missing DayOfWeek as Sunday; missing times use
        // MinValue as a marker that is then replaced by the defaults. Values are assigned without
        // the constructor's range checks.
        var root = xml.LoadXmlDocum().FirstChild;
        this.IsUsed = root.GetSimpleValueBool("IsUsed", false);
        this.DayOfWeek = root.GetValueEnum<System.DayOfWeek>("DayOfWeek", DayOfWeek.Sunday);
        this.Start = root.GetSimpleValueTimeSpan("Start", TimeSpan.MinValue);
        if (this.Start == TimeSpan.MinValue)
        {
            this.Start = DefaultStart;
        }

        this.Finish = root.GetSimpleValueTimeSpan("Finish", TimeSpan.MinValue);
        if (this.Finish == TimeSpan.MinValue)
        {
            this.Finish = DefaultFinish; 
        }
    }

    /// <summary>
    /// The layout is a bool, the day as Int32, then start and finish as Int64 ticks; Deserialize
    /// reads the same sequence.
    /// </summary>
    public void Serialize(BinaryWriter writer)
    {
        writer.Write(this.IsUsed);
        writer.Write((int) this.DayOfWeek);
        writer.Write(this.Start.Ticks);
        writer.Write(this.Finish.Ticks);
    }

    public void Deserialize(BinaryReader reader)
    {
        this.IsUsed = reader.ReadBoolean();
        this.DayOfWeek = (DayOfWeek) reader.ReadInt32();
        this.Start = TimeSpan.FromTicks(reader.ReadInt64());
        this.Finish = TimeSpan.FromTicks(reader.ReadInt64());
    }
    
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, 
                                     new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns false and raises no event when the new value equals the old one by the type's
    /// default comparer.
    /// </summary>
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) 
        { 
            return false; 
        }
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

}
}
