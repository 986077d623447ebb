using System.Windows;
using GALVETIX.Controls;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// Window that shows a widget out of its desktop panel.
    /// </summary>
    public class WidgetWindow : CustomWindow
    {
        /// <summary>
        /// Closes the window unless its closing is cancelled; true when it closed.
        /// </summary>
        public bool TryClose()
        {
            bool closed = false;
            Closed += (s, e) => closed = true;
            Close();
            return closed;
        }
    }
}
