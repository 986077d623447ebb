using System;
using System.Windows;
using System.Windows.Threading;

namespace GALVETIX.Common.Helpers.UIHelpers
{
    /// <summary>
    /// Runs code on the thread of the user interface.
    /// </summary>
    public static class SyncContextExtensions
    {
        /// <summary>
        /// Runs the action on the dispatcher thread of the application: at once when called there,
        /// else queued with the priority (without waiting).
        /// </summary>
        public static void InvokeInDispatcherThread(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action, priority);
        }
    }
}
