/*
 * Defines five routed commands owned by HamburgerMenuControlCommands. The class holds only the
 * command identities and binds no handlers. OkCommand and CancelCommand are read-only, while the
 * other three can be replaced at run time.
 */
using System.Windows.Input;

namespace GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl
{
    public static class HamburgerMenuControlCommands
    {
        public static ICommand OkCommand { get; } = new RoutedCommand("OkCommand", typeof(HamburgerMenuControlCommands));

        public static ICommand CancelCommand { get; } = new RoutedCommand("CancelCommand", typeof(HamburgerMenuControlCommands));

        public static ICommand ForwardCommand { get; set; } = new RoutedCommand("ForwardCommand", typeof(HamburgerMenuControlCommands));

        public static ICommand ConferenceCommand { get; set; } = new RoutedCommand("ConferenceCommand", typeof(HamburgerMenuControlCommands));

        public static ICommand CallCommand { get; set; } = new RoutedCommand("CallCommand", typeof(HamburgerMenuControlCommands));
    }
}
