/*
 * Swallows wheel input on the element it is attached to: the command marks each MouseWheel event
 * handled, so the event stops bubbling to parents such as an enclosing scroll viewer.
 */
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public class MouseWheelHandleBehavior : EventToCommand
    {
        public MouseWheelHandleBehavior()
        {
            Event = UIElement.MouseWheelEvent;
            PassEventArgsToCommand = true;
            Command = new DelegateCommand<MouseWheelEventArgs>(e =>
            {
                e.Handled = true;
                return;
            });
        }
    }
}
