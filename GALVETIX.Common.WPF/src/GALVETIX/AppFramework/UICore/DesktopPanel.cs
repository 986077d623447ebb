/*
 * A widget that holds an observable list of desktops and shows the selected one as its content.
 * Adding or removing desktops sets or clears each desktop's back-reference to the panel and keeps
 * the selection pointing at a desktop of the list. Changing the selection hides the old desktop
 * and its included widgets, shows the new ones, then raises DesktopSelectedEvent. The panel
 * registers with DesktopManager when constructed and unregisters when the window it was loaded in
 * closes, deleting its desktops first if MustClearDesktopCollection is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// The desktops (tabs) of a window; it shows the selected one. Every panel is known to the
    /// <see cref="DesktopManager"/> until its window closes.
    /// </summary>
    public class DesktopPanel : Widget
    {
        public static readonly DependencyProperty SelectedDesktopProperty =
            DependencyProperty.Register("SelectedDesktop", typeof(Desktop), typeof(DesktopPanel),
                new PropertyMetadata(null, (o, args) => ((DesktopPanel)o).OnSelectedDesktopChanged((Desktop)args.OldValue, (Desktop)args.NewValue)));

        /// <summary>
        /// The window whose Closed event is hooked; kept so a later Loaded in the same window does
        /// not subscribe twice.
        /// </summary>
        private Window m_window;

        public DesktopPanel()
        {
            Desktops = new ObservableCollection<Desktop>();
            Desktops.CollectionChanged += Desktops_CollectionChanged;
            Loaded += DesktopPanel_Loaded;
            // Registered before it is in any window, so its desktops already count in
            // DesktopManager.Desktops; the layout writer skips panels without a window.
            DesktopManager.Manager.AddDesktopPanel(this);
        }

        /// <summary>
        /// Raised when another desktop was selected.
        /// </summary>
        public event Action<Desktop> DesktopSelectedEvent;

        public ObservableCollection<Desktop> Desktops { get; }

        public Desktop SelectedDesktop
        {
            get { return (Desktop)GetValue(SelectedDesktopProperty); }
            set { SetValue(SelectedDesktopProperty, value); }
        }

        /// <summary>
        /// When the panel's window closes, its desktops are deleted too.
        /// </summary>
        public bool MustClearDesktopCollection { get; set; }

        /// <summary>
        /// The old desktop is hidden before Content changes, so its widgets get OnHide before the
        /// new ones get OnShow.
        /// </summary>
        private void OnSelectedDesktopChanged(Desktop oldDesktop, Desktop newDesktop)
        {
            if (oldDesktop != null)
                SetShown(oldDesktop, false);
            Content = newDesktop;
            if (newDesktop != null)
                SetShown(newDesktop, true);
            DesktopSelectedEvent?.Invoke(newDesktop);
        }

        private static void SetShown(Desktop desktop, bool isShown)
        {
            desktop.IsShown = isShown;
            foreach (var widget in desktop.AllIncludedWidgets)
                widget.IsShown = isShown;
        }

        /// <summary>
        /// Removing the selected second of three desktops selects the first; adding a desktop to an
        /// empty panel selects it. For a replace, old items are cleared before new ones are set.
        /// </summary>
        private void Desktops_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Desktop desktop in e.OldItems)
                {
                    // Only a reference that still points here is cleared, so a desktop already
                    // taken into another panel keeps it.
                    if (desktop.DesktopPanel == this)
                        desktop.DesktopPanel = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (Desktop desktop in e.NewItems)
                    desktop.DesktopPanel = this;
            }
            // A selected desktop that left the panel gives way to the first one.
            if (SelectedDesktop != null && !Desktops.Contains(SelectedDesktop))
                SelectedDesktop = Desktops.FirstOrDefault();
            else if (SelectedDesktop == null && Desktops.Count > 0)
                SelectedDesktop = Desktops[0];
        }

        private void DesktopPanel_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null || window == m_window)
                return;
            m_window = window;
            window.Closed += Window_Closed;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            m_window.Closed -= Window_Closed;
            if (MustClearDesktopCollection)
            {
                // A copy is iterated because each Remove changes Desktops and moves the selection
                // before the desktop is deleted.
                foreach (var desktop in Desktops.ToList())
                {
                    Desktops.Remove(desktop);
                    desktop.OnExecuteDeleteCommand(null);
                }
            }
            // From here on neither the saved layout nor DesktopManager.Desktops includes this
            // panel.
            DesktopManager.Manager.RemoveDesktopPanel(this);
        }
    }
}
