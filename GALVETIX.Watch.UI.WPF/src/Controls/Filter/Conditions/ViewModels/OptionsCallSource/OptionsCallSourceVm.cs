/*
 * Edit-side view model for the single radio-only flag of an OptionsCallSourceParams model, copying
 * it to and from the model through the FromModelToUi and FromUiToModel overrides. The same flag is
 * the enabled state reported by IsEnabled. Its setter raises both a property-changed and a
 * value-changed notification, and MiscOptionsGroupVm reads the flag when it builds its summary.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.OptionsCallSource;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OptionsCallSource
{
    /// <summary>
    /// Отображение радиостанций по роли вызова.
    /// </summary>
    public class OptionsCallSourceVm : ModelItemVm<OptionsCallSourceParams>
    {
        private bool m_showOnlyCallsReceivedFromRadio;

        public OptionsCallSourceVm(OptionsCallSourceParams model)
            : base(model, () => Resources.Instance.txtMiscOptions)
        {
        }

        protected override void FromModelToUi(OptionsCallSourceParams source)
        {
            // The base copy runs first, then the flag is taken from the model; assigning through
            // the property raises notifications only when the value differs.
            base.FromModelToUi(source);

            this.ShowOnlyCallsReceivedFromRadio = source.ShowOnlyCallsReceivedFromRadio;
        }

        protected override void FromUiToModel(OptionsCallSourceParams target)
        {
            base.FromUiToModel(target);

            target.ShowOnlyCallsReceivedFromRadio = this.ShowOnlyCallsReceivedFromRadio;
        }

        protected override bool IsEnabled()
        {
            // The condition counts as enabled exactly when the radio-only flag is set.
            return this.ShowOnlyCallsReceivedFromRadio;
        }

        public bool ShowOnlyCallsReceivedFromRadio
        {
            get { return this.m_showOnlyCallsReceivedFromRadio; }
            set
            {
                if (value != this.m_showOnlyCallsReceivedFromRadio)
                {
                    this.m_showOnlyCallsReceivedFromRadio = value;
                    OnPropertyChanged("ShowOnlyCallsReceivedFromRadio");
                    OnValueChanged("ShowOnlyCallsReceivedFromRadio");
                }
            }
        }

        public override bool Equals(object o)
        {
            var model = o as OptionsCallSourceVm;

            if (model == null)
            {
                return false;
            }

            // Only the flag is compared, so two instances wrapping different models are equal when
            // their flags match.
            return ShowOnlyCallsReceivedFromRadio == model.ShowOnlyCallsReceivedFromRadio;
        }
    }
}
