/*
 * Edits one whole-number value of a QuantityModel. FromModelToUi copies the model's Value into
 * ValueInt through Convert.ToInt32, and FromUiToModel writes ValueInt back; each runs its base
 * step first.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.DesiredFrames {
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity;
    using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;

    using System;

    public class DesiredFramesParamsVm : ModelItemVm<QuantityModel> {
        private int m_value;

        public DesiredFramesParamsVm(QuantityModel model) : base(model, () => Properties.Resources.DesiredFramesParams) {
        }

        protected override void FromModelToUi(QuantityModel source) {
            base.FromModelToUi(source);
            ValueInt = Convert.ToInt32(source.Value);
        }

        protected override void FromUiToModel(QuantityModel target) {
            base.FromUiToModel(target);
            target.Value = ValueInt;
        }

        public override bool HasChanged() {
            // Reports a change when the model differs from m_default, which the base class holds;
            // ValueInt itself is not compared.
            return Model.Equals(m_default) == false;
        }

        public int ValueInt {
            get => m_value;
            set {
                if (m_value != value) {
                    m_value = value;
                    // Raises PropertyChanged only on a real change, so assigning the same number
                    // again notifies nothing.
                    OnPropertyChanged("ValueInt");
                }
            }
        }
    }
}
