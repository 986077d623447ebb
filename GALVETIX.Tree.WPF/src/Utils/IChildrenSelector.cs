/*
 * Contract for returning the child items of a given item.
 */
using System.Collections;

namespace GALVETIX.Tree.WPF.Utils
{
    public interface IChildrenSelector
    {
        IEnumerable SelectChildren(object item);
    }
}
