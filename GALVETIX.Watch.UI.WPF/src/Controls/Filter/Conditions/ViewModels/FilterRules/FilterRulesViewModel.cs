/*
 * Exposes a filter-rules model's two flags, for allowing set and for showing notifications, as
 * bindable properties. FromModelToUi copies the model's flags into the properties. FromUiToModel
 * writes them back to a target model. Each call also runs the base copy.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules
{
    public class FilterRulesViewModel : ModelItemVm<Objects.Filter.Conditions.Models.FilterRules.FilterRules> 
    {
        private bool m_isSetAllowed;
        private bool m_isShowNotification;

        public FilterRulesViewModel(Func<string> nameFactory, Objects.Filter.Conditions.Models.FilterRules.FilterRules model)
            : base(model, nameFactory)
        {
        }

        /// <summary>
        /// The base runs first, then the flags are loaded. Setting them through the properties
        /// raises change notifications where values differ.
        /// </summary>
        protected override void FromModelToUi(Objects.Filter.Conditions.Models.FilterRules.FilterRules model)
        {
            base.FromModelToUi(model);
            IsSetAllowed = model.IsSetAllowed;
            IsShowNotification = model.IsShowNotification;
        }

        /// <summary>
        /// Only the two flags are written here; the base handles anything else it maps.
        /// </summary>
        protected override void FromUiToModel(Objects.Filter.Conditions.Models.FilterRules.FilterRules target)
        {
            base.FromUiToModel(target);
            target.IsSetAllowed = IsSetAllowed;
            target.IsShowNotification = IsShowNotification;
        }

        public bool IsSetAllowed
        {
            get => m_isSetAllowed;
            set
            {
                // Assigning an unchanged value returns early, so no change notification is raised.
                if (value == m_isSetAllowed) return;
                m_isSetAllowed = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowNotification
        {
            get => m_isShowNotification;
            set
            {
                // As with IsSetAllowed, an unchanged value raises no notification.
                if (value == m_isShowNotification) return;
                m_isShowNotification = value;
                OnPropertyChanged();
            }
        }
    }
}
