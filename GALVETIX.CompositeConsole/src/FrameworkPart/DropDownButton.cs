/*
 * Toggle button that opens a popup below itself. IsChecked is bound to the popup's IsOpen, so the
 * checked look follows the popup's state and not the clicks.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public sealed class DropDownButton : ToggleButton
    {
        public static readonly DependencyProperty DropDownProperty =
            DependencyProperty.Register("DropDown", typeof(Popup),
            typeof(DropDownButton), new UIPropertyMetadata(null));

        public Popup DropDown
        {
            get { return (Popup)this.GetValue(DropDownProperty); }
            set { this.SetValue(DropDownProperty, value); }
        }

        public DropDownButton()
        {
            var binding = new Binding("DropDown.IsOpen") { Source = this };
            this.SetBinding(IsCheckedProperty, binding);
        }

        /// <summary>
        /// Base OnClick is not called, so a click neither toggles IsChecked nor raises Click or
        /// runs Command. With no popup set, a click does nothing.
        /// </summary>
        protected override void OnClick()
        {
            if (this.DropDown == null)
                return;

            DropDown.PlacementTarget = this;
            DropDown.Placement = PlacementMode.Bottom;
            DropDown.IsOpen = true;
        }
    }
}
