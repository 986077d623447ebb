using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Network.Notification
{
    /// <summary>
    /// Adds a header, caption and icon template to the shared notification view model, set through
    /// the three-argument constructor or later through the property setters.
    /// </summary>
    public class WatchConsoleNotificationVM: ConsoleNotificationVM
    {
        public string Header { get; set; }

        public string Caption { get; set; }

        public DataTemplate Icon { get; set; }

        public WatchConsoleNotificationVM()
        {
        }

        public WatchConsoleNotificationVM(string header, string caption, DataTemplate icon)
        {
            Header = header;
            Caption = caption;
            Icon = icon;
        }
    }
}
