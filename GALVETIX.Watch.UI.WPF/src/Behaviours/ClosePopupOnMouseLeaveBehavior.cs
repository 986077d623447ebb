/*
 * Two attached bool properties that open and close a control's templated popup as the mouse moves.
 * AutoOpen set to true subscribes a MouseEnter handler that opens the part named PART_Popup. Use
 * set to true subscribes a MouseLeave handler that closes it. Setting either one to false
 * unsubscribes its handler. The two are independent, so opening on hover and closing on leave
 * needs both set on a Control whose template contains a Popup of that name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public static class ClosePopupOnMouseLeaveBehavior
    {
        #region AutoOpen

        public static readonly DependencyProperty AutoOpenProperty =
            DependencyProperty.RegisterAttached("AutoOpen",
                                                typeof(bool),
                                                typeof(ClosePopupOnMouseLeaveBehavior),
                                                new PropertyMetadata(false, onAutoOpenChanged));

        public static bool GetAutoOpen(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoOpenProperty);
        }

        public static void SetAutoOpen(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoOpenProperty, value);
        }

        /// <summary>
        /// Targets that are not Controls are ignored. The callback fires only when the value
        /// changes, so repeated true assignments do not add the handler twice.
        /// </summary>
        private static void onAutoOpenChanged(DependencyObject doSource, DependencyPropertyChangedEventArgs e)
        {
            if (doSource is not Control element) return;
            if (e.NewValue is not bool) return;

            if ((bool)e.NewValue == true)
                element.MouseEnter += cbo_MouseEnter;
            else
                element.MouseEnter -= cbo_MouseEnter;
        }

        private static void cbo_MouseEnter(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            // The part is looked up by name in the control's applied template, as in the ComboBox
            // and DatePicker templates, which name their popup PART_Popup.
            Popup popup = (Popup)c.Template.FindName("PART_Popup", c);
            popup.IsOpen = true;
        }

        #endregion

        #region Use
        public static readonly DependencyProperty UseProperty =
            DependencyProperty.RegisterAttached("Use",
                                                typeof(bool),
                                                typeof(ClosePopupOnMouseLeaveBehavior),
                                                new PropertyMetadata(false, onUseChanged));

        public static bool GetUse(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseProperty);
        }

        public static void SetUse(DependencyObject obj, bool value)
        {
            obj.SetValue(UseProperty, value);
        }

        private static void onUseChanged(DependencyObject doSource, DependencyPropertyChangedEventArgs e)
        {
            if (doSource is not Control element) return;
            if (e.NewValue is not bool) return;

            if ((bool)e.NewValue == true)
                element.MouseLeave += c_MouseLeave;
            else
                element.MouseLeave -= c_MouseLeave;
        }

        /// <summary>
        /// Mirrors cbo_MouseEnter, setting IsOpen to false on the same PART_Popup.
        /// </summary>
        private static void c_MouseLeave(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            Popup popup = (Popup)c.Template.FindName("PART_Popup", c);
            popup.IsOpen = false;
        }

        private static void cbo_MouseMove(object sender, MouseEventArgs e)
        {
            var datapicker = (System.Windows.Controls.DatePicker)sender;
            Popup popup = (Popup)datapicker.Template.FindName("PART_Popup", datapicker);
        }

        #endregion
    }
}
