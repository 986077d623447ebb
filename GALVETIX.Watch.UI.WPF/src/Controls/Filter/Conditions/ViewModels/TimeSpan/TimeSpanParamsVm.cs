/*
 * Edits a TimeSpanParams threshold as a decimal number of seconds, converting from the model's
 * TimeSpan on load and back to a TimeSpan on save. The setter raises only PropertyChanged, with no
 * value-changed notification. Equality compares the seconds alone.
 */
using System;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.TimeSpan;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.TimeSpan
{
    public class TimeSpanParamsVm : ModelItemVm<TimeSpanParams>
    {
        private decimal m_timeSpanTotalSeconds;

        public TimeSpanParamsVm(TimeSpanParams model)
            : base(model, () => Resources.Instance.Filtering_TimeSpan)
        {
            // Starts at 5 seconds until FromModelToUi loads the model value; ThresholdVm's
            // UpdateInfo compares against this same 5.
            TimeSpan = Convert.ToDecimal(5);
        }

        protected override void FromModelToUi(TimeSpanParams source)
        {
            base.FromModelToUi(source);
            // Example: a model TimeSpan of 1 minute 30 seconds loads as 90.
            TimeSpan = Convert.ToDecimal(source.TimeSpan.TotalSeconds);
        }

        protected override void FromUiToModel(TimeSpanParams target)
        {
            base.FromUiToModel(target);
            // Converted through double because TimeSpan.FromSeconds takes a double.
            target.TimeSpan = System.TimeSpan.FromSeconds(Convert.ToDouble(TimeSpan));
        }

        public decimal TimeSpan
        {
            get { return m_timeSpanTotalSeconds; }
            set
            {
                if (value != m_timeSpanTotalSeconds)
                {
                    m_timeSpanTotalSeconds = value;
                    OnPropertyChanged("TimeSpan");
                }
            }
        }

        public override bool Equals(object o)
        {
            var model = o as TimeSpanParamsVm;

            if (model == null)
            {
                return (false);
            }

            // Only the seconds value is compared; the wrapped models are not.
            return this.TimeSpan == model.TimeSpan;
        }
    }
}
