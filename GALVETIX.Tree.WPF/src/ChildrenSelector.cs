/*
 * Yields a node's children by taking its first Child and then following each Next sibling; items
 * that are not INode<ITreeElement> yield nothing.
 */
using System.Collections;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.Utils;

namespace GALVETIX.Tree.WPF
{
    public class ChildrenSelector : IChildrenSelector
    {
        public IEnumerable SelectChildren(object item)
        {
            var node = item as INode<ViewModel.ITreeElement>;
            if (node != null)
            {
                var child = node.Child;
                while (child != null)
                {
                    yield return child;
                    child = child.Next;
                }
            }
        }
    }
}
