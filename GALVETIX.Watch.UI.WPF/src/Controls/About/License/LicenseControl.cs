/*
 * Control that exposes a License dependency property of type LicenseInfoHolder for its template to
 * bind. The property has no default value beyond null.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.About.License
{
    public class LicenseControl : Control
    {
        public static DependencyProperty LicenseProperty = DependencyProperty.Register("License",
            typeof(LicenseInfoHolder), typeof(LicenseControl),
            new PropertyMetadata());

        public LicenseInfoHolder License
        {
            get { return (LicenseInfoHolder)GetValue(LicenseProperty); }
            set { SetValue(LicenseProperty, value); }
        }
    }
}
