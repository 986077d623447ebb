using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Converts an enum value to true when it contains all flags given in the ConverterParameter.
    /// </summary>
    public class EnumHasFlagConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Implement this method to return an object that will be provided as the value of the property to which the extension is applied.
        /// </summary>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }


        /// <summary>
        /// Modifies the source data before passing it to the target for display in the UI.
        /// </summary>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var v = value as Enum;
            if (v != null)
            {
                // The parameter must be an actual enum value, not a string, or the binding is left
                // unchanged.
                var mask = parameter as Enum;
                if (mask != null)
                {
                    // HasFlag throws if the mask's enum type differs from the value's type. A zero
                    // mask always gives true.
                    return v.HasFlag(mask);
                }
            }

            // DoNothing leaves the target at its current value instead of setting false.
            return Binding.DoNothing;
        }

        /// <summary>
        /// Modifies the target data before passing it to the source object.  This method is called only in TwoWay bindings.
        /// </summary>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
