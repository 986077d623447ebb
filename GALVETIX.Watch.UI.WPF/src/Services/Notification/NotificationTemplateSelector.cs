/*
 * Template selector that returns the application resource "BasicNotificationTemplate" for
 * BasicNotificationVm items and falls back to base selection for anything else. The resource is
 * looked up once, when the selector is constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Services.Notification {
    public class NotificationTemplateSelector: DataTemplateSelector {
        public DataTemplate Basic { get; set; }

        public NotificationTemplateSelector() {
            // FindResource throws if the key is missing, so the resource must exist before a
            // selector is created. Notifications creates one for each new NotificationService.
            Basic = Application.Current.FindResource("BasicNotificationTemplate") as DataTemplate;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if (item is BasicNotificationVm) {
                return Basic;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
