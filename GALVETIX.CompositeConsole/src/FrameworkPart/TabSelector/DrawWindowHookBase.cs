/*
 * Drags a WPF window with the mouse by handing it to Windows' own move loop. The constructor reads
 * the cursor and places the window at the cursor minus a given offset. It then posts a caption
 * click so Windows starts the move, and hooks the window's message procedure. The hook turns
 * window messages into the OnDragStart, OnMoving, OnMove and OnDragFinished callbacks that
 * subclasses override. It removes itself when the drag ends or the window is destroyed.
 * CursorPoint and CursorVector always change together through the private setter.
 */
using GALVETIX.AppFramework.Interop;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    internal abstract class DrawWindowHookBase
    {
        private const int HTCAPTION = 2;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Перемещаемое окно.
        /// </summary>
        protected Window window;

        /// <summary>
        /// Хелпер для взаимодействия с окном WPF.
        /// </summary>
        private WindowInteropHelper interopHelper;

        /// <summary>
        /// Указатель на окно Win32.
        /// </summary>
        protected IntPtr windowHandle;

        /// <summary>
        /// WPF-обертка для управления окном Win32.
        /// </summary>
        protected HwndSource hwndSource;

        /// <summary>
        /// Смещение позиции окна за курсор.
        /// </summary>
        private Vector offsetPosition;

        private User32Api.POINT cursorPoint;

        protected User32Api.POINT CursorPoint
        {
            get => this.cursorPoint;
            private set
            {
                this.cursorPoint = value;
                this.CursorVector = new Vector(value.X, value.Y);
            }
        }

        /// <summary>
        /// Позиция курсора мыши.
        /// </summary>
        protected Vector CursorVector { get; private set; }

        public DrawWindowHookBase(Window window, Vector offsetPosition)
        {
            this.window = window;
            this.offsetPosition = offsetPosition;
            // Cursor and handle are read before OnDragStart runs, so overrides can use them. The
            // hook is added last, after the window has been placed and the move posted.
            this.CursorPoint = GetDpiDependentCursorPositionWin32();
            this.interopHelper = new WindowInteropHelper(window);
            this.windowHandle = interopHelper.Handle;
            this.hwndSource = HwndSource.FromHwnd(windowHandle);

            this.OnDragStart();
            this.MoveWindowByCursorPosition();
            hwndSource.AddHook(HookHandle);
        }

        protected virtual IntPtr HookHandle(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // If neither WPF nor GetKeyState (high bit 128) reports the left button as down, any
            // message is treated as button-up. This ends the drag even when Windows sends no real
            // button-up during the move loop.
            int processMessage = Mouse.LeftButton == MouseButtonState.Pressed
                || (User32Api.GetKeyState(User32Api.VK.LBUTTON) & 128) != 0 ? msg : (int)WM.LBUTTONUP;

            switch (processMessage)
            {
                case (int)WM.MOVING:
                    this.OnMoving(lParam);
                    // Marks WM_MOVING as handled so the subclass's OnMoving decides what happens
                    // with the proposed rectangle in lParam.
                    handled = true;
                    break;
                case (int)WM.MOVE:
                    this.CursorPoint = GetDpiDependentCursorPositionWin32();
                    this.OnMove();
                    break;
                case (int)WM.LBUTTONDOWN:
                    OnDragStart();
                    break;
                case (int)WM.LBUTTONUP:
                case (int)WM.EXITSIZEMOVE:
                    // Finishing the drag also removes the hook, so each instance serves exactly
                    // one drag.
                    this.OnDragFinished();
                    this.hwndSource.RemoveHook(HookHandle);
                    break;
                case (int)WM.DESTROY:
                    // DefWindowProc is called before the hook is removed, so default destroy
                    // handling still runs for this message.
                    User32Api.DefWindowProc(hwnd, msg, wParam, lParam);
                    this.hwndSource.RemoveHook(HookHandle);
                    break;
            }
            // Returns zero for every message, including those marked handled.
            return IntPtr.Zero;
        }

        protected virtual void OnDragStart() { }

        protected virtual void OnMove() { }

        protected virtual void OnDragFinished() { }

        protected virtual void OnMoving(IntPtr lParam) { }

        protected void DoDragMove()
        {
            // A non-client left-button-down on the caption (HTCAPTION) makes Windows start its
            // modal move loop, as if the user had pressed the title bar.
            User32Api.PostMessage(windowHandle, WM.NCLBUTTONDOWN, new IntPtr(HTCAPTION), IntPtr.Zero);
        }

        private void MoveWindowByCursorPosition()
        {
            // For example, a cursor at (500, 300) with an offset of (40, 10) puts the window at
            // Left 460, Top 290.
            var shiftCursorPosition = this.CursorVector - this.offsetPosition;
            // Invoke runs the placement and the posted caption click on the window's dispatcher
            // thread.
            window.Dispatcher.Invoke(() =>
            {
                window.Left = shiftCursorPosition.X;
                window.Top = shiftCursorPosition.Y;
                this.DoDragMove();
            });
        }

        private IntPtr lastFronthWnd = IntPtr.Zero;
        protected void BringWindowToFront(IntPtr hWnd)
        {
            // Skips the call when the same handle was brought forward last time, which avoids
            // repeated SetWindowPos calls during a drag.
            if (this.lastFronthWnd == hWnd)
                return;

            this.lastFronthWnd = hWnd;

            // An insert-after of zero means top of the Z-order. The flags keep the window's size,
            // position and activation unchanged.
            User32Api.SetWindowPos(hWnd, (IntPtr)0, 0, 0, 0, 0,
                SWP_NOSIZE |
                SWP_NOMOVE |
                SWP_NOACTIVATE);
        }

        protected static User32Api.POINT GetDpiDependentCursorPositionWin32()
        {
            if (Win32Helpers.GetDpiDependentCursorPostion(out User32Api.POINT value))
                return value;
            // Returns (-1, -1) when the cursor position cannot be read.
            return new User32Api.POINT(-1, -1);
        }
    }
}
