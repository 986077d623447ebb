/*
 * Lets the user reorder tabs by dragging them with the left mouse button. It also tears a tab out
 * into its own window when the pointer leaves the tab strip. The owning TabSelector wires each
 * item through Bind and Unbind. Mouse-down captures the mouse and starts a drag. Each move either
 * swaps grid columns through the parent's Move or, once the pointer leaves the parent, ends the
 * drag. For a tab whose data is a Desktop, it then opens a drag window sized to the pane host
 * found when the parent loaded. Mouse-up, or the tear-out path, restores opacity and releases
 * capture.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    using Grid = System.Windows.Controls.Grid;
    /// <summary>
    /// Keeps one drag at a time: the pressed item, its opacity before the drag, and the column and
    /// span recorded at the last swap.
    /// </summary>
    internal sealed class DragAndDropDecorator
    {
        private readonly TabSelector parent;
        private AdornerDecorator desktopHost;
        private ContentControl selectedElement;
        private bool drag;
        private double savedOpacity;
        /// <summary>
        /// Column the dragged tab left at the last swap; -1 means no swap has been recorded.
        /// </summary>
        private int lastIndexPosition = -1;
        /// <summary>
        /// Horizontal span of the dragged tab, measured just before the last swap.
        /// </summary>
        private (double X, double X1) lastPosition = (-1, -1);

        public DragAndDropDecorator(TabSelector parent)
        {
            this.parent = parent;
            this.parent.Loaded += Parent_Loaded;
        }

        private void Parent_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes first so the lookup runs only on the first Loaded. First throws if no
            // ancestor MainCustomWindow holds an AdornerDecorator named "PaneContentControl".
            this.parent.Loaded -= Parent_Loaded;
            this.desktopHost = this.parent.EnumerateParents<MainCustomWindow>()
                .SelectMany(p => p.EnumerateChildren<AdornerDecorator>())
                .First(i => string.Equals(i.Name, "PaneContentControl"));
        }

        public void Bind(TabSelectorItem element)
        {
            element.MouseLeftButtonDown += TabSelectorItem_MouseLeftButtonDown;
            element.PreviewMouseMove += TabSelectorItem_MouseMove;
            element.MouseLeftButtonUp += TabSelectorItem_MouseLeftButtonUp;
        }

        public void Unbind(TabSelectorItem element)
        {
            element.MouseLeftButtonDown -= TabSelectorItem_MouseLeftButtonDown;
            element.PreviewMouseMove -= TabSelectorItem_MouseMove;
            element.MouseLeftButtonUp -= TabSelectorItem_MouseLeftButtonUp;
        }

        public void TabSelectorItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ContentControl element) || !this.parent.IsCanDragAndDrop)
                return;
            this.selectedElement = element;
            // Capture keeps move and up events coming to this tab while the pointer is outside it,
            // which the tear-out check depends on.
            this.selectedElement.CaptureMouse();
            this.savedOpacity = this.selectedElement.Opacity;
            this.drag = true;
            this.ResetPosition();
        }

        private void TabSelectorItem_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.selectedElement is null || !this.drag)
                return;
            // Always scales the saved value, not the current one, so repeated moves do not
            // compound. For example, 1.0 becomes 0.7 on every move.
            this.selectedElement.Opacity = savedOpacity * 0.7;
            Point position = e.GetPosition(parent);
            if (IsMouseOutFromControl(this.parent, position))
            {
                var selectedControl = this.selectedElement;
                // Ends the drag through the normal mouse-up path, so capture is released and
                // opacity restored before the neighbour is selected.
                this.TabSelectorItem_MouseLeftButtonUp(selectedControl, new MouseButtonEventArgs(
                    e.MouseDevice, e.Timestamp, MouseButton.Left));
                this.parent.SelectAdjacent(selectedControl.DataContext);
                if (selectedControl.DataContext is Desktop desktop)
                {
                    // The new window is sized to the pane host and placed using the parent's
                    // Position.
                    Vector desireablePosition = new Vector(parent.Position.X, parent.Position.Y);
                    DesktopDragWindowHook.CreateNewDragWindow(
                        desktopHost.ActualWidth, desktopHost.ActualHeight, desireablePosition, desktop);
                    return;
                }
            }
            var index = this.parent.GetColumnIndexByPoint(position);
            var currentColumn = Grid.GetColumn(this.selectedElement);
            // Pointer is still over the tab's own column, so any pending swap guard is cleared and
            // nothing moves.
            if (index == currentColumn)
            {
                this.ResetPosition();
                return;
            }
            // After a swap, moving back into the column just left is ignored while the pointer is
            // outside the span recorded before that swap. This keeps two tabs of different widths
            // from swapping back and forth.
            if (index == -1 || index == currentColumn || (
                index == this.lastIndexPosition && (this.lastPosition.X > position.X || position.X > this.lastPosition.X1)))
                return;
            this.lastIndexPosition = currentColumn;
            this.lastPosition = this.parent.GetControlPosition(this.selectedElement);
            this.parent.Move(index, currentColumn);
            // If the pointer no longer lies over the column the tab came from, the guard is
            // dropped at once.
            if (currentColumn != this.parent.GetColumnIndexByPoint(position))
            {
                this.ResetPosition();
            }
        }

        public void TabSelectorItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.selectedElement != null)
            {
                this.selectedElement.ReleaseMouseCapture();
                this.selectedElement.Opacity = this.savedOpacity;
            }
            this.drag = false;
        }

        private void ResetPosition()
        {
            this.lastIndexPosition = -1;
            this.lastPosition = (-1, -1);
        }

        /// <summary>
        /// Allows 2 px of slack on the left and top and 1 px on the right and bottom. For example,
        /// with a width of 300, X = 301.5 counts as outside.
        /// </summary>
        private static bool IsMouseOutFromControl(FrameworkElement control, Point point)
        {
            return point.X < -2 || point.Y < -2 || point.X > control.ActualWidth + 1 || point.Y > control.ActualHeight + 1;
        }
    }
}
