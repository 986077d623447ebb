/*
 * Shows custom toast notifications for a UI element through the DevExpress NotificationService
 * attached to that element's window. Show resolves the window (falling back to MainWindow), gets
 * or creates the service, and creates a notification for the model. It then wires the model's hide
 * delegates to the shared static NotificationMap, registers the notification and starts it
 * asynchronously. When the show task completes, OnNotificationShown moves to the dispatcher,
 * handles activation and removes the notification from the map. The first notifier obtained is
 * kept in s_customNotifier and used by NotifierInjected.ChangeScreen to reapply screen position.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;

using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;

using GALVETIX.Description;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.UI.WPF.Network.Notification;

namespace GALVETIX.Watch.UI.WPF.Services.Notification {
    // Represents helper-class to make working with notifications easier
    public static class Notifications {
        // Provides Notifier-object for current application
        private static CustomNotifier s_customNotifier;
        // Duration of toast messages
        public static TimeSpan NotificationDuration = TimeSpan.FromHours(24);
        // Provides storage of running notifications
        private static readonly NotificationMap s_notificationMap = new NotificationMap();
        /// <summary>
        /// Shows typed custom notification
        /// </summary>
        /// <typeparam name="T">Type of custom model using in notification</typeparam>
        /// <param name="source">Root of UI</param>
        /// <param name="model">Model of notification</param>
        /// <param name="onActivated">On notification action</param>
        /// <returns>Notification-object</returns>
        public static INotification Show<T>(Func<DependencyObject> source, T model,
            Action<T> onActivated) where T : ConsoleNotificationVM {
            // Source is a factory called once per Show, so the element is resolved at show time
            // rather than when the caller captured it.
            var uiObject = source();
            Window parentWindow;
            if (uiObject != null) {
                parentWindow = Window.GetWindow(uiObject);
            } else {
                // Fallback, если объект окна не найден используем главное окно
                uiObject = parentWindow = Application.Current.MainWindow;
                Settings.Logger.WriteLog(Logger.LogSeverity.Warning,
                    "Visual object not found, used MainWindow");
            }
            // Skip notification if no visual element was found
            if (parentWindow == null) {
                Settings.Logger.WriteLog(Logger.LogSeverity.Warning,
                    "Visual object not found, notification skipped");
                // Reached when the element is not inside any Window, or when MainWindow is null.
                // Callers of the generic overload must then handle a null result.
                return null;
            }
            var ns = GetNotificationService(parentWindow);
            // The service comes from the window, so notifications are positioned per window. The
            // map, however, is keyed by the original uiObject, not by the window.
            var n = ns.CreateCustomNotification(model);
            // Get notifier object
            var notifier =
                Injection.GetInstanceField(
                    typeof(NotificationService).Assembly.GetType(
                        "DevExpress.Mvvm.UI.NotificationService+MvvmCustomNotification"), n, "notifier") as CustomNotifier;
            // Change screen bounds
            if (s_customNotifier == null) {
                // This runs only while the static field is null, so the notifier from the first
                // notification is stored and passed to Injection.Install with ChangeScreen only
                // that one time.
                s_customNotifier = notifier;
                Injection.Install(s_customNotifier.GetType(), nameof(NotifierInjected.ChangeScreen), typeof(NotifierInjected),
                    nameof(NotifierInjected.ChangeScreen));
            }

            // Safe delegates
            model.DoHide = () => { n.Hide(); };
            // This hides only the notifications registered under this exact uiObject. Two
            // different elements in the same window form separate groups.
            model.DoHideAll = () => { s_notificationMap.TryHide(uiObject); };
            // Unlike DoHideAll, this hides every tracked notification across all sources and
            // clears the map.
            model.HideAllClick += (sender, args) => { s_notificationMap.HideAll(); };
            // Add to collection
            s_notificationMap.Add(uiObject, n);
            // Show notification
            n.ShowAsync().ContinueWith(t => { OnNotificationShown(t, model, onActivated, uiObject, n); });
            // The notification is returned as soon as showing starts, before the user responds or
            // it expires.
            return n;
        }
        public static void Show(Func<DependencyObject> source, string caption, string content) {
            // Convenience overload that shows an info-icon WatchConsoleNotificationVM and ignores
            // activation.
            Show(source, new WatchConsoleNotificationVM(caption, content, Icons.Icon_Watch_Status_Info), (x) => { });
        }
        /// <summary>
        /// Shows typed notification
        /// </summary>
        /// <typeparam name="T">Type of custom model using in notification</typeparam>
        /// <param name="source">Root of UI</param>
        /// <param name="model">Model of notification</param>
        public static void Show<T>(Func<DependencyObject> source, T model) where T : ConsoleNotificationVM {
            // Passes a no-op activation callback, so onActivated is never null on this path.
            Show(source, model, (x) => { });
        }
        /// <summary>
        /// Reuses the NotificationService behavior whose ApplicationId equals Config.ProductName,
        /// or creates one. This gives each window one such service after the first call.
        /// </summary>
        private static INotificationService GetNotificationService(DependencyObject source) {
            BehaviorCollection behaviorCollection = Interaction.GetBehaviors(source);
            var service = behaviorCollection.OfType<NotificationService>()
                .FirstOrDefault((x) => x.ApplicationId == Config.ProductName);
            // The new service captures NotificationDuration (24 hours unless changed) at creation.
            // Changing the static field later does not affect windows that already have a service.
            // At most 7 custom notifications are visible at once.
            if (service == null) {
                service = new NotificationService {
                    ApplicationId = Config.ProductName,
                    PredefinedNotificationTemplate = NotificationTemplate.ShortHeaderAndTwoTextFields,
                    UseWin8NotificationsIfAvailable = false,
                    CustomNotificationScreen = NotificationScreen.ApplicationWindow,
                    CustomNotificationTemplateSelector = new NotificationTemplateSelector(),
                    CustomNotificationPosition = NotificationPosition.BottomRight,
                    CustomNotificationVisibleMaxCount = 7,
                    CustomNotificationDuration = NotificationDuration,
                    CustomNotificationStyle = Application.Current.FindResource("ToastContentStyle") as Style
                };
                // Adding the service to the behavior collection attaches it to the window, so
                // later calls find it here instead of creating another.
                behaviorCollection.Add(service);
            }

            return service;
        }
        // Do something after notification was hided
        private static void OnNotificationShown<T>(Task<NotificationResult> obj, T model, Action<T> onActivated,
            DependencyObject source, INotification n) {
            // The show task has already completed here, so reading Result does not wait.
            Application.Current.Dispatcher.BeginInvoke((Action)(() => {
                switch (obj.Result) {
                    case NotificationResult.Activated:
                        // A minimized window is restored so the user sees the content the
                        // notification points to.
                        var parentWindow = Window.GetWindow(source);
                        if (parentWindow != null && parentWindow.WindowState == WindowState.Minimized) {
                            parentWindow.WindowState = WindowState.Normal;
                        }

                        // The caller's callback runs first. Incident notifications then also get
                        // their confirm action.
                        onActivated?.Invoke(model);
                        if (model is IncidentManagementNotificationVM m) {
                            m.OnConfirmButtonClick();
                        }

                        break;
                    // A user cancel and any other result skip the activation steps but still reach
                    // the cleanup below.
                    case NotificationResult.UserCanceled:
                        break;
                }
                // Stop notification timer
                if (model is IncidentManagementNotificationVM imNotifiation) {
                    imNotifiation.StopTimer();
                }
                // Remove from container
                s_notificationMap.TryRemove(source, n);
            }));
        }

        // Hack class to change position of Notifier's window
        private class NotifierInjected {
            // Change Notifier screen position
            public void ChangeScreen(Point position) {
                // Немедленная установка координат экрана
                Injection.SetInstanceField(typeof(CustomNotifier), "currentScreenPosition", Notifications.s_customNotifier, position);
                // Перезагрузка параметров уведомлений
                var positioner = Injection.GetInstanceField(typeof(CustomNotifier), Notifications.s_customNotifier, "positioner");
                // The positioner's current position and max count are read back so that
                // UpdatePositioner rebuilds it with the same settings plus the screen position
                // just written.
                var notificationPosition = (NotificationPosition)Injection.GetInstanceField(positioner.GetType(), positioner, "position");
                var maxCount = (int)Injection.GetInstanceField(positioner.GetType(), positioner, "maxCount");
                Notifications.s_customNotifier.UpdatePositioner(notificationPosition, maxCount);
            }
        }
    }
}
