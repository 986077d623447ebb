/*
 * Returns whether the text of the bound value contains the text of the converter parameter,
 * compared ordinally and case-sensitively. A null value or a null parameter gives false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    public class TextMatchConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            { return false; }

            string val = value.ToString();
            string par = parameter.ToString();
            return val.Contains(par);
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
