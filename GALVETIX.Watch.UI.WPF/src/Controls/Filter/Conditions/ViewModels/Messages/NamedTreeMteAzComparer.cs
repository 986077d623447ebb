/*
 * Sorts named tree items in ascending order by Name, using StringLogicalComparer to compare the
 * names.
 */
using GALVETIX.Shared.Helpers;
using System.Collections;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages
{
    public class NamedTreeMteAzComparer : IComparer<Common.TreeItemVms.NamedTreeViewItemViewModel>
    {

        public int Compare(Common.TreeItemVms.NamedTreeViewItemViewModel x, Common.TreeItemVms.NamedTreeViewItemViewModel y)
        {
            // Both items must be non-null, because Name is read directly from each.
            return StringLogicalComparer.Compare(x.Name,y.Name);
        }
    }
}
