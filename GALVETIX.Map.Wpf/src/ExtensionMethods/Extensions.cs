using GALVETIX.Map.Wpf.UI;
using System.Windows.Controls;

namespace GALVETIX.Map.Wpf.ExtensionMethods
{
    /// <summary>
    /// Extension Methods.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Shows control as modal dialog.
        /// </summary>
        /// <param name="control">Control to show as dialog.</param>
        /// <param name="parentUIObject">Parent UI object.</param>
        /// <param name="windowTitle">Control title.</param>
        /// <returns>True of false.</returns>
        public static System.Nullable<bool> ShowDialog(this Control control, object parentUIObject, string windowTitle)
        {
            // Blocks until the window closes and returns its dialog result; the tool window stays
            // out of the taskbar.
            return new OrdinalWindow
            {
                Content = control,
                ParentUIObject = parentUIObject,
				Title = windowTitle,
				ShowInTaskbar = false,
				WindowStyle = System.Windows.WindowStyle.ToolWindow,
				ResizeMode = System.Windows.ResizeMode.CanResize,
			}.ShowDialog();
        }

        /// <summary>
        /// Shows control as modeless window.
        /// </summary>
        /// <param name="control">Control to show as window.</param>
        /// <param name="parentUIObject">Parent UI object.</param>
        /// <param name="windowTitle">Window Title.</param>
        public static void Show(this Control control, object parentUIObject, string windowTitle)
        {
            // Returns at once; unlike the dialog, this window shows in the taskbar and keeps
            // default style and resize mode.
            new OrdinalWindow
            {
                Content = control,
                ParentUIObject = parentUIObject,
                Title = windowTitle,
                ShowInTaskbar = true
            }.Show();
        }
    }
}
