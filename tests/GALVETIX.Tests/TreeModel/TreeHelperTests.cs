/*
 * Exercises the generic tree model on the small string tree R(A(A1, A2), B(B1)) built by
 * NewSample. It covers traversal order, the data lookup kept current through renames and removals,
 * the CutDone event, and tri-state IsChecked spreading with and without a predicate. It also
 * covers merging one tree into another, Translate, Truncate, and an XML round trip using the Item
 * payload. Each test builds its own tree, so no state passes between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using Xunit;

namespace GALVETIX.Tests.TreeModel
{
    public class TreeHelperTests
    {
        /// <summary>
        /// A minimal ISerializeXml payload. It writes its Name as a value under an element named
        /// after the title, and reads Name back from the first child of the loaded document.
        /// </summary>
        private class Item : ISerializeXml
        {
            public string Name { get; private set; }

            public Item(string name) { Name = name; }

            public string SerializeXml(string title)
            {
                var doc = new XmlDocument();
                var parent = doc.CreateElement(title);
                doc.AppendChild(parent);
                Xml_Helper.AddValue(parent, "Name", Name);
                return Xml_Helper.SerializeXml(doc);
            }

            public void DeserializeXml(string xml)
            {
                Name = Xml_Helper.GetValueStr(Xml_Helper.LoadXmlDocum(xml).FirstChild, "Name");
            }

            /// <summary>
            /// Factory handed to Helper.FromXmlStr. It starts from a null name and fills it from
            /// the XML.
            /// </summary>
            public static Item FromXml(string xml)
            {
                var item = new Item(null);
                item.DeserializeXml(xml);
                return item;
            }
        }

        // R(A(A1, A2), B(B1))
        private static ITree<string> NewSample()
        {
            var tree = Helper.NewTree("R");
            var a = tree.AddChild("A");
            a.AddChild("A1");
            a.AddChild("A2");
            tree.AddChild("B").AddChild("B1");
            return tree;
        }

        /// <summary>
        /// Flattens the tree in EnumNodeAndAllChildren order, which these tests expect to be
        /// pre-order starting at the root.
        /// </summary>
        private static List<string> Walk(ITree<string> tree) => tree.Root.EnumNodeAndAllChildren().Select(x => x.Data).ToList();

        [Fact]
        public void BfsAndDfs_VisitInLevelAndPreOrder()
        {
            var tree = NewSample();
            var bfs = new List<string>();
            var dfs = new List<string>();

            Helper.BFS(tree.Root, null, n => bfs.Add(n.Data));
            Helper.DFS(tree.Root, null, n => dfs.Add(n.Data), CancellationToken.None);

            Assert.Equal(new[] { "R", "A", "B", "A1", "A2", "B1" }, bfs);
            Assert.Equal(new[] { "R", "A", "A1", "A2", "B", "B1" }, dfs);
            // AllChildren.Values is expected in pre-order, with the root left out.
            Assert.Equal(dfs.Skip(1), tree.AllChildren.Values);
            // Given a predicate and no action, BFS returns the first matching node. The root is at
            // depth 0, so B1 is the only depth-2 node whose data starts with B.
            Assert.Equal("B1", Helper.BFS(tree.Root, n => n.Depth == 2 && n.Data.StartsWith("B")).Data);
        }

        [Fact]
        public void DataDictionary_FollowsAddsRenamesAndRemovals()
        {
            var tree = NewSample();
            var a1 = tree.GetTreeDictFirstNode("A1");

            // Setting Data must move the node's entry from the old key to the new one, both in the
            // tree's lookup and in its parent's Dict.
            a1.Data = "X";
            Assert.Null(tree.GetTreeDictFirstOrDefaultNode("A1"));
            Assert.Same(a1, tree.FindNodesWith("X").Single());
            Assert.Same(a1, a1.Parent.Dict["X"]);

            // Removing B1 leaves B childless, so B goes too; the root stays.
            Assert.True(Helper.RemoveNode("B1", tree, true));
            Assert.False(tree.Contains("B"));
            Assert.Equal(new[] { "R", "A", "X", "A2" }, Walk(tree));
            // Only A is left directly under the root.
            Assert.Equal(new[] { "A" }, tree.Children.Select(x => x.Data));
        }

        [Fact]
        public void Remove_RaisesCutDoneFromTheNodeWithItsFormerParent()
        {
            var tree = NewSample();
            var a = tree.Root.Child;
            object sender = null;
            INode<string> parent = null;
            // The handler captures the sender and the args' node, so the test can check that the
            // removed node sends and its former parent is reported.
            tree.CutDone += (s, e) => { sender = s; parent = e.Node; };

            a.Remove();

            Assert.Same(a, sender);
            Assert.Same(tree.Root, parent);
            // Removing A takes its subtree with it, so A1 is gone from the lookup as well.
            Assert.Empty(tree.FindNodesWith("A1"));
        }

        [Fact]
        public void CheckedState_SpreadsDownAndUpAndFromTheLeaves()
        {
            var tree = NewSample();
            var a = tree.GetTreeDictFirstNode("A");

            // SetIsCheckedSilently sets only this node. SetIsCheckedUpAndDown then pushes the
            // value to A1 and A2 and recomputes the ancestors, so the root is null while B is
            // still unchecked.
            a.SetIsCheckedSilently(true);
            a.SetIsCheckedUpAndDown(true);
            Assert.True(tree.GetTreeDictFirstNode("A2").IsChecked);
            Assert.Null(tree.Root.IsChecked);

            var b1 = tree.GetTreeDictFirstNode("B1");
            b1.SetIsCheckedSilently(true);
            // B1 is B's only child, so B becomes checked. With A already checked, the root becomes
            // checked too.
            b1.SetIsCheckedUp(true);
            Assert.True(tree.GetTreeDictFirstNode("B").IsChecked);
            Assert.True(tree.Root.IsChecked);

            tree.GetTreeDictFirstNode("A1").SetIsCheckedSilently(false);
            // Each inner node is recomputed from its leaves: A1 false and A2 true make A null, and
            // therefore the root null.
            Helper.SetIsCheckedByLeafValues(tree.Root, true);
            Assert.Null(a.IsChecked);
            Assert.Null(tree.Root.IsChecked);
        }

        [Fact]
        public void CheckedState_WithTheCheckerPredicate_LeavesOutTheNodesItRejects()
        {
            // a click as the device tree's checker takes it (its predicate refuses folders and users): A2 is refused
            var tree = NewSample();
            Predicate<INode<string>> checkable = n => n.Data != "A2";
            var a1 = tree.GetTreeDictFirstNode("A1");
            a1.SetIsCheckedSilently(true);
            // The refused A2 is left out of A's state, so checking A1 alone makes A checked. The
            // root stays null because B is unchecked.
            a1.SetIsCheckedUpAndDown(a1.IsChecked, checkable);
            Assert.True(tree.GetTreeDictFirstNode("A").IsChecked);
            Assert.Null(tree.Root.IsChecked);

            tree.Root.SetIsCheckedSilently(true);
            // Checking the root pushes true down to every accepted node, B1 included, while the
            // refused A2 keeps false.
            tree.Root.SetIsCheckedUpAndDown(tree.Root.IsChecked, checkable);
            Assert.True(tree.GetTreeDictFirstNode("B1").IsChecked);
            Assert.False(tree.GetTreeDictFirstNode("A2").IsChecked);
        }

        [Fact]
        public void Merge_AddsMissingBranchesAndUpdatesMatches()
        {
            var target = NewSample();
            var source = Helper.NewTree("R");
            source.AddChild("A").AddChild("A3");
            source.AddChild("C").AddChild("C1");
            var updated = new List<string>();

            // Only A, present in both trees below the root, is reported to the update callback. A3
            // is appended after A's existing children, and the whole C branch is added after B.
            target.Root.MergeWithChildren3(source.Root, (o, n) => updated.Add(o.Data), null, null);

            Assert.Equal(new[] { "A" }, updated);
            Assert.Equal(new[] { "R", "A", "A1", "A2", "A3", "B", "B1", "C", "C1" }, Walk(target));
        }

        [Fact]
        public void TruncateAndTranslate_WorkOnTheWholeTree()
        {
            var tree = NewSample();
            tree.GetTreeDictFirstNode("B1").SetIsCheckedSilently(true);

            // Translate builds a new tree with mapped data and must keep each node's checked
            // state.
            var marked = tree.Translate((string x) => x + "!");
            Assert.Equal(new[] { "R!", "A!", "A1!", "A2!", "B!", "B1!" }, marked.Root.EnumNodeAndAllChildren().Select(x => x.Data));
            Assert.True(marked.GetTreeDictFirstNode("B1!").IsChecked);

            // Truncate(1) drops every node below depth 1, from the lookup as well, and DepthMax
            // follows.
            tree.Truncate(1);
            Assert.Equal(new[] { "R", "A", "B" }, Walk(tree));
            Assert.Equal(1, tree.DepthMax);
            Assert.False(tree.Contains("A2"));
        }

        [Fact]
        public void Xml_RoundTripKeepsShapeAndState()
        {
            var tree = Helper.NewTree(new Item("R"));
            var a = tree.AddChild(new Item("A"));
            a.IsExpanded = true;
            a.AddChild(new Item("A1")).SetIsCheckedSilently(true);
            // A is set to null after its only child is checked. If the state were recomputed from
            // the leaves it would read true, so its null survives only if the XML stores it.
            a.SetIsCheckedSilently(null);
            tree.AddChild(new Item("B"));

            var copy = Helper.FromXmlStr(tree.ToXmlStr(), Item.FromXml);

            Assert.Equal(new[] { "R", "A", "A1", "B" }, copy.Root.EnumNodeAndAllChildren().Select(x => x.Data.Name));
            var ca = copy.Root.Child;
            Assert.True(ca.IsExpanded);
            Assert.Null(ca.IsChecked);
            Assert.True(ca.Child.IsChecked);
            // B was never checked and must come back false, not null.
            Assert.False(ca.Next.IsChecked);
        }
    }
}
