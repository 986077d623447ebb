/*
 * Shows a CultureInfo as its native-language name with the first character upper-cased. Any other
 * bound value is passed through unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class CultureInfoToCaptionConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ci = value as CultureInfo;
            if (ci != null)
            {
                string s = ci.NativeName;
                // ToUpper without arguments uses the current culture, so "français" becomes
                // "Français". Substring(1) keeps the rest of the name as it is.
                return s.First().ToString().ToUpper() + s.Substring(1);
            }
            // Values that are not a CultureInfo, null included, are returned as they are.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
