/*
 * Event-args converter that passes the event's sender on in place of its arguments.
 */
using System.Windows;
using DevExpress.Mvvm.UI;

namespace GALVETIX.Watch.UI.WPF.Tooltips
{
    public class ToolTipArgsConverter : IEventArgsConverter
    {
        public object Convert(object sender, object args)
        {
            return sender;
        }
    }
}
