using System.Windows;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Window of the application: a Window whose frame buttons and header can be switched off.
    /// </summary>
    public class CustomWindow : Window
    {
        public static readonly DependencyProperty ShowWindowHeaderProperty =
            DependencyProperty.Register("ShowWindowHeader", typeof(bool), typeof(CustomWindow),
                new PropertyMetadata(true, (o, args) => ((CustomWindow)o).WindowStyle = (bool)args.NewValue ? WindowStyle.SingleBorderWindow : WindowStyle.None));

        public static readonly DependencyProperty ShowMinimizeButtonProperty =
            DependencyProperty.Register("ShowMinimizeButton", typeof(bool), typeof(CustomWindow), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowFullScreenButtonProperty =
            DependencyProperty.Register("ShowFullScreenButton", typeof(bool), typeof(CustomWindow), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowHelpButtonProperty =
            DependencyProperty.Register("ShowHelpButton", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty IsHelpButtonEnabledProperty =
            DependencyProperty.Register("IsHelpButtonEnabled", typeof(bool), typeof(CustomWindow), new PropertyMetadata(true));

        public static readonly DependencyProperty EnableAcrylicProperty =
            DependencyProperty.Register("EnableAcrylic", typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty TitleCenterProperty =
            DependencyProperty.Register("TitleCenter", typeof(object), typeof(CustomWindow), new PropertyMetadata(null));

        public static readonly DependencyProperty IsCloseButtonEnabledProperty =
            DependencyProperty.Register("IsCloseButtonEnabled", typeof(bool), typeof(CustomWindow), new PropertyMetadata(true));

        public CustomWindow()
        { }

        public CustomWindow(object content)
        {
            Content = content;
        }

        public bool ShowWindowHeader
        {
            get { return (bool)GetValue(ShowWindowHeaderProperty); }
            set { SetValue(ShowWindowHeaderProperty, value); }
        }

        public bool ShowMinimizeButton
        {
            get { return (bool)GetValue(ShowMinimizeButtonProperty); }
            set { SetValue(ShowMinimizeButtonProperty, value); }
        }

        public bool ShowFullScreenButton
        {
            get { return (bool)GetValue(ShowFullScreenButtonProperty); }
            set { SetValue(ShowFullScreenButtonProperty, value); }
        }

        public bool ShowHelpButton
        {
            get { return (bool)GetValue(ShowHelpButtonProperty); }
            set { SetValue(ShowHelpButtonProperty, value); }
        }

        public bool IsHelpButtonEnabled
        {
            get { return (bool)GetValue(IsHelpButtonEnabledProperty); }
            set { SetValue(IsHelpButtonEnabledProperty, value); }
        }

        public bool EnableAcrylic
        {
            get { return (bool)GetValue(EnableAcrylicProperty); }
            set { SetValue(EnableAcrylicProperty, value); }
        }

        public bool IsCloseButtonEnabled
        {
            get { return (bool)GetValue(IsCloseButtonEnabledProperty); }
            set { SetValue(IsCloseButtonEnabledProperty, value); }
        }

        /// <summary>
        /// The window is closed by the program and must close whatever its content says.
        /// </summary>
        public bool IsForceClose { get; set; }

        /// <summary>
        /// Content shown in the middle of the window header.
        /// </summary>
        public object TitleCenter
        {
            get { return GetValue(TitleCenterProperty); }
            set { SetValue(TitleCenterProperty, value); }
        }
    }
}
