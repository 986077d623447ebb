/*
 * Keeps the list of selectable time frames and the chosen one for a parent that is one of four
 * view model types. While an edit is open it listens to the parent's PropertyChanged, and on each
 * notification it reads the parent's current range, rebuilds Items for that range, and keeps the
 * previous selection if it is still in the list. EndEdit writes the selected time frame back into
 * the parent's model unless validation errors exist. Where the range and time frame live depends
 * on the parent's concrete type, so each lookup dispatches by exact type. TimeFrameLocalizator
 * supplies the display text for each item.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.UI.WPF.Framework.Validation;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
    public class TimeFrameVm : ValidatableModel, IEditableObject
    {
        #region private fields

        /// <summary>
        /// Fixed parent; its exact runtime type picks the branch in every lookup below.
        /// </summary>
        private readonly ValidatableModel m_parentVm;
        /// <summary>
        /// The selected time frame behind SelectedItem; it reaches the parent only in EndEdit.
        /// </summary>
        private TimeFrame m_editValue;
        /// <summary>
        /// The readonly field keeps one collection instance for the object's lifetime, so UI bound
        /// to Items receives Clear and Add change notifications instead of a replaced list.
        /// </summary>
        private readonly ObservableCollection<TimeFrame> m_items = new ObservableCollection<TimeFrame>();

        #endregion

        #region public constructor
        /// <summary>
        /// The parent is fixed by the constructor overloads; the lookups below accept
        /// DateRangeVm, DateTimeRangeVm, PresetsVm and RealTimePresetsVm.
        /// </summary>
        public TimeFrameVm(DateRangeVm vm)
        {
            m_parentVm = vm;
        }
        public TimeFrameVm(DateTimeRangeVm vm)
        {
            m_parentVm = vm;
        }

        public TimeFrameVm(PresetsVm vm)
        {
            m_parentVm = vm;
        }

        public TimeFrameVm(RealTimePresetsVm vm)
        {
            m_parentVm = vm;
        }
        #endregion

        #region private members
        private void Bind(ValidatableModel vm)
        {
            // Attached in BeginEdit and removed in EndEdit, CancelEdit and RollBackEdit; each +=
            // adds another handler, so every BeginEdit needs one of those calls before the next
            // BeginEdit.
            vm.PropertyChanged += vm_PropertyChanged;
        }

        private void Unbind(ValidatableModel vm)
        {
            vm.PropertyChanged -= vm_PropertyChanged;
        }

        private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change of the parent, whatever its name, triggers a rebuild from the
            // sender's range.
            ProcessChanges(GetRangeFromModel(sender as ValidatableModel));
        }

        private GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.Period GetRangeFromModel(ValidatableModel vm)
        {
            if (vm == null)
            {
                throw new InvalidOperationException();
            }

            // The checks compare exact types, so an instance of a class derived from one of the
            // four types also reaches the final throw.
            var type = vm.GetType();

            if (type == typeof(DateRangeVm))
            {
                return ((DateRangeVm)vm).Value.Range;
            }

            if (type == typeof(DateTimeRangeVm))
            {
                // DateTimeRangeVm holds its range one level deeper, under Model.DateRange, while
                // the other three expose it on Value.
                return ((DateTimeRangeVm)vm).Model.DateRange.Range;
            }

            if (type == typeof(PresetsVm))
            {
                return ((PresetsVm)vm).Value.Range;
            }

            if (type == typeof(RealTimePresetsVm))
            {
                return ((RealTimePresetsVm)vm).Value.Range;
            }

            throw new InvalidOperationException();
        }

        private TimeFrame GetModelTimeframe(ValidatableModel vm)
        {
            if (vm == null)
            {
                throw new InvalidOperationException();
            }

            var type = vm.GetType();

            if (type == typeof(DateRangeVm))
            {
                return ((DateRangeVm)vm).Value.Timeframe;
            }

            if (type == typeof(DateTimeRangeVm))
            {
                return ((DateTimeRangeVm)vm).Model.DateRange.Timeframe;
            }

            if (type == typeof(PresetsVm))
            {
                return ((PresetsVm)vm).Value.Timeframe;
            }

            if (type == typeof(RealTimePresetsVm))
            {
                return ((RealTimePresetsVm)vm).Value.Timeframe;
            }

            throw new InvalidOperationException();
        }

        private void SetModelTimeframe(ValidatableModel vm, TimeFrame value)
        {
            if (vm == null)
            {
                throw new InvalidOperationException();
            }

            // Writes to the same location that GetModelTimeframe reads for each parent type.
            var type = vm.GetType();

            if (type == typeof(DateRangeVm))
            {
                ((DateRangeVm)vm).Value.Timeframe = value;
                return;
            }

            if (type == typeof(DateTimeRangeVm))
            {
                ((DateTimeRangeVm)vm).Model.DateRange.Timeframe = value;
                return;
            }

            if (type == typeof(PresetsVm))
            {
                ((PresetsVm)vm).Value.Timeframe = value;
                return;
            }

            if (type == typeof(RealTimePresetsVm))
            {
                ((RealTimePresetsVm)vm).Value.Timeframe = value;
                return;
            }

            throw new InvalidOperationException();
        }

        private void ProcessChanges(GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.Period range)
        {
            // Both bounds of the range are passed on as the span for which possible time frames
            // are listed.
            InvalidateItems(range.Begin, range.End);
        }

        private void InvalidateItems(GALVETIX.Time.DateTimeEx from, GALVETIX.Time.DateTimeEx to)
        {
            // The selection is captured before Clear so it can be looked up again in the rebuilt
            // list; Contains uses TimeFrame's equality.
            var selected = LocalizeItem(SelectedItem);
            m_items.Clear();

            var modelRange = this.GetRangeFromModel(m_parentVm);

            // The first item is always the frame built from the parent's own range begin and end,
            // ahead of the possible frames for the from..to span.
            var tf = TimeFrame.From(modelRange.Begin, modelRange.End);
            m_items.Add(LocalizeItem(tf));

            foreach (var item in TimeFrame.GetPossibleTimeframesForRange(from, to))
            {
                m_items.Add(LocalizeItem(item));
            }

            // Example: if an hour frame was selected and is still among the rebuilt items, it
            // stays selected; otherwise the first item, the frame of the parent's whole range, is
            // selected.
            if (m_items.Contains(selected))
            {
                SelectedItem = selected;
            }
            else
            {
                SelectedItem = m_items.FirstOrDefault();
            }
        }

        private TimeFrame LocalizeItem(TimeFrame item)
        {
            // Description is set from the Localize extension below, and the item is returned for
            // inline use.
            item.Description = item.Localize();
            return item;
        }
        #endregion

        #region public properties
        public TimeFrame SelectedItem
        {
            get { return m_editValue; }
            set
            {
                // There is no equality guard, so assigning the same value still raises
                // PropertyChanged for SelectedItem.
                m_editValue = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        public ObservableCollection<TimeFrame> Items
        {
            get { return m_items; }
        }
        #endregion

        #region IEditable
        public void BeginEdit()
        {
            // Order matters: the handler is attached, the list is built from the parent's current
            // range, and only then is the model's stored time frame selected, replacing whatever
            // InvalidateItems picked.
            Bind(m_parentVm);

            ProcessChanges(GetRangeFromModel(m_parentVm));

            SelectedItem = GetModelTimeframe(m_parentVm);
        }

        public void EndEdit()
        {
            Unbind(m_parentVm);

            // With validation errors nothing is written to the parent; the CancelEdit call removes
            // the handler again, which has no further effect once it is detached.
            if (HasErrors)
            {
                CancelEdit();
                return;
            }

            SetModelTimeframe(m_parentVm, m_editValue);
        }

        public void CancelEdit()
        {
            Unbind(m_parentVm);
        }

        public void RollBackEdit()
        {
            // Does the same as CancelEdit: it only detaches the handler and leaves the selection
            // as it is.
            Unbind(m_parentVm);
        }
        #endregion
    }

    public static class TimeFrameLocalizator
    {
        /// <summary>
        /// Each DatePart listed in the switch maps to a resource string and any other value throws
        /// InvalidOperationException; an auto frame is formatted as the Auto text followed by the
        /// part text in parentheses, so an auto Hour frame reads Enum_TimeFrame_Auto + " (" +
        /// Enum_TimeFrame_Hour + ")".
        /// </summary>
        public static string Localize(this TimeFrame frame)
        {
            string result;

            switch (frame.Value)
            {
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Week:
                    result = Resources.Instance.Enum_TimeFrame_Week;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Day:
                    result = Resources.Instance.Enum_TimeFrame_Day;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Hours4:
                    result = Resources.Instance.Enum_TimeFrame_Hours4;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Hours2:
                    result = Resources.Instance.Enum_TimeFrame_Hours2;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Hour:
                    result = Resources.Instance.Enum_TimeFrame_Hour;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Minutes45:
                    result = Resources.Instance.Enum_TimeFrame_Minutes45;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Minutes30:
                    result = Resources.Instance.Enum_TimeFrame_Minutes30;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Minutes15:
                    result = Resources.Instance.Enum_TimeFrame_Minutes15;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Minutes5:
                    result = Resources.Instance.Enum_TimeFrame_Minutes5;
                    break;
                case GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.DatePart.Minute:
                    result = Resources.Instance.Enum_TimeFrame_Minute;
                    break;
                default:
                    throw new InvalidOperationException("frame");
            }

            if (frame.IsAuto)
            {
                return string.Format("{0} ({1})", Resources.Instance.Enum_TimeFrame_Auto, result);
            }

            return result;
        }
    }
}
