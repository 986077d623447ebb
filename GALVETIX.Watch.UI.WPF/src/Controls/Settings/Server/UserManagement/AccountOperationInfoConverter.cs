/*
 * Maps an account's operation log to display rows for a multi-binding, resolving each operation's
 * source into a login name from the account list.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    public class AccountOperationInfoConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension, without
        /// declaring a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Requires exactly two values, accounts first and changes second. Any other shape
            // returns Binding.DoNothing, which leaves the target unchanged.
            if (values.Length == 2)
            {
                if (values[0] is IEnumerable<AccountDescriptor> accounts)
                {
                    if (values[1] is IEnumerable<AccountOperationInfo> changes)
                    {
                        var result = new ObservableCollection<AccountOperationDescriptor>();
                        foreach (var item in changes)
                        {
                            // Looks up the source by matching Profile.Guid to item.Source. With no
                            // match, null is passed and the descriptor falls back to the source's
                            // own text.
                            result.Add(new AccountOperationDescriptor(item, accounts.FirstOrDefault(x => x.Profile.Guid == item.Source)?.Profile.Login));
                        }
                        return result;
                    }
                }
            }
            return System.Windows.Data.Binding.DoNothing;
        }

        /// <summary>
        /// One-way only: any attempt to write back throws NotSupportedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
