/*
 * Forwards mouse-wheel input from a ScrollViewer to the ScrollViewer that FindAncestor returns for
 * it. This happens only while the associated viewer's horizontal scroll bar is not computed as
 * visible. The wheel handler is hooked on attach and unhooked on detach.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using GALVETIX.Common.WPF.Helpers;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public class DisableScrollWhenNoScrollBarsBehavior : Behavior<ScrollViewer>
    {
        protected override void OnAttached()
        {
            AssociatedObject.PreviewMouseWheel += OnPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= OnPreviewMouseWheel;
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (AssociatedObject.ComputedHorizontalScrollBarVisibility != System.Windows.Visibility.Visible)
            {
                var scrollViewer = AssociatedObject.FindAncestor<ScrollViewer>();
                if (scrollViewer != null)
                {
                    // Marking the preview handled stops this viewer from scrolling. A fresh
                    // MouseWheel event with the same device, timestamp and delta is then raised on
                    // the ancestor instead.
                    e.Handled = true;
                    var eventArgs =
                        new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                        {
                            RoutedEvent = System.Windows.UIElement.MouseWheelEvent
                        };
                    scrollViewer.RaiseEvent(eventArgs);
                }
            }
        }
    }
}
