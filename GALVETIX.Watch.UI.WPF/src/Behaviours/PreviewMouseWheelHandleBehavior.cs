/*
 * Intercepts tunnelling wheel input that starts inside a Popup and re-raises it as a bubbling
 * MouseWheel event from the original source.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using GALVETIX.Common.WPF.Helpers;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    /// <summary>
    /// Prevents event bubbling up from underlying popups
    /// </summary>
    public class PreviewMouseWheelHandleBehavior : EventToCommand
    {
        public PreviewMouseWheelHandleBehavior()
        {
            Event = UIElement.PreviewMouseWheelEvent;
            PassEventArgsToCommand = true;
            Command = new DelegateCommand<MouseWheelEventArgs>(HandlePreviewMouseWheel);
        }

        private void HandlePreviewMouseWheel(MouseWheelEventArgs e)
        {
            // If OriginalSource is not a UIElement, or has no Popup ancestor, the wheel input is
            // left untouched.
            var popup = (e.OriginalSource as UIElement)?.FindAncestor<Popup>();

            if (popup == null)
            {
                return;
            }

            // Handling the preview stops the normal wheel route, and the replacement event then
            // starts at the element under the pointer.
            e.Handled = true;

            MouseWheelEventArgs eventArgs =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = UIElement.MouseWheelEvent
                };

            (e.OriginalSource as UIElement)?.RaiseEvent(eventArgs);
        }
    }
}
