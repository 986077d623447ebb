/*
 * Counts the entries of a SortedList<int, bool> of pin states. It returns the number of false
 * values when the parameter is the string "off" and the number of true values otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class OnOffPinsCountConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SortedList<int, bool> list)
            {
                // The comparison is case-sensitive and needs a string parameter, so "Off" or a
                // null parameter falls through to counting true values.
                if ("off".Equals(parameter))
                {
                    return list.Count(x => !x.Value);
                }
                else
                {
                    // Example: {1:true, 2:false, 3:true} gives 2 here and 1 when the parameter is
                    // "off".
                    return list.Count(x => x.Value);
                }
            }

            // Any other value type, null included, leaves the target unchanged.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();   
        }
    }
}
