using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class ServerTreeEnumTests
    {
        /// <summary>
        /// Gives each product one child named after its path and the child class.
        /// </summary>
        class PathGenerator : ITreeItemGenerator<string, string>
        {
            public IEqualityComparer<string> Comparer => EqualityComparer<string>.Default;
            public HashSet<string> Generate(string parentClass, string parent, string childClass) =>
                new HashSet<string> { parent + "/" + childClass };
        }

        /// <summary>
        /// The blueprint's first level is built under the target root.
        /// </summary>
        [Fact]
        public void Blueprint_BuildsItsClassesUnderTheTargetRoot()
        {
            var blueprint = Helper.NewTree("R");
            blueprint.AddChild("A").AddChild("A1");
            var target = Helper.NewTree("r");

            new AddingEnumerator<string, string>(blueprint, target, new PathGenerator(), false).Run();

            Assert.Equal(new[] { "r", "r/A", "r/A/A1" }, target.Root.EnumNodeAndAllChildren().Select(x => x.Data));
        }

        /// <summary>
        /// Each of two sibling classes gets its own child class only under its own products.
        /// </summary>
        [Fact]
        public void SiblingClasses_BuildTheirChildrenOnlyUnderTheirOwnProducts()
        {
            var blueprint = Helper.NewTree("R");
            blueprint.AddChild("B").AddChild("B1");
            blueprint.AddChild("C").AddChild("C1");
            var target = Helper.NewTree("r");

            new AddingEnumerator<string, string>(blueprint, target, new PathGenerator(), true).Run();

            Assert.Equal(new[] { "r", "r/B", "r/B/B1", "r/C", "r/C/C1" }, target.Root.EnumNodeAndAllChildren().Select(x => x.Data));
        }
    }
}
