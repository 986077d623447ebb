/*
 * Turns a bound value into a Visibility, where anything other than a value whose text parses to
 * false shows the element. ConvertBack turns a Visibility back into a bool, and ProvideValue
 * returns the instance so XAML can use it inline.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Converter for bool objects to visibility objects bo use in GUI.
    /// </summary>
    public class BoolToVisibilityConverter : MarkupExtension, IValueConverter
    {
        #region Interface IValueConverter

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            var bValue = false;
            // The value is visible when it is null, when bool.TryParse rejects its text ("yes" →
            // Visible) or when it is true; only text parsing to false, such as "False", falls
            // through.
            if (value == null ||
                !bool.TryParse(value.ToString(), out bValue) ||
                bValue)
            {
                return Visibility.Visible;
            }
            else
            {
                // A parameter of "hidden" in any case keeps layout space; otherwise the element
                // collapses.
                if (parameter != null &&
                    parameter.ToString().Equals("hidden", StringComparison.InvariantCultureIgnoreCase))
                    return Visibility.Hidden;

                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Only Visible yields true; Hidden, Collapsed and non-Visibility values yield false.
            return value is Visibility && ((Visibility)value) == Visibility.Visible;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        #endregion
    }
}
