/*
 * Tree item view model for a notification class, or a class and subclass pair, whose display name
 * is the localized description of whichever enum value applies. Each constructor starts with an
 * empty name, stores the enum values and then calls Localize. Localize sets Name and returns it.
 */
using System;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages
{
    public class NotifyTreeViewItemVm : NamedTreeViewItemViewModel, ISupportLocalize
    {
        public NotifySubClass SubType { get; private set; }

        public NotifyClass Type { get; private set; }

        /// <summary>
        /// SubType keeps its default here, so Localize falls back to the class for the name.
        /// </summary>
        public NotifyTreeViewItemVm(NotifyClass type)
            : base(string.Empty)
        {
            Type = type;
            Localize();
        }

        /// <summary>
        /// Assigns SubType before calling Localize so the name comes from the subclass unless it is
        /// SYS_Unknown.
        /// </summary>
        public NotifyTreeViewItemVm(NotifyClass type, NotifySubClass subType)
            : base(string.Empty)
        {
            Type = type;
            SubType = subType;
            Localize();
        }

        /// <summary>
        /// Can be called again later to recompute Name from the stored enum values.
        /// </summary>
        public string Localize()
        {
            // A subclass other than SYS_Unknown (the zero value) takes precedence; the first constructor leaves SubType at
            // its default, so the class itself supplies the key.
            var key = SubType == NotifySubClass.SYS_Unknown ? Type : (Enum)SubType;

            // The chosen enum value is the only input to the lookup.
            Name = LocalizableDescriptionHelper.GetValue(key);
            return Name;
        }
    }
}
