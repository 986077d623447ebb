using System.Windows;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// A place a desktop dragged out of its panel can be dropped on.
    /// </summary>
    public interface IDesktopDropTarget
    {
        bool CanAcceptDesktop(Desktop desktop);

        /// <param name="screenPoint">where the desktop was dropped, in screen coordinates</param>
        void AcceptDesktop(Desktop desktop, Point screenPoint);
    }
}
