/*
 * Edits a WorkHoursParams model through a view model with three flags, one per work-hours mode and
 * meant to be set one at a time, plus a shared start and finish time and a per-day list. The Type
 * property maps the flags to and from WorkHoursType. FromModelToUi fills the times and days, then
 * sets Type and refreshes the summary; FromUiToModel writes them back and has the model make
 * itself valid. UpdateInfo sets Info and IsAllSelected from the mode, and Equals compares two
 * instances by mode and by only the settings that mode uses.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GALVETIX.Common.Collections;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.WorkHours
{
    using TimeSpan = System.TimeSpan;
    public class WorkHoursParamsVm : ModelItemVm<WorkHoursParams>
    {
        private bool m_isSelectedTwentyFourXSeven;
        private bool m_isSelectedSameEachDay;
        private bool m_isSelectedVaryByDay;
        private TimeSpan m_eachDayStart;
        private TimeSpan m_eachDayFinish;

        public ObservableCollection<DayOfWeekItem> WeekDays { get; } = new ObservableCollection<DayOfWeekItem>();

        /// <summary>
        /// The title is passed as a delegate, so the resource text is read when the base class
        /// calls it rather than here.
        /// </summary>
        public WorkHoursParamsVm(WorkHoursParams model)
            : base(model, () => Resources.Instance.Filtering_WorkHours)
        {
        }

        protected override void FromModelToUi(WorkHoursParams source)
        {
            base.FromModelToUi(source);

            EachStart = source.EachDayStartTime;
            EachFinish = source.EachDayFinishTime;
            WeekDays.Clear();
            foreach (var el in source.WeekItems)
            {
                WeekDays.Add(el);
            }
            // Set after WeekDays is filled and before UpdateInfo, because UpdateInfo reads Type
            // and raises the WeekDays change only in VaryByDay mode.
            Type = source.Type;
            UpdateInfo();
        }

        protected override void FromUiToModel(WorkHoursParams target)
        {
            base.FromUiToModel(target);

            target.EachDayStartTime = EachStart;
            target.EachDayFinishTime = EachFinish;
            // The model's list is cleared and refilled from WeekDays, so it ends with exactly the
            // view model's items in the same order; MakeValid runs last, after every field is
            // written.
            target.WeekItems.Clear();
            foreach (var weekDay in WeekDays)
            {
                target.WeekItems.Add(weekDay);
            }
            target.Type = Type;
            target.MakeValid();
        }

        /// <summary>
        /// The Type getter never returns Default, so this is true only for SameEachDay and
        /// VaryByDay, the two modes that carry times.
        /// </summary>
        protected override bool IsEnabled() => Type != WorkHoursType.Default && Type != WorkHoursType.TwentyFourXSeven;

        public WorkHoursType Type
        {
            // Exactly one flag is expected to be set; with none set this falls back to
            // TwentyFourXSeven, so Default is never returned.
            get
            {
                // When several flags are true the first check wins, in the order TwentyFourXSeven,
                // then SameEachDay, then VaryByDay; for example, SameEachDay and VaryByDay both
                // true gives SameEachDay.
                if (IsSelectedTwentyFourXSeven)
                {
                    return WorkHoursType.TwentyFourXSeven;
                }

                if (IsSelectedSameEachDay)
                {
                    return WorkHoursType.SameEachDay;
                }

                return IsSelectedVaryByDay ? WorkHoursType.VaryByDay : WorkHoursType.TwentyFourXSeven;
            }

            set
            {
                // All flags are cleared first so that exactly one is set afterwards; a value
                // outside the four cases leaves all three false, which the getter then reads as
                // TwentyFourXSeven.
                IsSelectedTwentyFourXSeven = false;
                IsSelectedSameEachDay = false;
                IsSelectedVaryByDay = false;

                switch (value)
                {
                    // Default is shown the same as round the clock.
                    case WorkHoursType.Default:
                        IsSelectedTwentyFourXSeven = true;
                        break;
                    case WorkHoursType.TwentyFourXSeven:
                        IsSelectedTwentyFourXSeven = true;
                        break;
                    case WorkHoursType.SameEachDay:
                        IsSelectedSameEachDay = true;
                        break;
                    case WorkHoursType.VaryByDay:
                        IsSelectedVaryByDay = true;
                        break;
                }

                OnPropertyChanged(nameof(Type));
            }
        }

        public bool IsSelectedTwentyFourXSeven
        {
            get => m_isSelectedTwentyFourXSeven;
            set
            {
                // Each flag raises its own change only when its value really changes, and it does
                // not clear the other two; only the Type setter keeps the flags exclusive.
                if (m_isSelectedTwentyFourXSeven != value)
                {
                    m_isSelectedTwentyFourXSeven = value;
                    OnPropertyChanged(nameof(IsSelectedTwentyFourXSeven));
                }
            }
        }

        public bool IsSelectedSameEachDay
        {
            get => m_isSelectedSameEachDay;
            set
            {
                if (m_isSelectedSameEachDay != value)
                {
                    m_isSelectedSameEachDay = value;
                    OnPropertyChanged(nameof(IsSelectedSameEachDay));
                }
            }
        }

        public bool IsSelectedVaryByDay
        {
            get => m_isSelectedVaryByDay;
            set
            {
                if (m_isSelectedVaryByDay != value)
                {
                    m_isSelectedVaryByDay = value;
                    OnPropertyChanged(nameof(IsSelectedVaryByDay));
                }
            }
        }

        public TimeSpan EachStart
        {
            get => m_eachDayStart;
            set
            {
                if (value != m_eachDayStart)
                {
                    m_eachDayStart = value;
                    OnPropertyChanged(nameof(EachStart));
                }
            }
        }

        public TimeSpan EachFinish
        {
            get => m_eachDayFinish;
            set
            {
                if (value != m_eachDayFinish)
                {
                    m_eachDayFinish = value;
                    OnPropertyChanged(nameof(EachFinish));
                }
            }
        }

        public override void UpdateInfo()
        {
            if (Type == WorkHoursType.VaryByDay)
            {
                OnPropertyChanged(nameof(WeekDays));
            }
            // Round the clock gives the all-items text and sets IsAllSelected to true; any other
            // mode shows "*" and sets IsAllSelected to false.
            Info = Type == WorkHoursType.Default || Type == WorkHoursType.TwentyFourXSeven ? Resources.Filter_All : "*";
            IsAllSelected = Type == WorkHoursType.Default || Type == WorkHoursType.TwentyFourXSeven;
            OnValueChanged(nameof(Info));
        }

        public override bool Equals(object o)
        {
            if (!(o is WorkHoursParamsVm other))
            {
                return false;
            }

            if (Type != other.Type)
            {
                return false;
            }

            switch (Type)
            {
                // Both round-the-clock modes carry no further settings, so equal types are enough.
                case WorkHoursType.Default:
                    return true;

                case WorkHoursType.TwentyFourXSeven:
                    return true;

                case WorkHoursType.SameEachDay:
                    return EachStart == other.EachStart &&
                           EachFinish == other.EachFinish;

                case WorkHoursType.VaryByDay:
                    // Every day item here must find an item in other with the same day, IsUsed
                    // flag, start and finish. The check runs from this side only, so an empty
                    // WeekDays here matches any list in other.
                    return WeekDays.All(el => other.WeekDays.Exists(item => 
                        item.DayOfWeek == el.DayOfWeek && 
                        item.IsUsed == el.IsUsed && 
                        item.Finish == el.Finish &&
                        item.Finish == el.Finish && 
                        item.Start == el.Start &&
                        item.Start == el.Start));

                // Reached only for a value outside the four known modes.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
