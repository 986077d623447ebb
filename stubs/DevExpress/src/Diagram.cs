// Stand-in for DevExpress WPF diagram (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Diagram.Native;

namespace DevExpress.Diagram.Core
{
    /// <summary>The automatic layouts of a diagram.</summary>
    public enum DiagramLayoutKind
    {
        Sugiyama,
        Tree,
        TipOverTree,
        Circular,
        MindMapTree,
        OrgChart
    }

    public enum DiagramActionStage
    {
        Started,
        Continue,
        Finished,
        Canceled
    }

    public enum GenerationKind
    {
        Full,
        Partial
    }

    /// <summary>How a connector is routed.</summary>
    public sealed class ConnectorType
    {
        public static readonly ConnectorType Straight = new ConnectorType("Straight");
        public static readonly ConnectorType RightAngle = new ConnectorType("RightAngle");

        private ConnectorType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Points relative to an item's size (0..1), e.g. where connectors attach.</summary>
    public class DiagramPointCollection : ReadOnlyCollection<Point>
    {
        public DiagramPointCollection(IEnumerable<Point> points) : base(points.ToList())
        {
        }
    }
}

namespace DevExpress.Diagram.Core.Layout
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Xpf.Diagram
{
    /// <summary>An item placed on a diagram at Position.</summary>
    public class DiagramItem : Control
    {
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(Point), typeof(DiagramItem),
                new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public Point Position
        {
            get { return (Point)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public bool IsSelected { get; internal set; }

        internal int ZIndex { get; set; }
    }

    /// <summary>A shape showing Content; knows the connectors that start and end at it.</summary>
    public class DiagramContentItem : DiagramItem
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(DiagramContentItem), new PropertyMetadata(null));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public DataTemplateSelector ContentTemplateSelector { get; set; }

        public DataTemplate ContentTemplate { get; set; }

        public IList<DiagramConnector> IncomingConnectors { get; } = new List<DiagramConnector>();

        public IList<DiagramConnector> OutgoingConnectors { get; } = new List<DiagramConnector>();
    }

    /// <summary>A line from BeginItem to EndItem.</summary>
    public class DiagramConnector : DiagramItem
    {
        private DiagramItem m_beginItem;
        private DiagramItem m_endItem;

        public DiagramItem BeginItem
        {
            get { return m_beginItem; }
            set
            {
                (m_beginItem as DiagramContentItem)?.OutgoingConnectors.Remove(this);
                m_beginItem = value;
                (value as DiagramContentItem)?.OutgoingConnectors.Add(this);
            }
        }

        public DiagramItem EndItem
        {
            get { return m_endItem; }
            set
            {
                (m_endItem as DiagramContentItem)?.IncomingConnectors.Remove(this);
                m_endItem = value;
                (value as DiagramContentItem)?.IncomingConnectors.Add(this);
            }
        }

        public ConnectorType Type { get; set; } = ConnectorType.RightAngle;
    }

    public class DiagramZoomFactorChangedEventArgs : EventArgs
    {
        public DiagramZoomFactorChangedEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; }
        public double NewValue { get; }
    }

    public class MovingItem
    {
        public MovingItem(DiagramItem item)
        {
            Item = item;
        }

        public DiagramItem Item { get; }
    }

    public class DiagramItemsMovingEventArgs : EventArgs
    {
        public DiagramItemsMovingEventArgs(IEnumerable<MovingItem> items, DiagramActionStage stage)
        {
            Items = items.ToList();
            Stage = stage;
        }

        public IList<MovingItem> Items { get; }
        public DiagramActionStage Stage { get; }
        public bool Allow { get; set; } = true;
    }

    public class DiagramItemsGeneratedEventArgs : EventArgs
    {
        public DiagramItemsGeneratedEventArgs(GenerationKind generationKind)
        {
            GenerationKind = generationKind;
        }

        public GenerationKind GenerationKind { get; }
    }

    public class DiagramCustomLayoutItemsEventArgs : EventArgs
    {
        public DiagramCustomLayoutItemsEventArgs(IEnumerable<DiagramItem> items)
        {
            Items = items.ToList();
        }

