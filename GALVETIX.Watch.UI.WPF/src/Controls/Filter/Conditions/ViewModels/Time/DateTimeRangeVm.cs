/*
 * Presents a TimeParams model as one choice among a between range, a before, since or single-day
 * date, or a relative preset, and keeps the editor's visibility flags and time-frame list in step
 * with that choice. FromModelToUi maps the model's TimeParamsType and DateRangeType onto a
 * DateRangeIndex item, loads dates with MinValue replaced by the current time, and restores the
 * saved time frame. FromUiToModel writes the selected branch back and refreshes Description.
 * Setting Type, Preset, Day, Begin or End rebuilds TimeFrames from the model's range, keeping the
 * previous time frame when it is still offered and otherwise selecting the automatic entry.
 */
using GALVETIX.Common.Collections;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GALVETIX.Watch.UI.WPF.Properties;
using TimeFrame = GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.TimeFrame;


namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
    public class DateTimeRangeVm : ModelItemVm<TimeParams>
    {
        readonly TimeParams m_model;
        CollapsedItem m_type;
        bool m_degradationMode;
        CollapsedItem m_preset;
        DateTimeEx m_day;
        DateTimeEx m_begin;
        DateTimeEx m_end;
        /// <summary>
        /// Selectable range kinds, each keyed by a DateRangeIndex in Item; GetType and
        /// FromModelToUi find entries by that value. There is no None entry, so looking up None
        /// yields null.
        /// </summary>
        List<CollapsedItem> m_types = new List<CollapsedItem>
        {
            new CollapsedItem(DateRangeIndex.Between, Resources.Enum_DateRangeIndex_Between),
            new CollapsedItem(DateRangeIndex.Before, Resources.Enum_DateRangeIndex_Before),
            new CollapsedItem(DateRangeIndex.Since, Resources.Enum_DateRangeIndex_Since),
            new CollapsedItem(DateRangeIndex.Day, Resources.Enum_DateRangeIndex_Day),
            new CollapsedItem(DateRangeIndex.PredefinedValues, Resources.Enum_DateRangeIndex_PredefinedValues)
        };
        /// <summary>
        /// Relative presets offered by default, each labelled through GetDescription. AddPreset and
        /// RemovePreset edit this collection in place so bound lists see each change.
        /// </summary>
        ObservableCollection<CollapsedItem> m_presets = new ObservableCollection<CollapsedItem>
        {
            new CollapsedItem(RelativeTimePreset.PreviousMonth, GetDescription(RelativeTimePreset.PreviousMonth)),
            new CollapsedItem(RelativeTimePreset.MonthToDate, GetDescription(RelativeTimePreset.MonthToDate)),
            new CollapsedItem(RelativeTimePreset.Last4Hours, GetDescription(RelativeTimePreset.Last4Hours)),
            new CollapsedItem(RelativeTimePreset.PreviousYear, GetDescription(RelativeTimePreset.PreviousYear)),
            new CollapsedItem(RelativeTimePreset.YearToDate, GetDescription(RelativeTimePreset.YearToDate)),
            new CollapsedItem(RelativeTimePreset.Last24Hours, GetDescription(RelativeTimePreset.Last24Hours)),
            new CollapsedItem(RelativeTimePreset.Last60Minutes, GetDescription(RelativeTimePreset.Last60Minutes)),
            new CollapsedItem(RelativeTimePreset.Last30Days, GetDescription(RelativeTimePreset.Last30Days)),
            new CollapsedItem(RelativeTimePreset.Today, GetDescription(RelativeTimePreset.Today)),
            new CollapsedItem(RelativeTimePreset.Last7Days, GetDescription(RelativeTimePreset.Last7Days)),
            new CollapsedItem(RelativeTimePreset.Yesterday, GetDescription(RelativeTimePreset.Yesterday)),
            new CollapsedItem(RelativeTimePreset.PreviousWeek, GetDescription(RelativeTimePreset.PreviousWeek)),
            new CollapsedItem(RelativeTimePreset.WeekToDate, GetDescription(RelativeTimePreset.WeekToDate)),
            new CollapsedItem(RelativeTimePreset.Last15Minutes, GetDescription(RelativeTimePreset.Last15Minutes))
        };
        /// <summary>
        /// Never reassigned: InvalidateTimeFrame clears and refills this same instance, so bindings
        /// keep pointing at one collection.
        /// </summary>
        readonly ObservableCollection<CollapsedItem> m_timeFrames = new ObservableCollection<CollapsedItem>();


        bool m_showPreset;
        bool m_showDay;
        bool m_showTime;
        bool m_showBeginEnd;
        bool m_showTimeFrame;
        CollapsedItem m_selectedTimeFrame;

        public DateTimeRangeVm(TimeParams parent) : base(parent, () => Resources.Instance.Enum_TimeParamsType_DateTimeRange)
        {
            m_model = parent;

            Info = "*";
        }

        protected void Load()
        {
            // Always describes DateRange, even when the model is in preset mode; FromModelToUi
            // chooses the preset description in that case.
            Description = Localize(m_model.DateRange);
        }

        public void Init()
        {
            Load();
        }

        protected override void FromModelToUi(TimeParams source)
        {
            base.FromModelToUi(source);

            // Backing fields are written directly, so no change events fire and the Begin/End
            // clamping and time-frame rebuilds are skipped until Type is assigned below. A begin
            // or end equal to MinValue is shown as the current time instead.
            m_begin = source.DateRange.Begin == DateTimeEx.MinValue ? DateTimeEx.Now : source.DateRange.Begin;
            m_end = source.DateRange.End == DateTimeEx.MinValue ? DateTimeEx.Now : source.DateRange.End;
            // The cast assumes every preset item holds a RelativeTimePreset; if the model's preset
            // is not in the list, m_preset becomes null.
            m_preset = Presets.FirstOrDefault(el => (RelativeTimePreset)el.Item == source.Preset.RelativePreset);
            // Day defaults to now and is replaced below only for the Before, Since and Day kinds,
            // each of which loads its own model field into this single Day value.
            m_day = DateTimeEx.Now;

            var type = DateRangeIndex.None;
            if (source.Type == TimeParamsType.DateRange)
            {
                switch (source.DateRange.Type)
                {
                    case DateRangeType.Between:
                        type = DateRangeIndex.Between;
                        break;
                    case DateRangeType.Before:
                        type = DateRangeIndex.Before;
                        m_day = source.DateRange.Before == DateTimeEx.MinValue ? DateTimeEx.Now : source.DateRange.Before;
                        break;
                    case DateRangeType.Since:
                        type = DateRangeIndex.Since;
                        m_day = source.DateRange.Since == DateTimeEx.MinValue ? DateTimeEx.Now : source.DateRange.Since;
                        break;
                    case DateRangeType.Day:
                        type = DateRangeIndex.Day;
                        m_day = source.DateRange.Day == DateTimeEx.MinValue ? DateTimeEx.Now : source.DateRange.Day;
                        break;
                    default:
                        // A DateRangeType outside the four handled kinds throws instead of being
                        // shown as an empty selection.
                        throw new System.ArgumentOutOfRangeException();
                }
            }
            else if (source.Type == TimeParamsType.Presets)
            {
                type = (DateRangeIndex.PredefinedValues);
            }

            // Assigning through the setter updates the Show flags and rebuilds TimeFrames. A model
            // type other than DateRange or Presets leaves type at None, which has no entry, so
            // Type becomes null.
            Type = Types.FirstOrDefault(el => (DateRangeIndex)el.Item == type);
            Description = source.Type == TimeParamsType.Presets ? Localize(m_model.Preset) : Localize(m_model.DateRange);

            var tfItem = source.Type == TimeParamsType.Presets ? m_model.Preset.Timeframe : m_model.DateRange.Timeframe;
            // The model's saved time frame is wrapped in a fresh item and then matched by
            // InvalidateTimeFrame against the rebuilt list. That call replaces it with the equal
            // list entry or with the automatic one.
            SelectedTimeFrame = new CollapsedItem(tfItem, tfItem.Description);
            InvalidateTimeFrame();
        }

        protected override void FromUiToModel(TimeParams target)
        {
            // With nothing selected the model is left untouched, and the base transfer is skipped
            // as well.
            if (Type == null)
            {
                return;
            }

            base.FromUiToModel(target);

            // A value that no case below handles leaves the model's type and range as they were,
            // though SetNow and Description still run.
            var type = Type?.Item is DateRangeIndex index ? index : default(DateRangeIndex);
            switch (type)
            {
                case DateRangeIndex.Since:
                    target.Type = TimeParamsType.DateRange;
                    target.DateRange.Type = DateRangeType.Since;
                    // Since, Before and Day all read the single Day editor value, storing a new
                    // DateTimeEx built from its local date and time.
                    target.DateRange.Since = new DateTimeEx(Day.LocalDateTime);
                    // With no time frame selected, the automatic frame is stored; every case below
                    // applies the same rule.
                    target.DateRange.Timeframe = (TimeFrame?)SelectedTimeFrame?.Item ?? TimeFrame.Auto;
                    break;
                case DateRangeIndex.Before:
                    target.Type = TimeParamsType.DateRange;
                    target.DateRange.Type = DateRangeType.Before;
                    target.DateRange.Before = new DateTimeEx(Day.LocalDateTime);
                    target.DateRange.Timeframe = (TimeFrame?)SelectedTimeFrame?.Item ?? TimeFrame.Auto;
                    break;
                case DateRangeIndex.Day:
                    target.Type = TimeParamsType.DateRange;
                    target.DateRange.Type = DateRangeType.Day;
                    target.DateRange.Day = new DateTimeEx(Day.LocalDateTime);
                    target.DateRange.Timeframe = (TimeFrame?)SelectedTimeFrame?.Item ?? TimeFrame.Auto;
                    break;
                case DateRangeIndex.Between:
                    target.Type = TimeParamsType.DateRange;
                    target.DateRange.Type = DateRangeType.Between;
                    // Only Between writes Begin and End, and the Begin and End setters have
                    // already kept Begin from being later than End.
                    target.DateRange.Begin = new DateTimeEx(Begin.LocalDateTime);
                    target.DateRange.End = new DateTimeEx(End.LocalDateTime);
                    target.DateRange.Timeframe = (TimeFrame?)SelectedTimeFrame?.Item ?? TimeFrame.Auto;
                    break;
                case DateRangeIndex.PredefinedValues:
                    target.Type = TimeParamsType.Presets;
                    // A missing or non-preset selection falls back to YearToDate.
                    target.Preset.RelativePreset = Preset?.Item is RelativeTimePreset ? (RelativeTimePreset)Preset.Item : RelativeTimePreset.YearToDate;
                    target.Preset.Timeframe = (TimeFrame?)SelectedTimeFrame?.Item ?? TimeFrame.Auto;
                    break;
            }

            target.SetNow(DateTimeEx.Now);
            // Description comes from the updated model's own ToString rather than from the
            // Localize helpers used when loading.
            Description = target.ToString();
        }

        public List<CollapsedItem> Types
        {
            get => m_types;
            set
            {
                m_types = value;
                OnPropertyChanged("Types");
            }
        }

        public CollapsedItem Type
        {
            get => m_type;
            set
            {
                m_type = value;
                // The flags follow from the chosen kind: Between shows begin and end, Day, Since
                // and Before show the day picker, PredefinedValues shows the preset list, and time
                // entry is hidden only for Day. For example, Since leaves ShowDay and ShowTime
                // true and the rest false; a null Type leaves only ShowTime true.
                DateRangeIndex type = value?.Item is DateRangeIndex index ? index : DateRangeIndex.None;
                ShowBeginEnd = type == DateRangeIndex.Between;
                ShowDay = type == DateRangeIndex.Day || type == DateRangeIndex.Since || type == DateRangeIndex.Before;
                ShowPreset = type == (DateRangeIndex.PredefinedValues);
                ShowTime = type != DateRangeIndex.Day;
                OnPropertyChanged("Type");
                OnValueChanged(nameof(Type));
                // The model's range can change with the kind, so the time-frame list is rebuilt
                // after the notifications.
                InvalidateTimeFrame();
            }
        }

        public bool DegradationMode
        {
            get => m_degradationMode;
            set
            {
                // Turning the mode on forces the Between kind before the flag is stored, so Type
                // change handlers still see the old flag. Turning it off keeps whichever kind is
                // selected.
                if (value)
                {
                    Type = GetType(DateRangeIndex.Between);
                }

                m_degradationMode = value;

                OnPropertyChanged("DegradationMode");
            }
        }

        public ObservableCollection<CollapsedItem> Presets
        {
            get => m_presets;
            set
            {
                m_presets = value;
                OnPropertyChanged("Presets");
            }
        }

        public CollapsedItem Preset
        {
            get => m_preset;
            set
            {
                m_preset = value;
                OnPropertyChanged("Preset");
                OnValueChanged(nameof(Preset));
                InvalidateTimeFrame();
            }
        }

        public DateTimeEx Day
        {
            get => m_day;
            set
            {
                m_day = value;
                OnPropertyChanged("Day");
                OnValueChanged(nameof(Day));
                InvalidateTimeFrame();
            }
        }

        public DateTimeEx Begin
        {
            get => m_begin;
            set
            {
                m_begin = value;
                OnPropertyChanged("Begin");
                OnValueChanged(nameof(Begin));
                // Keeps Begin no later than End by moving End forward; the nested End setter then
                // sees Begin equal to End and stops. Example: with End at 09:00, setting Begin to
                // 10:00 moves End to 10:00, and TimeFrames is rebuilt in both setters.
                if (Begin > End)
                {
                    End = Begin;
                }

                InvalidateTimeFrame();
            }
        }

        public DateTimeEx End
        {
            get => m_end;
            set
            {
                m_end = value;
                OnPropertyChanged("End");
                OnValueChanged(nameof(End));
                // Mirror of the Begin rule: an End earlier than Begin pulls Begin back to the same
                // instant.
                if (Begin > End)
                {
                    Begin = End;
                }

                InvalidateTimeFrame();
            }
        }

        public bool ShowPreset
        {
            get => m_showPreset;
            set
            {
                m_showPreset = value;
                OnPropertyChanged("ShowPreset");
            }
        }

        public bool ShowDay
        {
            get => m_showDay;
            set
            {
                m_showDay = value;
                OnPropertyChanged("ShowDay");
            }
        }

        public bool ShowTime
        {
            get => m_showTime;
            set
            {
                m_showTime = value;
                OnPropertyChanged("ShowTime");
            }
        }

        public bool ShowBeginEnd
        {
            get => m_showBeginEnd;
            set
            {
                m_showBeginEnd = value;
                OnPropertyChanged("ShowBeginEnd");
            }
        }

        public bool ShowTimeFrame
        {
            get => m_showTimeFrame;
            set
            {
                m_showTimeFrame = value;
                OnPropertyChanged("ShowTimeFrame");
            }
        }

        public CollapsedItem SelectedTimeFrame
        {
            get => m_selectedTimeFrame;
            set
            {
                m_selectedTimeFrame = value;

                // Unlike the other editor setters this does not rebuild TimeFrames, which lets
                // InvalidateTimeFrame assign it without looping.
                OnPropertyChanged("SelectedTimeFrame");
                OnValueChanged(nameof(SelectedTimeFrame));
            }
        }

        public ObservableCollection<CollapsedItem> TimeFrames => m_timeFrames;

        public void RemovePreset(RelativeTimePreset preset)
        {
            var removedPreset = Presets.FirstOrDefault(el => (RelativeTimePreset)el.Item == preset);
            if (removedPreset == null)
            {
                return;
            }

            // If the removed preset is the selected one, selection first moves to the first other
            // preset so Preset does not refer to an item gone from the list. The Preset setter
            // then rebuilds TimeFrames.
            if ((RelativeTimePreset)Preset.Item == preset && Presets.Count > 1)
            {
                Preset = Presets.First(el => el != removedPreset);
            }

            Presets.Remove(removedPreset);
        }

        public void AddPreset(RelativeTimePreset preset)
        {
            // A preset already in the list is ignored; a new one is inserted at the top.
            if (!Presets.Exists(el => (RelativeTimePreset)el.Item == preset))
            {
                Presets.Insert(0, new CollapsedItem(preset, GetDescription(preset)));
            }
        }

        public static string Localize(DateRangeParams value)
        {
            // Unlike DateRangeVm.Localize, only the range pattern is passed.
            return value.ToLocalizedString(Resources.Instance.Time_Format_range);
        }

        public static string Localize(TimePresetsParams value)
        {
            return value.ToString();
        }

        static string GetDescription(RelativeTimePreset pInfo)
        {
            // Reads the DescriptionAttribute on the enum member whose name matches the value; a
            // member without one falls back to its name.
            var attr = pInfo.GetType().GetField(pInfo.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (attr != null && attr.Length > 0)
            {
                return attr[0].Description;
            }

            return pInfo.ToString();
        }

        public CollapsedItem GetType(DateRangeIndex dateRangeIndex)
        {
            // Returns null when no entry holds that index, as for None; items whose Item is not a
            // DateRangeIndex are skipped.
            return m_types.FirstOrDefault(el =>
            {
                if (el.Item is DateRangeIndex type)
                {
                    return type == dateRangeIndex;
                }

                return false;
            });
        }


        void InvalidateTimeFrame()
        {
            // The offered frames depend on the range of Model, not on the unsaved Begin and End
            // held in this view model.
            Period period = Model.Range;
            var begin = period.Begin;
            var end = period.End;
            // Captured before the list is cleared so the choice can be restored afterwards.
            var current = SelectedTimeFrame?.Item as TimeFrame?;

            m_timeFrames.Clear();

            // The first entry is always the automatic frame computed for the range, followed by
            // the frames possible for it. LocalizeTimeFrame returns each item with its Description
            // filled in, and the returned value is what gets stored.
            var autoItem = LocalizeTimeFrame(TimeFrame.From(begin, end));
            var auto = new CollapsedItem(autoItem, autoItem.Description);
            m_timeFrames.Add(auto);

            foreach (var item in TimeFrame.GetPossibleTimeframesForRange(begin, end).Select(LocalizeTimeFrame))
            {
                m_timeFrames.Add(new CollapsedItem(item, item.Description));
            }

            if (current is TimeFrame)
            {
                // An automatic selection is moved to the newly built automatic entry rather than
                // kept as the old item.
                if (current.Value.IsAuto)
                {
                    SelectedTimeFrame = auto;
                    return;
                }
            }

            if (current is TimeFrame)
            {
                // A specific frame stays selected only if the new list still contains it, and the
                // entry with the same Value is chosen. Otherwise selection falls back to the
                // automatic entry, for example when a frame is no longer possible for a shorter
                // range.
                if (m_timeFrames.Select(el => (TimeFrame)el.Item).Contains((TimeFrame)current))
                {
                    SelectedTimeFrame = m_timeFrames.FirstOrDefault(el => ((TimeFrame)el.Item).Value == ((TimeFrame)current).Value);
                    return;
                }
            }

            SelectedTimeFrame = auto;
        }

        TimeFrame LocalizeTimeFrame(TimeFrame item)
        {
            // TimeFrame is a value type here, so Description is set on the passed copy, which is
            // returned; callers must use the return value.
            item.Description = item.Localize();
            return item;
        }
    }
}
