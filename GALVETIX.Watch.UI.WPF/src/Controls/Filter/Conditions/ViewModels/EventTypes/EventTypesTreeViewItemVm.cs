/*
 * A tree item view model for the event-type filter. A node stands either for an incident category
 * or for one event type within it, and its display Name is set by localizing once, in the
 * constructor.
 */
using System;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.EventTypes
{
    public class EventTypesTreeViewItemVm : NamedTreeViewItemViewModel, ISupportLocalize
    {
        public StatusEventTypesEnum EventType { get; private set; }

        public IncidentCategory IncidentCategory { get; private set; }

        /// <summary>
        /// A leaf node that holds both its category and its event type, so Localize can try the
        /// event-type resource first.
        /// </summary>
        public EventTypesTreeViewItemVm(IncidentCategory incidentCategory, StatusEventTypesEnum eventType) : base(string.Empty) 
        {
            IncidentCategory = incidentCategory;
            EventType = eventType;
            Localize();
        }

        /// <summary>
        /// A category node; EventType is not assigned here, so Localize names it from the category
        /// description.
        /// </summary>
        public EventTypesTreeViewItemVm(IncidentCategory incidentCategory) : base(string.Empty)
        {
            IncidentCategory = incidentCategory;
            Localize();
        }


        #region Implementation of ISupportLocalize

        /// <summary>
        /// Looks up the event-type name under a lower-case key
        /// "enum_statuseventtypesenum_&lt;type&gt;"; when EventType is Unknown (the default) or no entry exists, the
        /// category's localized description is used.
        /// </summary>
        public string Localize()
        {
            if (EventType != StatusEventTypesEnum.Unknown)
            {
                object result;
                if (LanguageResourceLoader.Instance.TryGetValue($"Enum_StatusEventTypesEnum_{EventType.ToString()}".ToLower(), out result))
                {
                    // The resource lookup yields an object, and its ToString becomes the displayed
                    // Name.
                    Name = result.ToString();
                    return Name;
                }
            }

            // Also reached when the lookup misses, so an event type without a resource entry shows
            // its category's name.
            Name = LocalizableDescriptionHelper.GetValue(IncidentCategory);
            return Name;
        }
        #endregion
    }
}
