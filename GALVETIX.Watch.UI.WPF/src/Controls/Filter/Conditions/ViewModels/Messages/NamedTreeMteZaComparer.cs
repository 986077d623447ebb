/*
 * Sorts named tree items in descending order by Name, using StringLogicalComparer to compare the
 * names.
 */
using GALVETIX.Shared.Helpers;
using System.Collections;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Messages
{
    public class NamedTreeMteZaComparer : IComparer<Common.TreeItemVms.NamedTreeViewItemViewModel>
    {
        public int Compare(Common.TreeItemVms.NamedTreeViewItemViewModel x, Common.TreeItemVms.NamedTreeViewItemViewModel y)
        {
            // Passing y before x reverses the ascending order. Both items must be non-null.
            return StringLogicalComparer.Compare(y.Name, x.Name);
        }
    }
}
