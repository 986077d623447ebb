/*
 * Shows its widgets on three layers inside a root Grid. Docked widgets go into a DockPanel.
 * Filling widgets go into a Grid that is always the DockPanel's last child, so it takes the room
 * the docked ones leave. Floating widgets go onto a Canvas drawn above both. The dock type and the
 * splitter flag are attached properties. Adding or removing a widget, or changing either property
 * on a widget this container holds, rebuilds all three layers. The container also writes and reads
 * both values for each child in the layout XML.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.AppFramework.UICore.Widgets
{
    /// <summary>
    /// Container that docks its widgets to its sides by their <see cref="DockType"/>; the widgets
    /// that fill share the room left. A widget with a splitter can be resized by dragging it.
    /// </summary>
    public class WidgetDockContainer : WidgetContainer
    {
        /// <summary>
        /// The keys under which each child's dock values are written to its node.
        /// </summary>
        private const string c_dockTypeKey = "DockType";
        private const string c_createSplitterKey = "CreateSplitter";

        /// <summary>
        /// Widgets with no value set fill the remaining room; a change re-arranges the widget's
        /// container.
        /// </summary>
        public static readonly DependencyProperty DockTypeProperty =
            DependencyProperty.RegisterAttached("DockType", typeof(DockType), typeof(WidgetDockContainer),
                new FrameworkPropertyMetadata(DockType.Fill, OnDockChanged));

        public static readonly DependencyProperty CreateSplitterProperty =
            DependencyProperty.RegisterAttached("CreateSplitter", typeof(bool), typeof(WidgetDockContainer),
                new FrameworkPropertyMetadata(false, OnDockChanged));

        private readonly DockPanel m_dockPanel;
        private readonly System.Windows.Controls.Grid m_fillGrid;
        private readonly Canvas m_floatingCanvas;

        public WidgetDockContainer() : this(new System.Windows.Controls.Grid())
        { }

        private WidgetDockContainer(System.Windows.Controls.Grid root) : base(root)
        {
            // LastChildFill makes the fill grid, which Arrange always adds last, stretch over
            // whatever room is left.
            m_dockPanel = new DockPanel { LastChildFill = true };
            m_fillGrid = new System.Windows.Controls.Grid();
            m_floatingCanvas = new Canvas();
            // The canvas is added after the dock panel, so floating widgets are drawn over the
            // docked and filling ones.
            root.Children.Add(m_dockPanel);
            root.Children.Add(m_floatingCanvas);
        }

        public static DockType GetDockType(DependencyObject obj)
        {
            return (DockType)obj.GetValue(DockTypeProperty);
        }

        public static void SetDockType(DependencyObject obj, DockType value)
        {
            obj.SetValue(DockTypeProperty, value);
        }

        public static bool GetCreateSplitter(DependencyObject obj)
        {
            return (bool)obj.GetValue(CreateSplitterProperty);
        }

        public static void SetCreateSplitter(DependencyObject obj, bool value)
        {
            obj.SetValue(CreateSplitterProperty, value);
        }

        /// <summary>
        /// The base is not called, because it would put the widget straight into the root grid;
        /// Arrange places it on the right layer instead.
        /// </summary>
        protected override void OnWidgetAdded(Widget widget)
        {
            Arrange();
        }

        protected override void OnWidgetRemoved(Widget widget)
        {
            Arrange();
        }

        public override void SerializeChildProperties(Widget child, XmlNode node)
        {
            // Both values are written for every child, defaults included.
            Xml_Helper.AddUpdateValue(node, c_dockTypeKey, GetDockType(child));
            Xml_Helper.AddUpdateValue(node, c_createSplitterKey, GetCreateSplitter(child));
        }

        public override void DeserializeChildProperties(Widget child, XmlNode node)
        {
            // The child's current values serve as the fallbacks.
            SetDockType(child, Xml_Helper.GetValueEnum(node, c_dockTypeKey, GetDockType(child)));
            SetCreateSplitter(child, Xml_Helper.GetSimpleValueBool(node, c_createSplitterKey, GetCreateSplitter(child)));
        }

        private static void OnDockChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a widget held by a dock container triggers a rebuild; a value set before the
            // widget is added takes effect when the add itself calls Arrange.
            var widget = d as Widget;
            (widget?.ParentContainer as WidgetDockContainer)?.Arrange();
        }

        /// <summary>
        /// Lays the widgets out again: docked ones in their order (each with its splitter), the
        /// filling ones in the rest, the floating ones over all.
        /// </summary>
        private void Arrange()
        {
            // All three layers are cleared first, because a WPF element can have only one parent
            // and a widget may move to another layer when its dock type changes.
            m_dockPanel.Children.Clear();
            m_fillGrid.Children.Clear();
            m_floatingCanvas.Children.Clear();
            // The order of Widgets matters, because the DockPanel docks earlier children further
            // out, so the first docked widget takes the outermost edge.
            foreach (var widget in Widgets)
            {
                var dockType = GetDockType(widget);
                switch (dockType)
                {
                    case DockType.Fill:
                        // The fill grid has no rows or columns, so all filling widgets share its
                        // one cell and are drawn over one another, later ones on top.
                        m_fillGrid.Children.Add(widget);
                        break;
                    case DockType.Floating:
                        m_floatingCanvas.Children.Add(widget);
                        break;
                    default:
                        var dock = ToDock(dockType);
                        DockPanel.SetDock(widget, dock);
                        m_dockPanel.Children.Add(widget);
                        // The splitter is added right after its widget with the same dock, so it
                        // lies between the widget and the inner area.
                        if (GetCreateSplitter(widget))
                        {
                            var splitter = CreateSplitter(widget, dock);
                            DockPanel.SetDock(splitter, dock);
                            m_dockPanel.Children.Add(splitter);
                        }
                        break;
                }
            }
            // The fill grid is added last on every rebuild, so that LastChildFill applies to it.
            m_dockPanel.Children.Add(m_fillGrid);
        }

        private static Dock ToDock(DockType dockType)
        {
            switch (dockType)
            {
                case DockType.Right:
                    return Dock.Right;
                case DockType.Top:
                    return Dock.Top;
                case DockType.Bottom:
                    return Dock.Bottom;
                default:
                    return Dock.Left;
            }
        }

        private static Thumb CreateSplitter(Widget widget, Dock dock)
        {
            // Here "vertical" means the splitter bar is upright, which is the case for widgets
            // docked left or right.
            bool vertical = dock == Dock.Left || dock == Dock.Right;
            var thumb = new Thumb
            {
                Width = vertical ? 5 : double.NaN,
                Height = vertical ? double.NaN : 5,
                Cursor = vertical ? Cursors.SizeWE : Cursors.SizeNS,
                Opacity = 0
            };
            thumb.DragDelta += (s, e) =>
            {
                if (vertical)
                {
                    // Dragging toward the inner area grows the widget. Example: a 200-wide widget
                    // docked right and dragged 10 to the left gives a change of -10, a delta of
                    // +10 and a width of 210, never less than MinWidth.
                    double delta = dock == Dock.Left ? e.HorizontalChange : -e.HorizontalChange;
                    widget.Width = Math.Max(widget.MinWidth, widget.ActualWidth + delta);
                }
                else
                {
                    double delta = dock == Dock.Top ? e.VerticalChange : -e.VerticalChange;
                    widget.Height = Math.Max(widget.MinHeight, widget.ActualHeight + delta);
                }
            };
            return thumb;
        }
    }
}
