/*
 * Counts pin states in a SortedList<int,bool>. With the parameter exactly the string "off" it
 * counts false values, and otherwise it counts true values. For example, {1:true, 2:false, 3:true}
 * gives 2, or 1 with "off". Any other input returns Binding.DoNothing, so the target keeps its
 * value. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Tooltips {
    public class OnOffPinsCountConverter : MarkupExtension, IValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var sortedList = value as SortedList<int, bool> ;
            if (sortedList != null ) {
                if ("off".Equals(parameter))
                    return sortedList.Count(x => !x.Value);
                return sortedList.Count(x => x.Value);
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
