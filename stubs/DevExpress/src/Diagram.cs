// Stand-in for DevExpress WPF diagram (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Core.Native;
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
                new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        private static readonly DependencyPropertyKey IsSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsSelected", typeof(bool), typeof(DiagramItem), new PropertyMetadata(false));

        public static readonly DependencyProperty IsSelectedProperty = IsSelectedPropertyKey.DependencyProperty;

        public Point Position
        {
            get { return (Point)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            internal set { SetValue(IsSelectedPropertyKey, value); }
        }
    }

    /// <summary>A shape showing Content; knows the connectors that start and end at it.</summary>
    public class DiagramContentItem : DiagramItem
    {
        static DiagramContentItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagramContentItem), new FrameworkPropertyMetadata(typeof(DiagramContentItem)));
        }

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

        /// <summary>A line between the centres of its items (drawn where its own Position is the diagram's origin).</summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // This stub always draws one straight line between the centres of the two items and
            // ignores Type, so a RightAngle connector is also drawn straight; DevExpress routes
            // the connector according to its Type.
            if (BeginItem == null || EndItem == null)
                return;
            Point Centre(DiagramItem item) => new Point(item.Position.X - Position.X + item.DesiredSize.Width / 2,
                item.Position.Y - Position.Y + item.DesiredSize.Height / 2);
            drawingContext.DrawLine(new Pen(Foreground ?? Brushes.Gray, 1), Centre(BeginItem), Centre(EndItem));
        }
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

    /// <summary>
    /// A surface of items (shapes and connectors) with zoom, scroll, selection and automatic layouts. Its template's
    /// LayersHost (PART_LayersHost) shows the items; a click selects a shape (or clears the selection), a drag moves the
    /// selected shapes.
    /// </summary>
    public class DiagramControl : Control
    {
        public static readonly DependencyProperty ZoomFactorProperty =
            DependencyProperty.Register("ZoomFactor", typeof(double), typeof(DiagramControl),
                new PropertyMetadata(1.0, (d, e) =>
                {
                    ((DiagramControl)d).Controller.LayersHost.InvalidateArrange();
                    ((DiagramControl)d).ZoomFactorChanged?.Invoke(d, new DiagramZoomFactorChangedEventArgs((double)e.OldValue, (double)e.NewValue));
                }));

        private const double ItemSpacing = 120;
        private Point m_scrollOffset;
        private List<DiagramItem> m_moving;
        private List<Point> m_movingFrom;
        private Point m_dragStart;
        private bool m_moved;

        static DiagramControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DiagramControl), new FrameworkPropertyMetadata(typeof(DiagramControl)));
        }

        public DiagramControl()
        {
            Controller = new DiagramController(this);
            Items.CollectionChanged += ItemsCollectionChanged;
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

        /// <summary>Raised as a drag starts (Allow false keeps the shapes in place), goes on and ends.</summary>
        public event EventHandler<DiagramItemsMovingEventArgs> ItemsMoving;

        /// <summary>Raised before an automatic layout places the shapes; Handled skips it.</summary>
        public event EventHandler<DiagramCustomLayoutItemsEventArgs> CustomLayoutItems;

        /// <summary>Raised when the items change: Full when they were all replaced (cleared), else Partial.</summary>
        public event EventHandler<DiagramItemsGeneratedEventArgs> ItemsGenerated;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Controller.LayersHost.Children.Clear();
            Controller.LayersHost = GetTemplateChild("PART_LayersHost") as LayersHost ?? new LayersHost();
            Controller.LayersHost.Diagram = this;
            foreach (var item in Items)
                Controller.LayersHost.Children.Add(item);
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var children = Controller.LayersHost.Children;
            if (e.Action == NotifyCollectionChangedAction.Add)
                foreach (UIElement item in e.NewItems)
                    children.Add(item);
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                foreach (UIElement item in e.OldItems)
                    children.Remove(item);
            else
            {
                children.Clear();
                foreach (var item in Items)
                    children.Add(item);
            }
            ItemsGenerated?.Invoke(this, new DiagramItemsGeneratedEventArgs(
                e.Action == NotifyCollectionChangedAction.Reset ? GenerationKind.Full : GenerationKind.Partial));
        }

        /// <summary>
        /// A click in this stub selects only the clicked shape, and Ctrl or Shift change nothing;
        /// in DevExpress those keys add shapes to the selection or toggle them.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            var item = LayoutHelper.FindLayoutOrVisualParentObject<DiagramContentItem>(e.OriginalSource as DependencyObject);
            if (item == null || !Items.Contains(item))
            {
                ClearSelection();
                return;
            }
            if (!item.IsSelected)
                SelectItem(item);
            m_moving = SelectedItems.ToList();
            m_movingFrom = m_moving.Select(i => i.Position).ToList();
            m_dragStart = e.GetPosition(this);
            m_moved = false;
        }

        /// <summary>A drag starts past the system's drag distance; only then the diagram takes the mouse.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.LeftButton != MouseButtonState.Pressed)
                m_moving = null;
            if (m_moving == null)
                return;
            var shift = e.GetPosition(this) - m_dragStart;
            if (!m_moved)
            {
                if (Math.Abs(shift.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(shift.Y) < SystemParameters.MinimumVerticalDragDistance)
                    return;
                var started = new DiagramItemsMovingEventArgs(m_moving.Select(i => new MovingItem(i)), DiagramActionStage.Started);
                ItemsMoving?.Invoke(this, started);
                if (!started.Allow)
                {
                    m_moving = null;
                    return;
                }
                m_moved = true;
                CaptureMouse();
            }
            shift /= ZoomFactor > 0 ? ZoomFactor : 1;
            for (int i = 0; i < m_moving.Count; i++)
                m_moving[i].Position = m_movingFrom[i] + shift;
            ItemsMoving?.Invoke(this, new DiagramItemsMovingEventArgs(m_moving.Select(i => new MovingItem(i)), DiagramActionStage.Continue));
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (m_moving != null && m_moved)
                ItemsMoving?.Invoke(this, new DiagramItemsMovingEventArgs(m_moving.Select(i => new MovingItem(i)), DiagramActionStage.Finished));
            m_moving = null;
            if (IsMouseCaptured)
                ReleaseMouseCapture();
        }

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
            int z = Items.Count == 0 ? 0 : Items.Min(i => Panel.GetZIndex(i));
            foreach (var item in items.ToList())
                Panel.SetZIndex(item, --z);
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
            Controller.LayersHost.InvalidateArrange();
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
            Controller.LayersHost.InvalidateArrange();
        }

        private static double ItemWidth(FrameworkElement e) => double.IsNaN(e.Width) ? e.ActualWidth : e.Width;

        private static double ItemHeight(FrameworkElement e) => double.IsNaN(e.Height) ? e.ActualHeight : e.Height;

        /// <summary>
        /// In this stub the Sugiyama, Tree, TipOverTree, MindMapTree and OrgChart layouts all call
        /// the same plain grid of layers, and they differ only in whether layers run down or
        /// across; DevExpress runs a separate layout algorithm for each kind.
        /// </summary>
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
            if (IsLayoutHandled())
                return;
            var shapes = Items.OfType<DiagramContentItem>().ToList();
            double radius = Math.Max(ItemSpacing, shapes.Count * ItemSpacing / (2 * Math.PI));
            for (int i = 0; i < shapes.Count; i++)
            {
                double angle = 2 * Math.PI * i / Math.Max(1, shapes.Count);
                shapes[i].Position = new Point(radius + radius * Math.Cos(angle), radius + radius * Math.Sin(angle));
            }
        }

        /// <summary>Offers the items to CustomLayoutItems; true when a handler laid them out itself.</summary>
        private bool IsLayoutHandled()
        {
            var e = new DiagramCustomLayoutItemsEventArgs(Items);
            CustomLayoutItems?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>Places shapes in layers by their depth along the connectors (roots first).</summary>
        private void ApplyLayeredLayout(bool horizontal)
        {
            if (IsLayoutHandled())
                return;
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
        internal DiagramControl Diagram { get; set; }

        /// <summary>Places each item at its Position, scrolled and zoomed as the diagram is; connectors redraw.</summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var view = Diagram?.GetViewportBounds() ?? new Rect();
            double zoom = Diagram != null && Diagram.ZoomFactor > 0 ? Diagram.ZoomFactor : 1;
            foreach (UIElement child in InternalChildren)
            {
                var at = (child as DiagramItem)?.Position ?? new Point();
                child.RenderTransform = new MatrixTransform(zoom, 0, 0, zoom, (at.X - view.X) * zoom, (at.Y - view.Y) * zoom);
                if (child is DiagramConnector)
                    child.InvalidateVisual();
                child.Arrange(new Rect(child.DesiredSize));
            }
            return arrangeSize;
        }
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
