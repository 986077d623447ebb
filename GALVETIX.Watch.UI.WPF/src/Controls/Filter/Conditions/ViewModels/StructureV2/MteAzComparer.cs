/*
 * Sorts object tree entries ascending by Name through StringLogicalComparer; MteZaComparer swaps
 * the arguments to give the reverse order.
 */
using System.Collections.Generic;
using GALVETIX.Shared.Helpers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2
{
    public class MteAzComparer : IComparer<ObjectTreeViewItemViewModel>
    {
        /// <summary>
        /// Only Name is compared and Data plays no part, matching the name-only Equals of
        /// ObjectTreeViewItemViewModel.
        /// </summary>
        public int Compare(ObjectTreeViewItemViewModel x, ObjectTreeViewItemViewModel y)
        {
            // StringLogicalComparer orders names ascending; a null x or y throws.
            return StringLogicalComparer.Compare(x.Name, y.Name);
        }
    }
}
