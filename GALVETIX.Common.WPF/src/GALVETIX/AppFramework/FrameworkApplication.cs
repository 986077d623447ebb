using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Helpers;
using GALVETIX.Controls;

namespace GALVETIX.AppFramework
{
    /// <summary>
    /// Application made of desktop windows: each window shows a <see cref="DesktopPanel"/>. It
    /// creates the windows, asks before a window gives up its desktops, and registers the widget
    /// kinds the layout is saved with.
    /// </summary>
    public abstract class FrameworkApplication : Application
    {
        protected FrameworkApplication()
        {
            DispatcherUnhandledException += (s, e) => OnProcessException(e.Exception);
        }

        /// <summary>
        /// How the desktop windows close.
        /// </summary>
        public virtual WindowCloseBehaviour WindowCloseBehaviour => WindowCloseBehaviour.EachWindow;

        /// <summary>
        /// Language of the user interface.
        /// </summary>
        public virtual CultureInfo CurrentCulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set { Thread.CurrentThread.CurrentUICulture = value; }
        }

        /// <summary>
        /// The languages the user interface can be shown in.
        /// </summary>
        public virtual List<CultureInfo> InstalledLanguages => new List<CultureInfo> { CurrentCulture };

        /// <summary>
        /// Creates a desktop window with a new, empty panel.
        /// </summary>
        public Window CreateWindowWithDesktopPanel(out DesktopPanel desktopPanel)
        {
            var window = OnCreateWindowWithDesktopPanel(out desktopPanel);
            var panel = desktopPanel;
            window.Closing += (s, e) =>
            {
                if (!e.Cancel && !OnPromtReleaseDesktops(window, panel))
                    e.Cancel = true;
            };
            window.Closed += (s, e) => OnDesktopWindowClosed(window);
            return window;
        }

        protected virtual Window OnCreateWindowWithDesktopPanel(out DesktopPanel desktopPanel)
        {
            desktopPanel = new DesktopPanel();
            return OnCreateWindowByDesktopPanel(desktopPanel);
        }

        protected virtual Window OnCreateWindowByDesktopPanel(DesktopPanel desktopPanel)
        {
            return new CustomWindow(desktopPanel);
        }

        /// <summary>
        /// Whether the window may close and give up the desktops of its panel.
        /// </summary>
        protected virtual bool OnPromtReleaseDesktops(Window window, DesktopPanel desktopPanel)
        {
            return true;
        }

        /// <summary>
        /// An exception reached the dispatcher.
        /// </summary>
        protected virtual void OnProcessException(Exception ex)
        {
            Logger.Settings.Logger.WriteLog(ex);
        }

        /// <summary>
        /// Registers the key a widget type is saved under in the layout.
        /// </summary>
        protected void AddWidgetKey(string key, Type type, bool overwrite)
        {
            DesktopManager.Manager.RegisterWidgetKey(key, type, overwrite);
        }

        /// <summary>
        /// The user interface is being built: what is built now is not an edit of the user.
        /// </summary>
        protected void StartInitialization()
        {
            WidgetsStateManager.IsTemporaryLocked = true;
        }

        /// <summary>
        /// The user interface is built: the first desktop window becomes the main window.
        /// </summary>
        protected void FinishInitialization()
        {
            WidgetsStateManager.IsTemporaryLocked = false;
            if (MainWindow == null)
                MainWindow = DesktopManager.Manager.GetDesktopPanels().Select(Window.GetWindow).FirstOrDefault(w => w != null);
        }

        public virtual void CloseApplication()
        {
            Shutdown();
        }

        private void OnDesktopWindowClosed(Window window)
        {
            if (WindowCloseBehaviour != WindowCloseBehaviour.OneMainWindow || window != MainWindow)
                return;
            foreach (var other in DesktopManager.Manager.GetDesktopPanels().Select(Window.GetWindow).Where(w => w != null && w != window).Distinct().ToList())
                other.Close();
        }
    }
}
