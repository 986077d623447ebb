/*
 * Holds editable copies of a TimeParams model's date-range fields (the range type plus the begin,
 * end, since, before and day instants) and moves them between the model and the UI. FromModelToUi
 * copies every field out of source.DateRange through the notifying properties. FromUiToModel
 * writes them all back, creating a DateRangeParams if the target has none, and stamps one shared
 * current time on it. Load and Init refresh the cached Value from the model and rebuild
 * Description through the static Localize, which formats the range with localized resource
 * strings.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
    public class DateRangeVm : ModelItemVm<TimeParams>
    {
        readonly TimeParams m_model;
        /// <summary>
        /// Cached reference to the model's DateRange, replaced on each Load; Value exposes it
        /// directly.
        /// </summary>
        DateRangeParams m_value;
        readonly TimeFrameVm m_timeframeVm;
        DateTimeEx m_begin;
        DateTimeEx m_end;
        DateTimeEx m_since;
        DateTimeEx m_before;
        DateTimeEx m_day;
        DateRangeType m_type;

        public DateRangeVm(TimeParams parent) : base(parent, () => Resources.Instance.Enum_TimeParamsType_DateRange)
        {
            m_model = parent;
            m_value = parent.DateRange;
            m_timeframeVm = new TimeFrameVm(this);
        }

        /// <summary>
        /// Fills Type and Description from the model's current range (Value is refreshed from it),
        /// not from whatever FromModelToUi last loaded.
        /// </summary>
        protected void Load()
        {
            m_value = m_model.DateRange;
            // A model without a range leaves Type and Description at their previous values rather
            // than clearing them.
            if (m_value == null)
                return;
            Type = Value.Type;
            Description = Localize(Value);
        }

        public void Init()
        {
            Load();
        }

        protected override void FromModelToUi(TimeParams source)
        {
            base.FromModelToUi(source);

            // Every field is read from source.DateRange without a null check, so the source must
            // already carry a range. Each assignment goes through a property setter and raises its
            // own change notification, with Type notified last.
            Day = source.DateRange.Day;
            Begin = source.DateRange.Begin;
            End = source.DateRange.End;
            Before = source.DateRange.Before;
            Since = source.DateRange.Since;
            Type = source.DateRange.Type;
        }

        protected override void FromUiToModel(TimeParams target)
        {
            // The current time is read once, before anything is written, so the new range's
            // construction, PointInTime and SetNow all receive the same instant.
            var now = DateTimeEx.Now;

            base.FromUiToModel(target);

            // An existing range object is reused and changed in place. Only a missing one is
            // created, seeded with the current Begin and End, and every field is then overwritten
            // below anyway.
            target.DateRange = target.DateRange ?? new DateRangeParams(Begin, End, now);
            target.DateRange.Begin = Begin;
            target.DateRange.End = End;
            target.DateRange.Type = Type;
            target.DateRange.Since = Since;
            target.DateRange.Day = Day;
            target.DateRange.Before = Before;
            target.DateRange.PointInTime = now;

            target.SetNow(now);
        }

        public DateRangeParams Value => m_value;

        public DateRangeType Type
        {
            get => m_type;
            set
            {
                // The field is assigned before the change notification goes out, so a handler
                // reading the property during the event sees the new value.
                m_type = value;
                OnPropertyChanged("Type");
            }
        }

        public DateTimeEx Begin
        {
            get => m_begin;
            set
            {
                m_begin = value;
                OnPropertyChanged("Begin");
            }
        }

        public DateTimeEx End
        {
            get => m_end;
            set
            {
                m_end = value;
                OnPropertyChanged("End");
            }
        }

        public DateTimeEx Since
        {
            get => m_since;
            set
            {
                m_since = value;
                OnPropertyChanged("Since");
            }
        }

        public DateTimeEx Before
        {
            get => m_before;
            set
            {
                m_before = value;
                OnPropertyChanged("Before");
            }
        }

        public DateTimeEx Day
        {
            get => m_day;
            set
            {
                m_day = value;
                OnPropertyChanged("Day");
            }
        }

        /// <summary>
        /// Formats a range with the localized range pattern plus the before, since and day
        /// patterns; value is dereferenced directly, so it must not be null.
        /// </summary>
        public static string Localize(DateRangeParams value)
        {
            return value.ToLocalizedString(Resources.Instance.Time_Format_range, Resources.Instance.Enum_DateRangeType_Format_Before, Resources.Instance.Enum_DateRangeType_Format_Since, Resources.Instance.Enum_DateRangeType_Format_Day);
        }
    }
}
