/*
 * Binds a QuantityModel to an auto switch and a whole-number value, with an empty display name.
 * FromModelToUi fills IsAuto, its inverse IsNotAuto and ValueInt from the model, and FromUiToModel
 * writes ValueInt and IsAuto back. Equality and change detection differ: Equals compares the UI
 * values, while HasChanged compares the model with m_default.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Quantity {
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity;
    using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;

    using System;

    public class QuantityParamsVm : ModelItemVm<QuantityModel> {
        private bool m_isAuto;
        private bool m_isNotAuto;
        private int m_value;

        public QuantityParamsVm(QuantityModel model) : base(model, () => "") {
        }

        protected override void FromModelToUi(QuantityModel source) {
            base.FromModelToUi(source);
            IsAuto = source.IsAuto;
            // IsNotAuto is set to the inverse only here; its setter does not touch IsAuto, and
            // FromUiToModel reads IsAuto alone.
            IsNotAuto = source.IsAuto == false;
            ValueInt = Convert.ToInt32(source.Value);
        }

        protected override void FromUiToModel(QuantityModel target) {
            base.FromUiToModel(target);
            target.Value = ValueInt;
            target.IsAuto = IsAuto;
        }

        public bool IsAuto {
            get => m_isAuto;
            set {
                if (m_isAuto != value) {
                    m_isAuto = value;
                    OnPropertyChanged(nameof(IsAuto));
                }
            }
        }

        public bool IsNotAuto {
            get => m_isNotAuto;
            set {
                if (m_isNotAuto != value) {
                    m_isNotAuto = value;
                    OnPropertyChanged(nameof(IsNotAuto));
                }
            }
        }

        public int ValueInt {
            get => m_value;
            set {
                if (m_value != value) {
                    m_value = value;
                    OnPropertyChanged("ValueInt");
                    // Unlike the two flags, a number change also raises OnValueChanged in the base
                    // class.
                    OnValueChanged("ValueInt");                    
                }
            }
        }

        /// <summary>
        /// Two instances are equal when IsAuto and ValueInt match; IsNotAuto and the models are not
        /// compared.
        /// </summary>
        public override bool Equals(object o) {
            var other = o as QuantityParamsVm;
            if (other == null) return false;

            return this.IsAuto == other.IsAuto &&
                   this.ValueInt == other.ValueInt;
        }

        public override bool HasChanged() {
            return Model.Equals(m_default) == false;
        }
    }
}
