/*
 * Comparer that also carries the direction it sorts in.
 */
using System.Collections;
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Behaviours.Sorting
{
    public interface ICustomSorter : IComparer
    {
        ListSortDirection SortDirection { get; set; }
    }
}
