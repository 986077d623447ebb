/*
 * Stops the mouse wheel from changing the selection while IsReadOnly is true, by marking the
 * tunneling PreviewMouseWheel event handled before the combo box itself can react to it.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls
{
    public class ReadOnlyComboBox: System.Windows.Controls.ComboBox
    {
        public ReadOnlyComboBox()
        {
            PreviewMouseWheel += OnMouseWheel;
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (IsReadOnly)
            {
                e.Handled = true;
            }
        }
    }
}
