/*
 * Shortens month-name strings to their first three characters in bindings, and can be written
 * directly as a XAML markup extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Controls.DevExpress.CustomControls.DateTimeEdit
{
    public class MonthNameConverter:MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dtstr = value as string;
            // Null, non-string input (cast to null), strings under three characters and strings
            // starting with a digit pass through unchanged: "12" stays "12", while "January"
            // becomes "Jan".
            if(dtstr == null || dtstr.Length<3 || char.IsNumber(dtstr[0]))
            {
                return dtstr;
            }
            return dtstr.Substring(0, 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
