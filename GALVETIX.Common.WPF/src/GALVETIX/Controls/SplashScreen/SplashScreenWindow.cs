using System.Windows;

namespace GALVETIX.Controls.SplashScreen
{
    /// <summary>
    /// Borderless wait window in the middle of the screen, over the others.
    /// </summary>
    public class SplashScreenWindow : Window
    {
        public SplashScreenWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Topmost = true;
        }
    }
}
