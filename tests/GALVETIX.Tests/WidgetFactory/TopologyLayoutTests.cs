using System.Collections.Generic;
using System.Windows;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.TopologyView;
using Xunit;

namespace GALVETIX.Tests.WidgetFactory
{
    public class TopologyLayoutTests
    {
        /// <summary>
        /// The topology desktop keeps a hand-arranged layout in the widget's saved logic: each
        /// node's place by its key, the zoom, the scroll offset and the orientation.
        /// </summary>
        [Fact]
        public void CustomLayout_KeepsEachNodesPlaceThroughItsXml()
        {
            WatchKey site = WatchKey.New(), peer = WatchKey.New();
            var layout = new TopologyLayout
            {
                Name = "Mine", Kind = LayoutKind.Custom, ZoomFactor = 0.5, IsHorizontal = false, Offset = new Point(10, -20),
                PositionsByItem = new Dictionary<WatchKey, Point> { [site] = new Point(120, -45), [peer] = new Point(0, 300) },
            };

            var copy = new TopologyLayout();
            copy.DeserializeXml(layout.SerializeXml("Layout"));

            Assert.True(copy.IsCustom);
            Assert.Equal(("Mine", 0.5, false, new Point(10, -20)), (copy.Name, copy.ZoomFactor.Value, copy.IsHorizontal, copy.Offset.Value));
            Assert.Equal(new Point(120, -45), copy.PositionsByItem[site]);
            Assert.Equal(new Point(0, 300), copy.PositionsByItem[peer]);
        }
    }
}
