/*
 * Lists a tree node's children by walking its linked child list.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.Utils;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using System.Collections;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree
{
    class ChildrenSelector : IChildrenSelector
    {
        public IEnumerable SelectChildren(object item)
        {
            // Being an iterator, this casts on first enumeration, not on call. Children follow
            // Next until null.
            var parent = (INode<IMonitoringObject>)item;
            {
                var child = parent.Child;
                while (child != null)
                {
                    yield return child;
                    child = child.Next;
                }
            }
        }
    }
}
