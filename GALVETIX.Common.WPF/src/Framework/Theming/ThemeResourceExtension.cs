using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// The resource of the current theme under a key, as a binding that is evaluated again each
    /// time another theme is selected.
    /// </summary>
    public class ThemeResourceExtension : MarkupExtension
    {
        public ThemeResourceExtension(ThemeKeyExtension key)
        {
            Key = key;
        }

        public ThemeKeyExtension Key { get; }

        /// <summary>
        /// One-way binding to the theme resource under Key (null when the theme has none).
        /// </summary>
        public BindingBase ResourceBinding
        {
            get
            {
                return new Binding(nameof(GlobalThemeHelper.CurrentTheme))
                {
                    Source = GlobalThemeHelper.Instance,
                    Mode = BindingMode.OneWay,
                    Converter = new ThemeResourceConverter(Key.ResourceKey.ToString())
                };
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResourceBinding.ProvideValue(serviceProvider);
        }

        // looks the key up in the theme that the binding delivers
        private class ThemeResourceConverter : IValueConverter
        {
            private readonly string m_key;

            public ThemeResourceConverter(string key)
            {
                m_key = key;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return (value as Theme)?.GetResource(m_key);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
