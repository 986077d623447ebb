/*
 * Edits the relative time preset of a TimeParams parent through a working value. BeginEdit builds
 * a new TimePresetsParams from the parent's Preset, the item-click command and the RelativePreset
 * setter change only that working value, and EndEdit assigns it to the parent's Preset unless
 * validation errors are present. A TimeFrameVm created with this instance as its parent reads the
 * working value's range and time frame, and it is begun, ended and cancelled together with this
 * item. Description shows the localized name of the chosen preset.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time
{
    public class PresetsVm : ExpandableItemVm, IWeakEventListener
    {
        #region private fields

        /// <summary>
        /// Parent time parameters; its Preset is replaced by the working value only when EndEdit
        /// finds no validation errors.
        /// </summary>
        private readonly TimeParams m_model;
        /// <summary>
        /// Working value between BeginEdit and EndEdit or CancelEdit; it is null before the first
        /// BeginEdit and after CancelEdit, and RelativePreset dereferences it, so reading
        /// RelativePreset needs an edit in progress.
        /// </summary>
        private TimePresetsParams m_editValue;

        private readonly ICommand m_itemClickCommand;

        private readonly TimeFrameVm m_timeframeVm;

        #endregion

        #region public constructor

        public PresetsVm(TimeParams parent)
            : base(() => Resources.Instance.Filteting_Presets, parent)
        {
            // A null parent is rejected here, so m_model is never null afterwards.
            if (parent == null)
            {
                throw new InvalidOperationException("parent");
            }

            m_model = parent;

            m_itemClickCommand = CommandHelper.Instance.NewCmd(OnItemClickCommand, CanItemClickCommand);

            // Passing this lets TimeFrameVm read Value.Range and Value.Timeframe through its
            // PresetsVm branch.
            m_timeframeVm = new TimeFrameVm(this);
        }

        private bool CanItemClickCommand(object arg)
        {
            return true;
        }

        private void OnItemClickCommand(object obj)
        {
            // Command parameters that are not a RelativeTimePreset are ignored.
            if (obj is RelativeTimePreset preset)
            {
                RelativePreset = preset;
            }
        }

        #endregion

        #region public properties

        public TimePresetsParams Value => m_editValue;

        public RelativeTimePreset RelativePreset
        {
            get => (Value.RelativePreset);
            set
            {
                // Setting the same preset again raises no notification.
                if (value != Value.RelativePreset)
                {
                    Value.RelativePreset = value;
                    OnPropertyChanged("RelativePreset");
                }
            }
        }

        public ICommand ItemClickCommand => m_itemClickCommand;

        public TimeFrameVm TimeframeVm => m_timeframeVm;

        #endregion

        #region public methods

        public void Init()
        {
            // Needs an edit in progress, because Load reads the working value.
            Load();
        }

        #endregion

        #region private methods

        protected void Load()
        {
            RelativePreset = Value.RelativePreset;

            Description = GetName(Value.RelativePreset);
        }

        #endregion

        #region ModelItemVM

        public override void BeginEdit()
        {
            // A repeated BeginEdit is ignored so that an edit already in progress keeps its
            // working value.
            if (IsInEdit)
            {
                return;
            }

            base.BeginEdit();
            // Each edit start builds a new working value from the parent's current Preset.
            m_editValue = new TimePresetsParams(m_model.Preset);

            // The time-frame editor begins only after the working value exists, because its
            // BeginEdit reads the range and time frame from Value.
            TimeframeVm.BeginEdit();

            Load();
        }

        public override void EndEdit()
        {
            if (!IsInEdit)
            {
                return;
            }

            base.EndEdit();

            // The time-frame editor ends first so its selected time frame is written into the
            // working value's Timeframe before that value is assigned to the parent.
            TimeframeVm.EndEdit();

            // With validation errors the method returns before the assignment, so the parent keeps
            // its previous Preset.
            if (HasErrors)
            {
                CancelEdit();
                return;
            }
            m_model.Preset = m_editValue;

            // Description follows the preset that was just committed.
            Description = GetName(Value.RelativePreset);
        }

        public override void CancelEdit()
        {
            if (!IsInEdit)
            {
                return;
            }

            base.CancelEdit();

            TimeframeVm.CancelEdit();

            // Value is null from here until the next BeginEdit.
            m_editValue = null;
        }

        public override bool HasChanged()
        {
            // Returns false whatever was edited.
            return false;
        }

        public override void UpdateInfo()
        {
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Re-reads the localized name whenever the weak event fires; returning true tells the
            // weak event manager the event was handled.
            Name = Resources.Instance.Filteting_Presets;

            return (true);
        }

        #endregion

        #region Private Utility Functions

        private static string GetName(RelativeTimePreset value)
        {
            // Each listed preset maps to its own localized resource string; any value not listed
            // falls back to the enum member's name through ToString.
            switch (value)
            {
                case RelativeTimePreset.BusinessWeekToDate:
                    return (Resources.Instance.Enum_RelativeTimePreset_BusinessWeekToDate);
                case RelativeTimePreset.Last15Minutes:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last15Minutes);
                case RelativeTimePreset.Last24Hours:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last24Hours);
                case RelativeTimePreset.Last30Days:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last30Days);
                case RelativeTimePreset.Last4Hours:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last4Hours);
                case RelativeTimePreset.Last60Minutes:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last60Minutes);
                case RelativeTimePreset.Last7Days:
                    return (Resources.Instance.Enum_RelativeTimePreset_Last7Days);
                case RelativeTimePreset.MonthToDate:
                    return (Resources.Instance.Enum_RelativeTimePreset_MonthToDate);
                case RelativeTimePreset.PreviousBusinessWeek:
                    return (Resources.Instance.Enum_RelativeTimePreset_PreviousBusinessWeek);
                case RelativeTimePreset.PreviousMonth:
                    return (Resources.Instance.Enum_RelativeTimePreset_PreviousMonth);
                case RelativeTimePreset.PreviousWeek:
                    return (Resources.Instance.Enum_RelativeTimePreset_PreviousWeek);
                case RelativeTimePreset.PreviousYear:
                    return (Resources.Instance.Enum_RelativeTimePreset_PreviousYear);
                case RelativeTimePreset.Today:
                    return (Resources.Instance.Enum_RelativeTimePreset_Today);
                case RelativeTimePreset.WeekToDate:
                    return (Resources.Instance.Enum_RelativeTimePreset_WeekToDate);
                case RelativeTimePreset.YearToDate:
                    return (Resources.Instance.Enum_RelativeTimePreset_YearToDate);
                case RelativeTimePreset.Yesterday:
                    return (Resources.Instance.Enum_RelativeTimePreset_Yesterday);
            }

            return (value.ToString());
        }
        #endregion
    }
}
