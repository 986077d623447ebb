/*
 * Control with no logic of its own, whose look comes from a default style keyed to its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls
{
    public class WatchConsoleFooterStatusBar : Control
    {
        static WatchConsoleFooterStatusBar()
        {
            // Without this, the base Control style applies instead.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WatchConsoleFooterStatusBar), new FrameworkPropertyMetadata(typeof(WatchConsoleFooterStatusBar)));
        }

    }
}
