using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.AppFramework.UICore.Helpers
{
    /// <summary>
    /// Remembers what an edit session of the layout changed, so that the changes can be discarded:
    /// the desktops and widgets added (taken out again) and the desktops removed (put back into
    /// their panels). Removed desktops are only deleted when the changes are kept.
    /// </summary>
    public static class WidgetsStateManager
    {
        private static readonly List<Desktop> s_newDesktops = new List<Desktop>();
        private static readonly List<Widget> s_newWidgets = new List<Widget>();
        private static readonly List<RemovedDesktop> s_removedDesktops = new List<RemovedDesktop>();

        /// <summary>
        /// A whole layout was loaded during the session: the changes can no longer be discarded one
        /// by one, only by reloading the layout.
        /// </summary>
        public static bool IsLocked { get; set; }

        /// <summary>
        /// While set, nothing is recorded (widgets that are built as a part of a desktop).
        /// </summary>
        public static bool IsTemporaryLocked { get; set; }

        internal static void BeginEditSession()
        {
            s_newDesktops.Clear();
            s_newWidgets.Clear();
            s_removedDesktops.Clear();
            IsLocked = false;
        }

        public static void AddNewDesktopReference(Desktop desktop)
        {
            if (IsTemporaryLocked || desktop == null || s_newDesktops.Contains(desktop))
                return;
            s_newDesktops.Add(desktop);
        }

        internal static void AddNewWidgetReference(Widget widget)
        {
            if (IsTemporaryLocked || !DesktopManager.Manager.IsAppEditMode || s_newWidgets.Contains(widget))
                return;
            s_newWidgets.Add(widget);
        }

        /// <summary>
        /// Records a desktop that is taken out of its panel; call it while the desktop is still in
        /// the panel.
        /// </summary>
        public static void AddRemovedDesktopReference(Desktop desktop)
        {
            if (IsTemporaryLocked || desktop == null)
                return;
            // A desktop added in this session simply disappears.
            if (s_newDesktops.Remove(desktop))
                return;
            var panel = desktop.DesktopPanel;
            s_removedDesktops.Add(new RemovedDesktop(desktop, panel, panel?.Desktops.IndexOf(desktop) ?? -1));
        }

        /// <summary>
        /// Keeps the changes: the removed desktops are deleted for good.
        /// </summary>
        public static void DeleteWidgetsInBuffer()
        {
            foreach (var removed in s_removedDesktops)
            {
                if (removed.Desktop.DesktopPanel == null)
                    removed.Desktop.OnExecuteDeleteCommand(null);
            }
            s_removedDesktops.Clear();
            s_newDesktops.Clear();
            s_newWidgets.Clear();
        }

        /// <summary>
        /// Discards the changes: added widgets and desktops are deleted, removed desktops go back
        /// to their places.
        /// </summary>
        public static void ReturnPreviousState()
        {
            foreach (var widget in s_newWidgets.AsEnumerable().Reverse())
                widget.OnExecuteDeleteCommand(null);
            foreach (var desktop in s_newDesktops)
            {
                desktop.DesktopPanel?.Desktops.Remove(desktop);
                desktop.OnExecuteDeleteCommand(null);
            }
            foreach (var removed in s_removedDesktops.AsEnumerable().Reverse())
            {
                if (removed.Panel == null || removed.Panel.Desktops.Contains(removed.Desktop))
                    continue;
                int index = removed.Index < 0 || removed.Index > removed.Panel.Desktops.Count ? removed.Panel.Desktops.Count : removed.Index;
                removed.Panel.Desktops.Insert(index, removed.Desktop);
            }
            s_newWidgets.Clear();
            s_newDesktops.Clear();
            s_removedDesktops.Clear();
        }

        private sealed class RemovedDesktop
        {
            public RemovedDesktop(Desktop desktop, DesktopPanel panel, int index)
            {
                Desktop = desktop;
                Panel = panel;
                Index = index;
            }

            public Desktop Desktop { get; }

            public DesktopPanel Panel { get; }

            public int Index { get; }
        }
    }
}
