/*
 * Converts a UserRole to a bool that is true only for Administrator, and converts back from a bool
 * to Administrator or Standard. ProvideValue returns the instance so XAML can use it inline.
 */
using GALVETIX.Watch.Objects.Auth.Users;
using System;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl
{
    public class IsAdminRoleConverter : MarkupExtension, System.Windows.Data.IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is UserRole role)
            {
                return role == UserRole.Administrator;
            }

            // Values that are not a UserRole pass through unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool role)
            {
                // Unchecking always yields Standard, so any non-administrator role that is toggled
                // on and off again comes back as Standard.
                return role ? UserRole.Administrator : UserRole.Standard;
            }

            return value;
        }
    }
}
