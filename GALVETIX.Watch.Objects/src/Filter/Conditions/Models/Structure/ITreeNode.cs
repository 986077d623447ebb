/*
 * Tree node over T with a settable Parent, a Children list and Copy.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Structure
{
    public interface ITreeNode<T>
    {
        T Parent { get; set; }

        IList<T> Children { get; }

        T Copy();
    }
}
