/*
 * A WPF window that, once loaded, fixes its content-derived size, lets its content stretch with
 * later resizing and moves itself near the centre of whatever ParentUIObject describes. That
 * reference may be a WinForms control, a window handle, a screen point, a rectangle, a WPF element
 * or null. Each kind yields a screen and a target centre, falling back to the primary screen's
 * working area. The window's own centre is then moved onto the target, shifted by 10, and its left
 * and top edges are kept inside the working area. Failures while positioning or loading the icon
 * are swallowed.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;


namespace GALVETIX.Map.Wpf.UI
{
    public partial class OrdinalWindow : Window
    {
        /// <summary>
        /// May hold any kind handled in setMyCentreLocation; it is read only when Loaded fires, so
        /// it must be set before the window is shown.
        /// </summary>
        private object m_parentUIObject;

        public OrdinalWindow()
        {
            InitializeComponent();

            // если приложение - WPF
            // дожидаемся отрисовки окна, только после этого мы можем вычислить положение контрола и выставить текущее расположение
            Loaded += OrdinalWindow_Loaded;
        }

        /// <summary>
        /// Runs after layout, when ActualWidth and ActualHeight hold the size that SizeToContent
        /// produced.
        /// </summary>
        private void OrdinalWindow_Loaded(object sender, RoutedEventArgs e)   // часть для WPF-приложений
        {
            FrameworkElement fe = this.Content as FrameworkElement;
            if (fe != null)
            {
                // размер окна, то что мы наблюдаем сейчас в "дизайне" слева.
                double width = this.ActualWidth;
                double height = this.ActualHeight;

                // привязываем ширину и высоту контрола к размерам окна
                this.SizeToContent = SizeToContent.Manual;
                // Manual sizing with the measured size pinned keeps the window at that size
                // instead of following later content changes.
                this.Width = width;
                this.Height = height;
                // при этом контрол (окно) будет заполнять эту область.
                fe.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                fe.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                // NaN means Auto in WPF, so with stretch alignment the content fills the window
                // and follows it when the user resizes.
                fe.Width = double.NaN;
                fe.Height = double.NaN;

                // Positioning happens only when the content is a FrameworkElement.
                setMyCentreLocation();
            }

            try
            {
                // The icon associated with the entry assembly's module file becomes the window
                // icon; any failure, such as a missing entry assembly, leaves the default icon.
                System.Drawing.Icon ico = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().ManifestModule.Name);
                Icon = WpfHelp.GetBitmapSourceFromGdiImage(ico);
            }
            catch { }
        }

        public object ParentUIObject
        {
            get { return m_parentUIObject; }
            set { m_parentUIObject = value; }
        }

        private void setMyCentreLocation()
        {
            try
            {
                #region Определение положения окна

                // screen supplies the working area used for fallback centres and for the final
                // edge check; centreX and centreY are the target centre in screen coordinates.
                Screen screen = null;
                double centreX = 0;
                double centreY = 0;

                if (ParentUIObject == null)  // Если объекта не существует, то центрируем по экрану
                {
                    getDefaultScreenData(out screen, out centreX, out centreY);
                }
                else if (ParentUIObject is Control)  // В Winforms-приложении координат не имеют смысла. Пользователь наблюдает последовательно текущие элементы интерфейса 
                {
                    Control myControl = (Control)ParentUIObject;
                    screen = Screen.FromControl(myControl);

                    // The owning form's bounds give the centre; without a form, the centre of the
                    // control's screen working area is used.
                    Form myWinform = myControl.FindForm();
                    if (myWinform != null)
                    {
                        centreX = calcCenter(myWinform.Location.X, myWinform.Width);
                        centreY = calcCenter(myWinform.Location.Y, myWinform.Height);
                    }
                    else
                    {
                        centreX = calcCenter(screen.WorkingArea.Left, screen.WorkingArea.Width);
                        centreY = calcCenter(screen.WorkingArea.Top, screen.WorkingArea.Height);
                    }
                }
                else if (ParentUIObject is IntPtr)  // В Winforms-приложении координат не имеют смысла. Пользователь наблюдает последовательно текущие элементы интерфейса 
                {
                    bool isCentreCalculated = false;
                    IntPtr intPtr = (IntPtr)ParentUIObject;
                    screen = Screen.FromHandle(intPtr);

                    // Control.FromHandle returns null for a handle that does not belong to a
                    // WinForms control in this process; the screen's working-area centre is then
                    // used.
                    Control myControl = Control.FromHandle(intPtr);
                    if (myControl != null)
                    {
                        Form myWinform = myControl.FindForm();
                        if (myWinform != null)
                        {
                            centreX = calcCenter(myWinform.Location.X, myWinform.Width);
                            centreY = calcCenter(myWinform.Location.Y, myWinform.Height);
                            isCentreCalculated = true;
                        }
                    }

                    if (!isCentreCalculated)
                    {
                        centreX = calcCenter(screen.WorkingArea.Left, screen.WorkingArea.Width);
                        centreY = calcCenter(screen.WorkingArea.Top, screen.WorkingArea.Height);
                    }
                }
                else if (ParentUIObject is System.Drawing.Point)  // метод не вычисляет положение родительского контрола, а использует точку, которую ему задали явно
                {
                    System.Drawing.Point point = (System.Drawing.Point)ParentUIObject;
                    screen = Screen.FromPoint(point);
                    // The point is taken as the centre itself, not as a corner.
                    centreX = point.X;
                    centreY = point.Y;
                }
                else if (ParentUIObject is Rectangle)  // метод не вычисляет положение родительского контрола, а использует положение, которое ему задали явно
                {
                    Rectangle rect = (Rectangle)ParentUIObject;
                    screen = Screen.FromRectangle(rect);
                    centreX = calcCenter(rect.X, rect.Width);
                    centreY = calcCenter(rect.Y, rect.Height);
                }
                else if (ParentUIObject is DependencyObject)  // В WPF-приложении собним размер работает получаем положение на кране
                {
                    Window myWindow = WpfHelp.GetParentWindow(ParentUIObject as DependencyObject);
                    if (myWindow != null)
                    {
                        screen = Screen.FromHandle(new WindowInteropHelper(myWindow).Handle);
                        centreX = calcCenter(myWindow.Left, myWindow.Width);
                        centreY = calcCenter(myWindow.Top, myWindow.Height);

                        // вычисляем окно с учетом того, что оно на весь экран
                        if (myWindow.WindowState == WindowState.Maximized)
                        {
                            // For a maximized window, Left and Width describe the restore bounds,
                            // so the working area of its screen is used instead.
                            centreX = calcCenter(screen.WorkingArea.Left, screen.WorkingArea.Width);
                            centreY = calcCenter(screen.WorkingArea.Top, screen.WorkingArea.Height);
                        }
                    }
                    else
                    {
                        getDefaultScreenData(out screen, out centreX, out centreY);
                    }
                }
                else
                {
                    getDefaultScreenData(out screen, out centreX, out centreY);
                }

                #endregion

                #region Перемещение окна в центр определенного выше положения
                // Example: a window with Left 0 and Width 400 has its centre at 200; with a target
                // centre of 960 the shift is -760, so Left becomes 760 and then 770 after the
                // offset of 10.
                double x = calcCenter(this.Left, this.Width);
                double y = calcCenter(this.Top, this.Height);

                double deltaX = x - centreX;
                this.Left -= deltaX;
                this.Left += 10;

                double deltaY = y - centreY;
                this.Top -= deltaY;
                this.Top += 10;

                // определяем не ушло ли окно за границу экрана, и если ушло, то перемещаем обратно
                if (this.Left < screen.WorkingArea.Left)
                {
                    // Only the left and top edges are checked against the working area.
                    this.Left = screen.WorkingArea.Left;
                }

                if (this.Top < screen.WorkingArea.Top)
                {
                    this.Top = screen.WorkingArea.Top;
                }
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// Fallback target: the centre of the primary screen's working area, which excludes
        /// taskbars.
        /// </summary>
        private static void getDefaultScreenData(out Screen screen, out double centreX, out double centreY)
        {
            screen = Screen.PrimaryScreen;
            centreX = calcCenter(screen.WorkingArea.Left, screen.WorkingArea.Width);
            centreY = calcCenter(screen.WorkingArea.Top, screen.WorkingArea.Height);
        }

        /// <summary>
        /// Returns the midpoint of a span: left 100 and width 400 give 300.
        /// </summary>
        private static double calcCenter(double left, double width)
        {
            return left + width / 2;
        }
    }
}
