/*
 * Declares the user32.dll calls, structures and constants that the window helpers use:
 * Win32Helpers walks the top-level windows with GetTopWindow and GetWindow to rank them by
 * z-order, reads the cursor with GetCursorPos, and compares a window's process id with
 * GetWindowThreadProcessId.
 */
using System;
using System.Runtime.InteropServices;

namespace GALVETIX.AppFramework.Interop
{
    /// <summary>
    /// Functions of user32.dll.
    /// </summary>
    public static class User32Api
    {
        /// <summary>
        /// Virtual key codes.
        /// </summary>
        public enum VK
        {
            LBUTTON = 0x01
        }

        /// <summary>
        /// Sequential layout keeps the fields in the order the native call fills them, X then Y, as
        /// 32-bit integers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public bool Contains(POINT point)
            {
                // Left and Top are inclusive, Right and Bottom exclusive: with Left 0 and Right
                // 100, X 99 is inside and X 100 is not.
                return point.X >= Left && point.X < Right && point.Y >= Top && point.Y < Bottom;
            }
        }

        /// <summary>
        /// Passed to GetWindow, it gives the window just below the given one in z-order;
        /// Win32Helpers loops on it until zero comes back.
        /// </summary>
        public const uint GW_HWNDNEXT = 2;

        /// <summary>
        /// The high bit of the returned short is set while the key is down, so a negative value
        /// means pressed.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetKeyState(VK key);

        [DllImport("user32.dll")]
        public static extern IntPtr DefWindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, WM msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorPos(out POINT point);

        [DllImport("user32.dll")]
        public static extern IntPtr GetTopWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint cmd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
    }
}
