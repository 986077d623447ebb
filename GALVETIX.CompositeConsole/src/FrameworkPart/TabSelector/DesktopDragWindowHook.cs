/*
 * Moves a desktop out of its panel into a new floating window and drives that window while it is
 * dragged, using the DrawWindowHookBase callbacks. CreateNewDragWindow builds the window and hands
 * it the desktop. During the drag, OnMoving looks for a window of this application under the
 * cursor and hit-tests it for an IDesktopDropTarget. When a target accepts the desktop, the drag
 * window is closed and the desktop is passed to that target. OnDragStart and OnDragFinished switch
 * the window between its floating-drag look and a normal window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.Interop;
using GALVETIX.AppFramework.UICore;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    sealed class DesktopDragWindowHook : DrawWindowHookBase
    {
        readonly Desktop desktop;

        private DesktopDragWindowHook(Window window, Vector offsetPosition, Desktop desktop):base(window,offsetPosition)
        {                        
            this.desktop = desktop;
        }
        /// <summary>
        /// Order matters: the desktop is removed from its current panel before being added to the
        /// new window's panel, and the hook is attached only after the window is shown and
        /// activated.
        /// </summary>
        public static void CreateNewDragWindow(double width, double height, Vector cursorOffset, Desktop desktop)
        {
            DesktopPanel newDesktopPanel;
            var newWindow = (MainCustomWindow)DesktopManager.Manager.Application.CreateWindowWithDesktopPanel(out newDesktopPanel);
            newWindow.WindowState = WindowState.Normal;
            newWindow.Width = width;
            newWindow.Height = height;
            // Set while the window is only a drag carrier, so closing it does not close the
            // application; OnDragFinished clears it.
            newWindow.BlockCloseApplication = true;
           
            desktop.DesktopPanel.Desktops.Remove(desktop);
            newDesktopPanel.Desktops.Add(desktop);
            newWindow.Show();
            newWindow.Activate();
            new DesktopDragWindowHook(newWindow, cursorOffset, desktop);
        }

        #region Overrides
        protected override void OnDragStart()
        {
            // Window properties are changed through the window's Dispatcher, since these callbacks
            // may arrive outside the UI thread.
            window.Dispatcher.Invoke(new Action(() =>
            {
                window.WindowState = WindowState.Normal;
                window.ShowInTaskbar = false;
                window.Topmost = true;
            }));
        }

        protected override void OnDragFinished()
        {
            window.Dispatcher.Invoke(new Action(() =>
            {
                (window as MainCustomWindow).BlockCloseApplication = false;
                window.WindowState = WindowState.Normal;
                window.Opacity = 1;
                window.ShowInTaskbar = true;
                window.Topmost = false;
            }));
        }

        protected override void OnMoving(IntPtr lParam)
        {
            // Looks for the window under the cursor other than the dragged one; the method returns
            // early unless Win32Helpers.TestProcess accepts the handle.
            IntPtr hWnd = WidgetDragDropManager.GetSecondWindow(windowHandle, CursorPoint);
            if (!Win32Helpers.TestProcess(hWnd)) return;

            var targetHwndSource = HwndSource.FromHwnd(hWnd);
            if (targetHwndSource == null) return;

            var targetWindow = targetHwndSource.RootVisual as Window;
            if (targetWindow == null) return;

            BringWindowToFront(hWnd);

            //HitTesting on windows based on point
            var point = new Point(CursorPoint.X, CursorPoint.Y);
            // The screen cursor point is turned into the target window's coordinates before hit
            // testing.
            HitTestResult result = VisualTreeHelper.HitTest(targetWindow, targetWindow.PointFromScreen(point));
            if (result == null || result.VisualHit == null) return;

            // trying to find IDesktopDropTarget object in isualTree - it should handle and drag/drop target events
            var dropTarget = result.VisualHit.EnumerateSelfWithParents().OfType<IDesktopDropTarget>().FirstOrDefault();

            if (dropTarget == null)
            {
                // try also to find if any IDesktopDropTarget can be created based on end point hit (in "empty" spaces)
                var dropTargetRight = result.VisualHit as IDesktopDropTarget;
                if (dropTargetRight != null) dropTarget = dropTargetRight;
            }

            // A target is used only if it accepts this desktop; otherwise the drag simply
            // continues.
            if (dropTarget == null || !dropTarget.CanAcceptDesktop(desktop)) return;

            // The drag window is closed first, then the desktop is detached from whatever panel
            // holds it, and only then handed to the target with the screen point.
            window.Close();
                desktop.DesktopPanel?.Desktops.Remove(desktop);
            dropTarget.AcceptDesktop(desktop, point);
           
        }
        #endregion
    }
}