        public IList<DiagramItem> Items { get; }
        public bool Handled { get; set; }
    }

    /// <summary>A surface of items (shapes and connectors) with zoom, scroll, selection and automatic layouts.</summary>
    public class DiagramControl : Control
    {
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register("ZoomFactor", typeof(double), typeof(DiagramControl),
                new PropertyMetadata(1.0, (d, e) => ((DiagramControl)d).ZoomFactorChanged?.Invoke(d,
                    new DiagramZoomFactorChangedEventArgs((double)e.OldValue, (double)e.NewValue))));

        private const double ItemSpacing = 120;
        private Point m_scrollOffset;

        public DiagramControl()
        {
            Controller = new DiagramController(this);
        }

        public ObservableCollection<DiagramItem> Items { get; } = new ObservableCollection<DiagramItem>();

        public double ZoomFactor
        {
            get { return (double)GetValue(ZoomFactorProperty); }
            set { SetValue(ZoomFactorProperty, value); }
        }

        public DiagramController Controller { get; }

        public IEnumerable<DiagramItem> SelectedItems => Items.Where(i => i.IsSelected);

        public event EventHandler<DiagramZoomFactorChangedEventArgs> ZoomFactorChanged;

        public event EventHandler SelectionChanged;

        public void SelectItem(DiagramItem item)
        {
            SelectItems(new[] { item });
        }

        public void SelectItems(IEnumerable<DiagramItem> items)
        {
            var selected = new HashSet<DiagramItem>(items);
            foreach (var item in Items)
                item.IsSelected = selected.Contains(item);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearSelection()
        {
            SelectItems(Enumerable.Empty<DiagramItem>());
        }

        /// <summary>Puts the items below the others.</summary>
        public void SendItemsToBack(IEnumerable<DiagramItem> items)
        {
            int z = Items.Count == 0 ? 0 : Items.Min(i => i.ZIndex);
            foreach (var item in items.ToList())
                item.ZIndex = --z;
        }

        /// <summary>The diagram area in view (diagram coordinates).</summary>
        public Rect GetViewportBounds()
        {
            double zoom = ZoomFactor > 0 ? ZoomFactor : 1;
            return new Rect(m_scrollOffset, new Size(ActualWidth / zoom, ActualHeight / zoom));
        }

        /// <summary>Scrolls so that point is at the given place of the view.</summary>
        public void ScrollToPoint(Point point, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
        {
            var view = GetViewportBounds();
            double x = horizontalAlignment == HorizontalAlignment.Center ? point.X - view.Width / 2
                : horizontalAlignment == HorizontalAlignment.Right ? point.X - view.Width : point.X;
            double y = verticalAlignment == VerticalAlignment.Center ? point.Y - view.Height / 2
                : verticalAlignment == VerticalAlignment.Bottom ? point.Y - view.Height : point.Y;
            m_scrollOffset = new Point(x, y);
        }

        /// <summary>Zooms and scrolls so that all shapes are in view.</summary>
        public void FitToPage()
        {
            var shapes = Items.OfType<DiagramContentItem>().ToList();
            if (shapes.Count == 0)
                return;
            double left = shapes.Min(s => s.Position.X), top = shapes.Min(s => s.Position.Y);
            double right = shapes.Max(s => s.Position.X + ItemWidth(s)), bottom = shapes.Max(s => s.Position.Y + ItemHeight(s));
            if (ActualWidth > 0 && ActualHeight > 0 && right > left && bottom > top)
                ZoomFactor = Math.Min(ActualWidth / (right - left), ActualHeight / (bottom - top));
            m_scrollOffset = new Point(left, top);
        }

        private static double ItemWidth(FrameworkElement e) => double.IsNaN(e.Width) ? e.ActualWidth : e.Width;

        private static double ItemHeight(FrameworkElement e) => double.IsNaN(e.Height) ? e.ActualHeight : e.Height;

        public void ApplySugiyamaLayout()
        {
            ApplyLayeredLayout(horizontal: false);
        }

        public void ApplyTreeLayout()
        {
            ApplyLayeredLayout(horizontal: false);
        }

        public void ApplyTipOverTreeLayout()
        {
            ApplyLayeredLayout(horizontal: true);
        }

        public void ApplyMindMapTreeLayout()
        {
            ApplyLayeredLayout(horizontal: true);
        }

        public void ApplyOrgChartLayout()
        {
            ApplyLayeredLayout(horizontal: false);
        }

        /// <summary>Places the shapes on a circle.</summary>
        public void ApplyCircularLayout()
        {
            var shapes = Items.OfType<DiagramContentItem>().ToList();
            double radius = Math.Max(ItemSpacing, shapes.Count * ItemSpacing / (2 * Math.PI));
            for (int i = 0; i < shapes.Count; i++)
            {
                double angle = 2 * Math.PI * i / Math.Max(1, shapes.Count);
                shapes[i].Position = new Point(radius + radius * Math.Cos(angle), radius + radius * Math.Sin(angle));
            }
        }

        /// <summary>Places shapes in layers by their depth along the connectors (roots first).</summary>
        private void ApplyLayeredLayout(bool horizontal)
        {
            var shapes = Items.OfType<DiagramContentItem>().ToList();
            var depth = new Dictionary<DiagramContentItem, int>();
            var queue = new Queue<DiagramContentItem>(shapes.Where(s => s.IncomingConnectors.Count == 0));
            foreach (var root in queue)
                depth[root] = 0;
            while (queue.Count > 0)
            {
                var item = queue.Dequeue();
                foreach (var child in item.OutgoingConnectors.Select(c => c.EndItem).OfType<DiagramContentItem>())
                {
                    if (depth.ContainsKey(child))
                        continue;
                    depth[child] = depth[item] + 1;
                    queue.Enqueue(child);
                }
            }
            foreach (var shape in shapes.Where(s => !depth.ContainsKey(s)))
                depth[shape] = 0;
            foreach (var layer in shapes.GroupBy(s => depth[s]))
            {
                int index = 0;
                foreach (var shape in layer)
                {
                    double along = index++ * ItemSpacing, across = layer.Key * ItemSpacing;
                    shape.Position = horizontal ? new Point(across, along) : new Point(along, across);
                }
            }
        }
    }
}

namespace DevExpress.Xpf.Diagram.Native
{
    using DevExpress.Xpf.Diagram;

