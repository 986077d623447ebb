/*
 * Filters a tree the way the tree control does. SetNodeWeight gives weight to every node that
 * matches or has a match below it. AddingPredicateEnumerator then copies only weighted nodes into
 * an empty target, keeping each match under its ancestors and carrying IsExpanded across. Here A1,
 * B and B1 have no weight and are left out.
 */
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using Xunit;

namespace GALVETIX.Tests.TreeWPF
{
    public class TreeFilterTests
    {
        [Fact]
        public void FilteredCopy_KeepsTheMatchesUnderTheirAncestors()
        {
            // R(A(A1, A2(A21)), B(B1), C2)
            var source = Helper.NewTree("R");
            var a = source.AddChild("A");
            a.IsExpanded = true;
            a.AddChild("A1");
            a.AddChild("A2").AddChild("A21");
            source.AddChild("B").AddChild("B1");
            source.AddChild("C2");
            var target = Helper.NewTree("R");

            // as the tree control filters: weigh by the search, copy what weighs
            Helper.SetNodeWeight(source.Root, n => n.Data.Contains("2"));
            new AddingPredicateEnumerator<string>(target, source, n => n.Weight > 0).Run();

            // Depth is taken relative to the target root, so each entry reads as depth followed by
            // data.
            var copied = target.Root.EnumNodeAndAllChildren().Select(n => n.Depth - target.Root.Depth + n.Data);
            Assert.Equal(new[] { "0R", "1A", "2A2", "3A21", "1C2" }, copied);
            Assert.True(target.Root.EnumNodeAndAllChildren().Single(n => n.Data == "A").IsExpanded);
        }
    }
}
