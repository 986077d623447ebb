using System;
using GALVETIX.AppFramework.Interop;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// Finds where a dragged window is dropped.
    /// </summary>
    public static class WidgetDragDropManager
    {
        /// <summary>
        /// The topmost visible window under the point other than the dragged one; zero when none.
        /// </summary>
        public static IntPtr GetSecondWindow(IntPtr draggedWindow, User32Api.POINT point)
        {
            for (IntPtr hWnd = User32Api.GetTopWindow(IntPtr.Zero); hWnd != IntPtr.Zero; hWnd = User32Api.GetWindow(hWnd, User32Api.GW_HWNDNEXT))
            {
                if (hWnd == draggedWindow || !User32Api.IsWindowVisible(hWnd))
                    continue;
                User32Api.RECT rect;
                if (User32Api.GetWindowRect(hWnd, out rect) && rect.Contains(point))
                    return hWnd;
            }
            return IntPtr.Zero;
        }
    }
}
