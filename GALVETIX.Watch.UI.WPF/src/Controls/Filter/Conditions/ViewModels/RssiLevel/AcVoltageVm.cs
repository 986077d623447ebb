/*
 * Holds the editable state of an AC voltage level filter for a WPF view: five mode flags, a bad
 * threshold, a good threshold and a min/max range. FromModelToUi copies a RssiLevelModel into
 * these properties and fills any threshold the stored mode does not use with a default.
 * FromUiToModel writes the properties back, choosing one scale from the flags. UpdateInfo builds a
 * short summary and raises a value-changed notice only when the selection key changes. IsRssi is
 * set from outside and is read by both FromModelToUi and CheckValue, so it must hold its final
 * value before the model is loaded.
 */
using System;
using System.Globalization;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.RssiCoverage;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.RssiLevel
{
    public class AcVoltageVm : ModelItemVm<RssiLevelModel>
    {
        /// <summary>
        /// Bounds used by CheckValue, which applies them only when IsRssi is true. Because they are
        /// public static fields, changing them affects every instance.
        /// </summary>
        public static int MinimumAcVoltage = 0;
        public static int MaximumAcVoltage = 500;
        #region Fields

        /// <summary>
        /// Key of the last selection seen by UpdateInfo. It starts null, so the first UpdateInfo
        /// call always raises the change notice.
        /// </summary>
        string m_selectedValues;

        private bool m_isRssi;
        private bool m_all;
        private bool m_isOnlyBad;
        private bool m_isRange;
        private bool m_isOnlyGood;
        private bool m_isBadAndGood;
        private double m_value;
        private double m_valueGood;
        private double m_valueMin;
        private double m_valueMax;

        #endregion

        /// <summary>
        /// The caption is passed as a factory that reads the localized AC voltage text from
        /// resources.
        /// </summary>
        public AcVoltageVm(RssiLevelModel model) : base(model, () => Properties.Resources.Instance.txtACVoltage)
        {
        }

        protected override void FromModelToUi(RssiLevelModel source)
        {
            base.FromModelToUi(source);

            // Each flag is set by comparing it with Scale, so at most one ends true. For a Scale
            // outside these five, all stay false, and FromUiToModel later maps that to Range.
            this.All = source.Scale == FilterLevelScale.All;
            this.IsOnlyBad = source.Scale == FilterLevelScale.OnlyBad;
            this.IsRange = source.Scale == FilterLevelScale.Range;
            this.IsOnlyGood = source.Scale == FilterLevelScale.OnlyGood;
            this.IsBadAndGood = source.Scale == FilterLevelScale.BadAndGood;

            // The model keeps one Value, and it feeds Value only for OnlyBad. Otherwise Value gets
            // a default. With IsRssi, that is the Poor entry from
            // RssiThresholdManager.GetInstance() converted to double, or -110 if no such entry
            // exists. Without IsRssi, it is 200.
            if (source.Scale == FilterLevelScale.OnlyBad)
                Value = CheckValue(source.Value);
            else
                Value = this.IsRssi ?
                    Convert.ToDouble(RssiThresholdManager.GetInstance().RssiThresholds.FirstOrDefault(el => el.Value == RssiThresholdEnum.Poor)?.DecimalValue ?? -110) :
                    200;

            // The good threshold follows the same rule: the stored Value is used only for
            // OnlyGood. Otherwise it is the Good threshold entry (or -90) with IsRssi, or 230
            // without it, so Value and ValueGood never both come from the model.
            if (source.Scale == FilterLevelScale.OnlyGood)
                ValueGood = CheckValue(source.Value);
            else
                ValueGood = this.IsRssi ?
                    Convert.ToDouble(RssiThresholdManager.GetInstance().RssiThresholds.FirstOrDefault(el => el.Value == RssiThresholdEnum.Good)?.DecimalValue ?? -90) :
                    230;

            // Range bounds are loaded for every scale and pass through CheckValue, so fractional
            // bounds are rounded; for example, 12.7 becomes 13.
            ValueMax = CheckValue(source.ValueMax);
            ValueMin = CheckValue(source.ValueMin);
        }

        protected override void FromUiToModel(RssiLevelModel target)
        {
            base.FromUiToModel(target);

            // The flags are tested in a fixed priority: All, OnlyBad, OnlyGood, BadAndGood.
            // IsRange is never read, so when all flags are false, or only IsRange is true, the
            // scale is Range. If several flags are true, the first in this order wins.
            target.Scale = this.All ? FilterLevelScale.All :
                this.IsOnlyBad ? FilterLevelScale.OnlyBad :
                this.IsOnlyGood ? FilterLevelScale.OnlyGood :
                this.IsBadAndGood ? FilterLevelScale.BadAndGood :
                FilterLevelScale.Range;

            // target.Value is overwritten only for OnlyBad or OnlyGood; for other scales it keeps
            // whatever the model already held.
            if (target.Scale == FilterLevelScale.OnlyBad)
                target.Value = Value;

            if (target.Scale == FilterLevelScale.OnlyGood)
                target.Value = ValueGood;

            // The range is written for every scale, not only Range, so the model keeps the last
            // bounds even after switching mode.
            target.ValueMax = ValueMax;
            target.ValueMin = ValueMin;

        }


        #region Свойства

        /// <summary>
        /// Признак того, что конфигурация - RSSI
        /// </summary>
        public bool IsRssi
        {
            get => m_isRssi;
            set
            {
                if (m_isRssi != value)
                {
                    m_isRssi = value;
                    OnPropertyChanged(nameof(IsRssi));
                }
            }
        }

        /// <summary>
        /// Признак, что выбраны все точки
        /// </summary>
        public bool All
        {
            get => m_all;
            set
            {
                if (m_all != value)
                {
                    m_all = value;
                    OnPropertyChanged(nameof(All));
                }
            }
        }

        /// <summary>
        /// Признак, что отмечена радиокнопка: Только плохие
        /// </summary>
        public bool IsOnlyBad
        {
            get => m_isOnlyBad;
            set
            {
                if (m_isOnlyBad != value)
                {
                    m_isOnlyBad = value;
                    OnPropertyChanged(nameof(IsOnlyBad));
                }
            }
        }

        /// <summary>
        /// Признак, что отмечена радиокнопка: Поиск в диапазоне
        /// </summary>
        public bool IsRange
        {
            get => m_isRange;
            set
            {
                if (m_isRange != value)
                {
                    m_isRange = value;
                    OnPropertyChanged(nameof(IsRange));
                }
            }
        }

        /// <summary>
        /// Признак, что отмечена радиокнопка: Только хорошие
        /// </summary>
        public bool IsOnlyGood
        {
            get => m_isOnlyGood;
            set
            {
                if (m_isOnlyGood != value)
                {
                    m_isOnlyGood = value;
                    OnPropertyChanged(nameof(IsOnlyGood));
                }
            }
        }

        /// <summary>
        /// Плохие и хорошие вместе
        /// </summary>
        public bool IsBadAndGood
        {
            get => m_isBadAndGood;
            set
            {
                if (m_isBadAndGood != value)
                {
                    m_isBadAndGood = value;
                    OnPropertyChanged(nameof(IsBadAndGood));
                }
            }
        }


        /// <summary>
        /// Значение фильтра - плохое
        /// </summary>
        public double Value
        {
            get => m_value;
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// Значение фильтра - хорошее
        /// </summary>
        public double ValueGood
        {
            get => m_valueGood;
            set
            {
                if (m_valueGood != value)
                {
                    m_valueGood = value;
                    OnPropertyChanged(nameof(ValueGood));
                }
            }
        }

        /// <summary>
        /// Значение фильтра - минимум
        /// </summary>
        public double ValueMin
        {
            get => m_valueMin;
            set
            {
                if (m_valueMin != value)
                {
                    m_valueMin = value;
                    OnPropertyChanged(nameof(ValueMin));
                }
            }
        }

        /// <summary>
        /// Значение фильтра - максимум
        /// </summary>
        public double ValueMax
        {
            get => m_valueMax;
            set
            {
                if (m_valueMax != value)
                {
                    m_valueMax = value;
                    OnPropertyChanged(nameof(ValueMax));
                }
            }
        }
        #endregion

        /// <summary>
        /// With All on both sides the other parameters are ignored and the objects count as
        /// equal.
        /// </summary>
        public override bool Equals(object o)
        {
            // Null or any other type, RssiLevelParamsVm included, compares unequal.
            if (!(o is AcVoltageVm other))
                return false;

            //если отмечены все выбираем все - остальные параметры не важны
            if (this.All && this.All == other.All)
                return true;

            //если диапазон или значения отличаются
            if (this.IsRange || this.ValueMin != other.ValueMin || this.Value != other.ValueMax)
                return !this.IsOnlyBad && this.Value == other.Value;

            return true;
        }

        #region Методы
        /// <summary>
        /// пересчитываем значения в параметрах
        /// </summary>
        public override void UpdateInfo()
        {
            // Info shows "*" for Range, BadAndGood, OnlyBad and OnlyGood. Only when none of those
            // four is set does it show the bad threshold; for example, 200 gives "200".
            Info = this.IsRange || this.IsBadAndGood || this.IsOnlyBad || this.IsOnlyGood ? "*" : this.Value.ToString(CultureInfo.InvariantCulture);

            IsAllSelected = All;

            // The change key joins min and max with a separator, so for example 10 and 200 gives
            // "10-200"; the key ignores the mode apart from All and Range.
            var selected = this.All ? "all" : this.IsRange
                ? this.ValueMin.ToString(CultureInfo.InvariantCulture) + "-" + ValueMax.ToString(CultureInfo.InvariantCulture)
                : this.Value.ToString(CultureInfo.InvariantCulture);
            // The key is stored after the comparison, so the next call compares against this
            // call's key.
            if (m_selectedValues != selected)
                OnValueChanged(nameof(Info));

            m_selectedValues = selected;
        }

        /// <summary>
        /// Rounds to the nearest int with Convert.ToInt32, which sends a .5 to the even neighbour:
        /// 230.5 gives 230 and 231.5 gives 232. It throws OverflowException for NaN or values
        /// outside the int range.
        /// </summary>
        int CheckValue(double value)
        {
            var temp = Convert.ToInt32(value);
            // Without IsRssi, the rounded value is returned unclamped. With IsRssi, it is held
            // within MinimumAcVoltage and MaximumAcVoltage, so 620 becomes 500 and -5 becomes 0.
            if (!this.IsRssi)
                return temp;

            if (temp < MinimumAcVoltage)
                return MinimumAcVoltage;
            else if (temp > MaximumAcVoltage)
                return MaximumAcVoltage;

            return temp;
        }
        #endregion
    }
}
