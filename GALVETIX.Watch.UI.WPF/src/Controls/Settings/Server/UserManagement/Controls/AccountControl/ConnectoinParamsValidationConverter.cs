/*
 * A XAML multi-value converter that returns a validation message for the account form, or null
 * when the input passes. It expects the login as the first value and the password and its
 * confirmation as the next two. ProvideValue returns the instance itself, so the converter can be
 * used inline as a markup extension.
 */
using System;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl
{
    public class ConnectoinParamsValidationConverter : MarkupExtension, System.Windows.Data.IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With fewer than three values no check runs and null is returned.
            if (values.Length >= 3)
            {
                // A null, empty or whitespace-only login, such as "  ", gives the empty-login
                // message first, before the passwords are checked.
                if (string.IsNullOrWhiteSpace(values[0]?.ToString()))
                {
                    return Properties.Resources.Validation_EmptyLogin;
                }

                // Object equality, so "abc" and "abc" pass while "abc" and "abd" give the
                // confirmation message.
                if (!Equals(values[1], values[2]))
                {
                    return Properties.Resources.Validation_PasswordConfirmation;
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
