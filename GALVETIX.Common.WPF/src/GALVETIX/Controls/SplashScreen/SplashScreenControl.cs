using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Controls.SplashScreen
{
    /// <summary>
    /// Content of the wait window: a running progress bar.
    /// </summary>
    public class SplashScreenControl : ContentControl
    {
        public SplashScreenControl()
        {
            var panel = new StackPanel { Margin = new Thickness(24), MinWidth = 240 };
            panel.Children.Add(new ProgressBar { IsIndeterminate = true, Height = 6, Margin = new Thickness(0, 8, 0, 0) });
            Content = panel;
        }
    }
}
