/*
 * A tree item view model for an incident category or sub-category whose display name is a
 * localized description. Each constructor passes an empty name to the base, stores the enums and
 * then calls Localize, which overwrites Name. Localize can be called again later to refresh Name.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Categories
{
    public class CategoryTreeViewItemVm : NamedTreeViewItemViewModel,ISupportLocalize
    {
        public IncidentSubCategory SubCategory { get; private set; }
        public IncidentCategory Category { get; private set; }

        public CategoryTreeViewItemVm(IncidentCategory category) 
            : base(string.Empty)
        {
            Category = category;
            // Localize must run after Category is assigned, because it reads Category to build
            // Name.
            Localize();
        }

        public CategoryTreeViewItemVm(IncidentCategory category, IncidentSubCategory subCategory)
            : base(String.Empty)
        {
            Category = category;
            SubCategory = subCategory;
            // Both enums are assigned before Localize runs, so it can choose between them.
            Localize();
        }

        public string Localize()
        {
            // Unknown means no sub-category, so the category's description is used instead.
            Enum enumKey = SubCategory != IncidentSubCategory.Unknown ? (Enum)SubCategory : Category;
            // The chosen enum is looked up as a localized description, and the result becomes both
            // Name and the return value.
            Name = LocalizableDescriptionHelper.GetValue(enumKey);
            return Name;
        }
    }
}
