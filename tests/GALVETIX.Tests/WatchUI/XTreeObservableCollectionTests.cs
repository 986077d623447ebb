using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Watch.UI.WPF.Controls.Xtree;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class XTreeObservableCollectionTests
    {
        /// <summary>
        /// A node cut from the tree leaves the flat list with a Remove notification, so a bound view
        /// drops it too.
        /// </summary>
        [Fact]
        public void CuttingANode_NotifiesItsRemoval()
        {
            var tree = NodeTree<string>.NewTree();
            var list = new XTreeObservableCollection<string>(tree);
            tree.AddChild("a");
            var b = tree.AddChild("b");
            var removed = new List<object>();
            list.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Remove)
                    removed.AddRange(e.OldItems.Cast<object>());
            };

            b.Remove();

            Assert.Equal(new object[] { b }, removed);
            Assert.Single(list);
        }

        /// <summary>
        /// Cutting a node takes its whole subtree out of the flat list, grandchildren included.
        /// </summary>
        [Fact]
        public void CuttingANodeWithGrandchildren_RemovesTheWholeSubtree()
        {
            var tree = NodeTree<string>.NewTree();
            var list = new XTreeObservableCollection<string>(tree);
            tree.AddChild("a");
            var b = tree.AddChild("b");
            b.AddChild("c").AddChild("d");

            b.Remove();

            Assert.Equal(new[] { "a" }, list.Select(x => x.Data));
        }
    }
}
