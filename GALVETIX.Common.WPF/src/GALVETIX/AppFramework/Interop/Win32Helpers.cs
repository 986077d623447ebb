using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace GALVETIX.AppFramework.Interop
{
    /// <summary>
    /// Window helpers over user32.dll.
    /// </summary>
    public static class Win32Helpers
    {
        /// <summary>
        /// The windows by their place in the z-order, the bottom one first; activating them in this
        /// order gives the z-order back.
        /// </summary>
        public static SortedDictionary<int, Window> GetWindowsZOrders(IEnumerable<Window> windows)
        {
            var handles = new Dictionary<IntPtr, Window>();
            foreach (var window in windows)
                handles[new WindowInteropHelper(window).Handle] = window;

            var result = new SortedDictionary<int, Window>();
            int depth = 0;
            for (IntPtr hWnd = User32Api.GetTopWindow(IntPtr.Zero); hWnd != IntPtr.Zero; hWnd = User32Api.GetWindow(hWnd, User32Api.GW_HWNDNEXT))
            {
                depth++;
                Window window;
                if (handles.TryGetValue(hWnd, out window))
                    result[-depth] = window;
            }
            return result;
        }

        /// <summary>
        /// The cursor position in screen pixels; false when it could not be read.
        /// </summary>
        public static bool GetDpiDependentCursorPostion(out User32Api.POINT point)
        {
            return User32Api.GetCursorPos(out point);
        }

        /// <summary>
        /// The window belongs to this process.
        /// </summary>
        public static bool TestProcess(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
                return false;
            uint processId;
            User32Api.GetWindowThreadProcessId(hWnd, out processId);
            return processId == (uint)Process.GetCurrentProcess().Id;
        }
    }
}
