/*
 * Converter that XAML can use directly as a markup extension, which returns itself. The
 * single-value form passes values through unchanged in both directions. The multi-value form ANDs
 * two bools and treats an unset binding as false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers
{

    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class HelpExpanderConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        private static HelpExpanderConverter s_inst;
        /// <summary>
        /// Lazily created shared instance for use from code. Each XAML markup usage constructs its
        /// own instance instead.
        /// </summary>
        public static HelpExpanderConverter Default
        {
            get
            {
                if (s_inst == null)
                {
                    s_inst = new HelpExpanderConverter();
                }
                return s_inst;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #region Single Converter
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
        #endregion

        #region Multi Converter
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If either value is still unset, for example while bindings resolve, the result is
            // false rather than a failed cast.
            if (values[0].Equals(DependencyProperty.UnsetValue))
                return false;
            if (values[1].Equals(DependencyProperty.UnsetValue))
                return false;

            // values[0] passes through only when values[1] is true: (true,true) gives true, while
            // (true,false) and (false,true) give false. Non-bool values throw at the casts.
            bool tmpVal = (bool)values[0];

            if ((bool)values[1])
                return tmpVal;
            else
                return false;
        }
        /// <summary>
        /// Sends the same value back to every source binding.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return Enumerable.Repeat(value, targetTypes.Length).ToArray();
        }
        #endregion
    }

}
