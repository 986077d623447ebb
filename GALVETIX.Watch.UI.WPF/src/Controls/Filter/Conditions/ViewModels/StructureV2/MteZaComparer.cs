/*
 * Sorts object tree nodes by name in reverse, passing y before x to StringLogicalComparer so its
 * order is inverted.
 */
using System.Collections.Generic;
using GALVETIX.Shared.Helpers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2
{
    public class MteZaComparer : IComparer<ObjectTreeViewItemViewModel>
    {
        public int Compare(ObjectTreeViewItemViewModel x, ObjectTreeViewItemViewModel y)
        {
            return StringLogicalComparer.Compare(y.Name, x.Name);
        }
    }
}