    /// <summary>The panel that holds the diagram's layers.</summary>
    public class LayersHost : Canvas
    {
    }

    public class PlatformMouseArgs
    {
        public PlatformMouseArgs(LayersHost layersHost)
        {
            LayersHost = layersHost;
        }

        public LayersHost LayersHost { get; }

        /// <summary>The mouse position over the layers host.</summary>
        public Point Position => LayersHost != null ? System.Windows.Input.Mouse.GetPosition(LayersHost) : new Point();
    }

    /// <summary>Runs the diagram's mouse actions.</summary>
    public class DiagramController
    {
        private readonly DiagramControl m_diagram;

        internal DiagramController(DiagramControl diagram)
        {
            m_diagram = diagram;
        }

        public LayersHost LayersHost { get; internal set; } = new LayersHost();

        /// <summary>Zooms in (delta &gt; 0) or out by 10% a wheel notch, keeping the point under the mouse in place.</summary>
        private void ZoomToOnMouseWheel(int delta, PlatformMouseArgs args)
        {
            var before = m_diagram.GetViewportBounds();
            double oldZoom = m_diagram.ZoomFactor;
            double newZoom = oldZoom * Math.Pow(1.1, delta / 120.0);
            var mouse = args.Position;
            var anchor = new Point(before.X + mouse.X / oldZoom, before.Y + mouse.Y / oldZoom);
            m_diagram.ZoomFactor = newZoom;
            m_diagram.ScrollToPoint(new Point(anchor.X - mouse.X / newZoom, anchor.Y - mouse.Y / newZoom),
                HorizontalAlignment.Left, VerticalAlignment.Top);
        }
    }
}

namespace DevExpress.Xpf.Diagram.Themes
{
    public enum DiagramControlThemeKeys
    {
        DefaultItemStyle,
        Background
    }

    public class DiagramControlThemeKeysExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<DiagramControlThemeKeys>
    {
    }
}
