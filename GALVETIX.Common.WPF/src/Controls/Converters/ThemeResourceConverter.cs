using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Theming;

namespace GALVETIX.Common.WPF.Controls.Converters
{
    /// <summary>
    /// Gives the resource of the current theme under the key in the first value (a resource
    /// name or an <see cref="IconKeys"/> value); a key the theme lacks is looked up in the
    /// application resources. The other values only make the binding convert again (the theme).
    /// </summary>
    public class ThemeResourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var key = values == null || values.Length == 0 ? null : values[0]?.ToString();
            if (String.IsNullOrEmpty(key))
                return null;
            return GlobalThemeHelper.Instance.CurrentTheme?.GetResource(key) ?? Application.Current?.TryFindResource(key);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
