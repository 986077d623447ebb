/*
 * Holds the editable state of an RSSI level filter for a WPF view: five mode flags, bad and good
 * thresholds, and a min/max range, mapped to and from a RssiLevelModel. FromModelToUi fills the
 * properties, using the stored Value only for the mode that needs it and defaults elsewhere.
 * FromUiToModel rebuilds Scale from the flags. UpdateInfo derives a selection key that includes
 * the mode, so switching between OnlyBad and OnlyGood with the same number still raises the change
 * notice. IsRssi must be set before loading, because both the defaults and the clamping depend on
 * it.
 */
using System;
using System.Globalization;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.RssiCoverage;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.RssiLevel
{
    public class RssiLevelParamsVm : ModelItemVm<RssiLevelModel>
    {
        /// <summary>
        /// Clamp range that CheckValue applies when IsRssi is true: -200 to 0. These are public
        /// static fields, so a change affects every instance.
        /// </summary>
        public static int MaximumRSSI = 0;
        public static int MinimumRSSI = -200;
        public static int MinimumAcVoltage = 0;
        public static int MaximumAcVoltage = 500;
        #region Fields

        /// <summary>
        /// Last key built by UpdateInfo. It is null at start, so the first call always raises the
        /// notice.
        /// </summary>
        string m_selectedValuesStr;

        private bool m_isRssi;
        private bool m_isAll;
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
        /// The caption factory reads the localized RSSI level text from resources.
        /// </summary>
        public RssiLevelParamsVm(RssiLevelModel model) : base(model, () => Properties.Resources.Instance.txtLevelRssi)
        {
        }

        protected override void FromModelToUi(RssiLevelModel source)
        {
            base.FromModelToUi(source);

            // One comparison per flag keeps at most one of them true, and an unknown Scale leaves
            // all five false.
            this.IsAll = source.Scale == FilterLevelScale.All;
            this.IsOnlyBad = source.Scale == FilterLevelScale.OnlyBad;
            this.IsRange = source.Scale == FilterLevelScale.Range;
            this.IsOnlyGood = source.Scale == FilterLevelScale.OnlyGood;
            this.IsBadAndGood = source.Scale == FilterLevelScale.BadAndGood;

            //при задании фильтра "только плохие" присланное значение преобразовываем
            //с учетом минимума/максимума
            if (source.Scale == FilterLevelScale.OnlyBad)
                Value = CheckValue(source.Value);
            else //присылаются только при фильтрах "Только плохие" и "Только хорошие"
                Value = this.IsRssi ?
                    Convert.ToDouble(RssiThresholdManager.GetInstance().RssiThresholds.FirstOrDefault(el => el.Value == RssiThresholdEnum.Poor)?.DecimalValue ?? -110) :
                    200;


            // When the scale is not OnlyGood, the good threshold defaults to the RSSI Good entry (or
            // -90), or 220 when not RSSI.
            if (source.Scale == FilterLevelScale.OnlyGood)
                ValueGood = CheckValue(source.Value);
            else
                ValueGood = this.IsRssi ?
                   Convert.ToDouble(RssiThresholdManager.GetInstance().RssiThresholds.FirstOrDefault(el => el.Value == RssiThresholdEnum.Good)?.DecimalValue ?? -90) :
                   220;


            // Only the threshold matching the stored mode comes from the model; the other gets its
            // default. For example, with OnlyGood, a stored -85 and IsRssi, ValueGood is -85 and
            // Value is the Poor threshold or -110. Bounds load for every scale and are clamped
            // when IsRssi is set, so a stored -250 becomes -200 and 10 becomes 0.
            ValueMax = CheckValue(source.ValueMax);
            ValueMin = CheckValue(source.ValueMin);
        }

        protected override void FromUiToModel(RssiLevelModel target)
        {
            base.FromUiToModel(target);

            // Priority is All, OnlyBad, OnlyGood, BadAndGood. IsRange is not read, so with no flag
            // set, or only IsRange set, the scale becomes Range.
            target.Scale = this.IsAll ? FilterLevelScale.All :
                this.IsOnlyBad ? FilterLevelScale.OnlyBad :
                this.IsOnlyGood ? FilterLevelScale.OnlyGood :
                this.IsBadAndGood ? FilterLevelScale.BadAndGood :
                    FilterLevelScale.Range;

            // OnlyBad and OnlyGood share target.Value, so only the value matching the scale is written.
            if (target.Scale == FilterLevelScale.OnlyBad)
                target.Value = Value;

            if (target.Scale == FilterLevelScale.OnlyGood)
                target.Value = ValueGood;

            // Range bounds are written for every scale, so switching away from Range keeps the
            // last bounds in the model.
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
        public bool IsAll
        {
            get => m_isAll;
            set
            {
                if (m_isAll != value)
                {
                    m_isAll = value;
                    OnPropertyChanged(nameof(IsAll));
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
        /// Returns false for null or any other type, AcVoltageVm included.
        /// </summary>
        public override bool Equals(object o)
        {
            if (!(o is RssiLevelParamsVm other))
                return false;

            //если отмечены все выбираем все - остальные параметры не важны
            if (this.IsAll && this.IsAll == other.IsAll)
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
            // Info is "*" for any of the four specific modes, and the plain Value text only when
            // none of them is set.
            Info = this.IsRange || this.IsBadAndGood || this.IsOnlyBad || this.IsOnlyGood ? "*" : this.Value.ToString(CultureInfo.InvariantCulture);

            // IsAllSelected follows the IsAll field directly.
            IsAllSelected = m_isAll;

            // Range with min -100 and max -50 gives "Range-100-50", with no separator between the
            // numbers. OnlyGood with -90 gives "OnlyGood-90", while BadAndGood or no flag falls
            // back to the Value text. The invariant culture keeps the decimal point fixed whatever
            // the UI locale is.
            var selected = m_isAll ? "all" : this.IsRange
                ? "Range" + ValueMin.ToString(CultureInfo.InvariantCulture) + ValueMax.ToString(CultureInfo.InvariantCulture)
                : this.IsOnlyBad ? "OnlyBad" + Value.ToString(CultureInfo.InvariantCulture) 
                : this.IsOnlyGood ? "OnlyGood" + ValueGood.ToString(CultureInfo.InvariantCulture)
                : this.Value.ToString(CultureInfo.InvariantCulture);

            // The notice names Info and fires only when the key changes. The key is stored
            // afterwards for the next comparison.
            if (m_selectedValuesStr != selected)
                OnValueChanged(nameof(Info));

            m_selectedValuesStr = selected;
        }

        /// <summary>
        /// Rounds with Convert.ToInt32: midpoints go to the even integer, and NaN or out-of-range
        /// values throw OverflowException. Without IsRssi the result is returned as is; with IsRssi
        /// it is clamped to MinimumRSSI..MaximumRSSI, so -95.5 gives -96 and stays, while -230
        /// gives -200.
        /// </summary>
        int CheckValue( double value)
        {
            var temp = Convert.ToInt32(value);
            if (!this.IsRssi)
                return temp;            

            if (temp < MinimumRSSI)
                return MinimumRSSI;
            else if (temp > MaximumRSSI)
                return MaximumRSSI;

            return temp;
        }
        #endregion
    }
}
