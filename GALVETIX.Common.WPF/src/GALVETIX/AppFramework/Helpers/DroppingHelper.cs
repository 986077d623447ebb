using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GALVETIX.AppFramework.UICore;

namespace GALVETIX.AppFramework.Helpers
{
    /// <summary>
    /// Where a dropped widget goes.
    /// </summary>
    public static class DroppingHelper
    {
        /// <summary>
        /// The mouse position relative to the widget's visual parent; the origin when the widget has
        /// no parent yet.
        /// </summary>
        /// <param name="centered">the widget's centre, not its corner, is put at the cursor</param>
        public static Point GetCursorPosRelativeToVisualParent(Widget widget, bool centered = true)
        {
            var parent = VisualTreeHelper.GetParent(widget) as IInputElement;
            if (parent == null)
                return new Point(0, 0);
            var position = Mouse.GetPosition(parent);
            if (centered)
                position.Offset(-widget.ActualWidth / 2, -widget.ActualHeight / 2);
            return position;
        }
    }
}
