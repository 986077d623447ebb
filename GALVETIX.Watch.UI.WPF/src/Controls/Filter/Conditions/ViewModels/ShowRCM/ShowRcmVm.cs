/*
 * Edit-side view model for ShowRcmParams that exposes the model's Show flag inverted, as Hide, so
 * the option is active when RCM messages are hidden. IsEnabled returns Hide, and
 * MiscOptionsGroupVm counts this editor only while Hide is true.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.ShowRCM;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.ShowRCM
{
    public class ShowRcmVm : ModelItemVm<ShowRcmParams>
    {

        private bool m_hide;

        public ShowRcmVm(ShowRcmParams model)
            : base(model, () => Resources.Instance.txt_showRCM)
        {
        }


        protected override void FromModelToUi(ShowRcmParams source)
        {
            base.FromModelToUi(source);

            // Inverted on load: a model with Show true loads as Hide false, and FromUiToModel
            // writes back Show = !Hide, so a load followed by a save keeps the model value.
            this.Hide = !source.Show;
        }

        protected override void FromUiToModel(ShowRcmParams target)
        {
            base.FromUiToModel(target);

            target.Show = !this.Hide;
        }

        protected override bool IsEnabled()
        {
            return this.Hide;
        }

        public bool Hide
        {
            get { return this.m_hide; }
            set
            {
                if (value != this.m_hide)
                {
                    this.m_hide = value;
                    OnPropertyChanged("Hide");
                    OnValueChanged("Hide");
                }
            }
        }

        public override bool Equals(object o)
        {
            var model = o as ShowRcmVm;

            if (model == null)
            {
                return false;
            }

            // Only Hide takes part in equality; the wrapped model is not compared.
            return this.Hide == model.Hide;
        }
    }
}
