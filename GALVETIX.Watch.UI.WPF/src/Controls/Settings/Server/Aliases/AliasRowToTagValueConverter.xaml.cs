/*
 * Turns a RadioAliasRow plus an AliasTag passed as the converter parameter into a TagValue that
 * one cell can read and write. The multi-value form looks only at the first bound value and
 * forwards it to the single-value form. Any other input yields Binding.DoNothing, so the target
 * keeps its current value.
 */
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;

using System;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    class AliasRowToTagValueConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 1)
                if (values[0] is RadioAliasRow row)
                    return Convert(row, targetType, parameter, culture);

            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returns one null entry for each target type.
            return new object[targetTypes.Length];
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is RadioAliasRow row)
                if (parameter is AliasTag tag)
                    return new TagValue(row, tag);

            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Single-value bindings only go one way; a TagValue's Res setter writes cell edits to
            // the row itself.
            throw new NotSupportedException();
        }
    }
}
