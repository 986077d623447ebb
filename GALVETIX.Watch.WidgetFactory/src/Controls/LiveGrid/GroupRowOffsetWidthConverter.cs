/*
 * Multi-value converter that turns a base width and a nesting level into an indent width, one
 * width per level with level zero counting as one; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.WidgetFactory.Controls.LiveGrid
{
    public class GroupRowOffsetWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 2)
            {
                // Example: width 20 and level 2 give 20 × 3 = 60.
                if (values[0] is double width && values[1] is int level)
                    return width * (level + 1);
            }
            return values;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
