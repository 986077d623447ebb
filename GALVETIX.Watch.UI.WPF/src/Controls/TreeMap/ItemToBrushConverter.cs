/*
 * Multi-binding converter that turns a numeric difference into a brush by asking a range set for
 * the colour of that value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    public class ItemToBrushConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs a boxed double first and a RangeSetVm second. A boxed int, null or unset value
            // fails the pattern and yields Binding.DoNothing.
            if (values != null && values.Length >= 2 &&
                values[0] is double itemDiff && values[1] is RangeSetVm rangeSetVm)
            {
                return rangeSetVm.GetBrush(itemDiff);
            }
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
