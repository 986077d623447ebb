using System.Windows;

namespace GALVETIX.Controls.Resources.Enterprise.Helpers
{
    /// <summary>
    /// Finds the windows of elements.
    /// </summary>
    public static class WindowHelper
    {
        /// <summary>
        /// The window the element is shown in; null when it is in none.
        /// </summary>
        public static Window FindWindow(DependencyObject element)
        {
            return element == null ? null : Window.GetWindow(element);
        }
    }
}
