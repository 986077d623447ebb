/*
 * Combines a duration threshold and a quantity threshold under one expandable item, with two flags
 * recording which of them is selected; the constructor selects the duration one. UpdateInfo
 * decides whether the item counts as set, meaning a duration other than 5 seconds or a quantity
 * that is not automatic or not 2, and then sets IsAllSelected, a fixed "*" in Info, and a Name
 * that matches the selected threshold.
 */
using System;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Quantity;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.TimeSpan
{
    public class ThresholdVm:ExpandableItemVm
    {
        public ThresholdVm(TimeSpanParamsVm tsVm, QuantityParamsVm qVm)
            : base(() => Resources.Instance.txtLevel, null)
        {
            TimeSpanParamsVm = tsVm;
            QuantityParamsVm = qVm;

            // Setting one flag does not clear the other, so the constructor sets both explicitly.
            IsSelectedTimeSpanParamsVm = true;
            IsSelectedQuantityParamsVm = false;
            
            UpdateInfo();
        }

        public TimeSpanParamsVm TimeSpanParamsVm { get; }

        public QuantityParamsVm QuantityParamsVm { get; }

        #region properties
        private bool m_isSelectedTimeSpanParamsVm;
        public bool IsSelectedTimeSpanParamsVm
        {
            get { return m_isSelectedTimeSpanParamsVm; }
            set
            {
                if (value == m_isSelectedTimeSpanParamsVm) return;
                m_isSelectedTimeSpanParamsVm = value;
                // The flag setters do not call UpdateInfo, so Name and IsAllSelected change only
                // on the next UpdateInfo or RollBackEdit.
                OnPropertyChanged("IsSelectedTimeSpanParamsVm");
            }
        }

        private bool m_isSelectedQuantityParamsVm;
        public bool IsSelectedQuantityParamsVm
        {
            get { return m_isSelectedQuantityParamsVm; }
            set
            {
                if (value == m_isSelectedQuantityParamsVm) return;
                m_isSelectedQuantityParamsVm = value;
                OnPropertyChanged("IsSelectedQuantityParamsVm");
            }
        }

        #endregion

        public override void RollBackEdit()
        {
            UpdateInfo();
        }

        public override bool HasChanged()
        {
            // Unlike UpdateInfo, this dereferences both sub-editors without null checks, so both
            // must be set.
            return TimeSpanParamsVm.HasChanged() || QuantityParamsVm.HasChanged();
        }

        public override void UpdateInfo()
        {
            // && binds tighter than ||, so this reads as (duration selected, non-null and not 5)
            // or (quantity selected, non-null and either not auto or ValueInt not 2); for example,
            // duration selected with TimeSpan 10 gives true, so IsAllSelected becomes false.
            var isSelected = IsSelectedTimeSpanParamsVm && TimeSpanParamsVm != null && TimeSpanParamsVm.TimeSpan != 5m ||
                             IsSelectedQuantityParamsVm && QuantityParamsVm != null &&
                             (!QuantityParamsVm.IsAuto || QuantityParamsVm.ValueInt != 2);

            IsAllSelected = !isSelected;
            Info = "*";
            Name = (IsSelectedTimeSpanParamsVm
                ? Resources.ThresholdVm_duration
                : Resources.ThresholdVm_level);
        }

        public override bool Equals(object o)
        {
            var model = o as ThresholdVm;

            if (model == null)
            {
                return (false);
            }

            // Equality delegates to the two sub-editors; the selection flags are ignored.
            return this.TimeSpanParamsVm.Equals(model.TimeSpanParamsVm)
                    && this.QuantityParamsVm.Equals(model.QuantityParamsVm);
        }
    }
}
