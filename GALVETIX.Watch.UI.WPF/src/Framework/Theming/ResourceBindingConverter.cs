/*
 * Resolves a theme resource from bound values. It reads the current theme from GlobalThemeHelper
 * and derives a key either through KeyMultiBindingConverter or from the first value. It then
 * returns the resource, passed through ResultConverter if one is set. When the theme lacks the
 * key, FallbackConverter receives the key; without one, the key string itself is returned.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Theming;

namespace GALVETIX.Watch.UI.WPF.Framework.Theming
{
    public class ResourceBindingConverter : IMultiValueConverter
    {
        public IMultiValueConverter KeyMultiBindingConverter { get; set; }

        public IValueConverter ResultConverter { get; set; }
        public IValueConverter FallbackConverter { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var theme = GlobalThemeHelper.Instance.CurrentTheme;

            // Having no current theme, or later a blank key, yields null.
            if (theme == null)
            {
                return null;
            }

            string key = null;
            // With a key converter, all values go to it, including any trailing values the caller
            // appends, such as the theme-type binding from ResourceBindingExtension.
            if (KeyMultiBindingConverter != null)
            {
                key = KeyMultiBindingConverter.Convert(values, targetType, parameter, culture)?.ToString();
            }
            else if (!Equals(values[0], DependencyProperty.UnsetValue))
            {
                key = values[0]?.ToString();
            }

            if (string.IsNullOrWhiteSpace(key))
            {
                return null;
            }

            if (theme.TryGetResource(key, out object result))
            {
                if (ResultConverter != null)
                {
                    return ResultConverter.Convert(result, targetType, parameter, culture);
                }

                return result;
            }

            if (FallbackConverter != null)
            {
                return FallbackConverter.Convert(key, targetType, parameter, culture);
            }

            return key;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
