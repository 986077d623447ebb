/*
 * Picks relative connection points for a topology diagram item from a multi-binding of five
 * values: the item, its position, a root flag, an all-levels-visible flag and a further bool. The
 * root node's point faces the node its first incoming connector starts from. That side is vertical
 * when all levels are visible and horizontal otherwise. Any other node gets a point slightly above
 * its center. Missing or mistyped inputs fall back to the center.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Diagram;

namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
    public class TopologyNodeConnectionPointConverter : IMultiValueConverter
    {
        /// <summary>
        /// chooses the connection point of a node: for the root node the side facing the item its incoming connector starts at,
        /// for other nodes a point slightly above the center
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            DiagramContentItem topologyItem = values[0] as DiagramContentItem;
            if (!(topologyItem is null))
            {
                if (values[1] is Point position
                    && values[2] is bool isRoot
                    && values[3] is bool isAllLevelsVisible
                    && values[4] is bool)
                {
                    if (isRoot)
                    {
                        // Only the first incoming connector counts; a root without one, or whose
                        // connector has no begin item, gets the center point.
                        var borderItem = topologyItem.IncomingConnectors.FirstOrDefault()?.BeginItem;
                        if (borderItem == null) return center;
                        if (isAllLevelsVisible)
                        {
                            // WPF Y grows downward, so a smaller Y on the begin item means it sits
                            // above this node and the top edge is chosen.
                            return borderItem.Position.Y < position.Y ? top : bottom;
                        }
                        else
                        {
                            return borderItem.Position.X < position.X ? left : right;
                        }
                    }

                    return mid;
                }
            }

            // Reached when the item is not a DiagramContentItem or any of values[1..4] has the
            // wrong type.
            return center;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; any attempt to push a value back throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Coordinates are fractions of the item's width and height, so (0.5, 0.4) is centered
        /// horizontally and 40% down. The same static instances are returned for every item that
        /// binds this converter.
        /// </summary>
        private static DiagramPointCollection center = new DiagramPointCollection(new[] { new Point(0.5, 0.5) });
        private static DiagramPointCollection mid = new DiagramPointCollection(new[] { new Point(0.5, 0.4) });
        private static DiagramPointCollection left = new DiagramPointCollection(new[] { new Point(0.0, 0.5) });
        private static DiagramPointCollection top = new DiagramPointCollection(new[] { new Point(0.5, 0.0) });
        private static DiagramPointCollection right = new DiagramPointCollection(new[] { new Point(1.0, 0.5) });
        private static DiagramPointCollection bottom = new DiagramPointCollection(new[] { new Point(0.5, 1) });
    }
}
