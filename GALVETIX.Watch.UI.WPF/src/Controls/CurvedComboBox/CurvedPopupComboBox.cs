/*
 * A combo box whose dropdown is centred under the box, with an option to take keyboard focus once
 * loaded. AutoFocusOnLoad attaches or detaches a shared Loaded handler, and OnApplyTemplate
 * repositions the template's popup each time a template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.UI.WPF.Controls.CurvedComboBox
{
    using ComboBox = System.Windows.Controls.ComboBox;
    public class CurvedPopupComboBox : ComboBox
    {
        public static readonly DependencyProperty AutoFocusOnLoadProperty =
             DependencyProperty.Register("AutoFocusOnLoad", typeof(bool), typeof(CurvedPopupComboBox),
               new PropertyMetadata(default(bool), onAutoFocusOnLoadChanged));
        public bool AutoFocusOnLoad
        {
            get { return (bool)GetValue(AutoFocusOnLoadProperty); }
            set { SetValue(AutoFocusOnLoadProperty, value); }
        }

        private static void onAutoFocusOnLoadChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var combo = d as CurvedPopupComboBox;
            if (combo == null)
                return;

            // The handler is added when the value becomes true and removed when it becomes false,
            // and this callback runs only on an actual change.
            if ((bool)e.NewValue)
                combo.Loaded += c_Loaded;
            else
                combo.Loaded -= c_Loaded;
        }
        private static void c_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as CurvedPopupComboBox).Focus();
        }

        public CurvedPopupComboBox()
        {
           
        }

        static CurvedPopupComboBox()
        {
            // Makes the control look up a theme style keyed to its own type instead of using the
            // ComboBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CurvedPopupComboBox), new FrameworkPropertyMetadata(typeof(CurvedPopupComboBox)));
        }

        public override void OnApplyTemplate()
        {
            try
            {
                base.OnApplyTemplate();

                Popup popup = (Popup)Template.FindName("PART_Popup", this);
                if (popup != null)
                {
                    popup.Placement = PlacementMode.Custom;

                    // For a box 120 wide and 30 tall with a 200-wide popup this gives (-40, 30):
                    // the popup hangs centred below the box and overhangs each side by 40.
                    popup.CustomPopupPlacementCallback += delegate (Size popupSize, Size targetSize, Point offset)
                    {
                        return new[] { new CustomPopupPlacement { Point = new Point(targetSize.Width / 2 - popupSize.Width / 2+0, targetSize.Height+0) } };
                    };
                }
            }
            catch
            {
                // ignored
            }
        }


      
    }
}
