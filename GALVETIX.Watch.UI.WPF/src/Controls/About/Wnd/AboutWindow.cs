/*
 * Window that applies the style keyed by the CustomWindow type and closes itself when any key is
 * pressed while Escape is held down.
 */
using GALVETIX.Controls;
using System.Windows;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.About.Wnd
{
    public class AboutWindow : CustomWindow
    {
        public AboutWindow()
        {
            Style = FindResource(typeof(CustomWindow)) as Style;
            KeyDown += AboutWindow_KeyDown;
        }

        private void AboutWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Escape))
                if (sender is AboutWindow window)
                    window.Close();
        }
    }
}
