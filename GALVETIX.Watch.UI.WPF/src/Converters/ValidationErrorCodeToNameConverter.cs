/*
 * Looks up the localized name of a ValidationErrorCode in the application resources, under
 * "Enum_ValidationErrorCode_" followed by the code's name, as either a single-value or multi-value
 * converter. Both Convert paths build the same key. The multi-value path reads only the first
 * value and turns lookup exceptions into Binding.DoNothing, while the single-value path lets them
 * propagate.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF;
    using GALVETIX.Common.WPF.Controls.Converters;
    using GALVETIX.Watch.Objects.Config.Base.Validations;
    using GALVETIX.Watch.UI.WPF.Properties;

    /// <Summary>
    ///  Enum to localized Name converter
    /// </Summary>
    public class ValidationErrorCodeToNameConverter : MarkupExtension, IMultiValueConverter, IValueConverter {
        /// <summary>
        /// ProvideValue hands out this one static instance, so every XAML use shares it instead of
        /// the instance the markup created.
        /// </summary>
        private static ValidationErrorCodeToNameConverter converter = new ValidationErrorCodeToNameConverter();

        public override Object ProvideValue(IServiceProvider serviceProvider) {
            return converter;
        }

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            if (values == null || values.Length < 1) {
                return Binding.DoNothing;
            }

            ValidationErrorCode errorCode;
            Object item = values[0];
            if (item is ValidationErrorCode) {
                errorCode = (ValidationErrorCode)item;
            }
            else {
                return Binding.DoNothing;
            }

            try {
                // A member named Foo gives the key "Enum_ValidationErrorCode_Foo"; a missing key
                // yields null rather than an exception.
                item = Resources.ResourceManager.GetString(String.Format("Enum_ValidationErrorCode_{0}", errorCode));
            }
            catch {
                item = Binding.DoNothing;
            }

            return item;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) {
            // Passes the value back unchanged as the single source value.
            return new Object[] { value };
        }

        #region IValueConverter
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture) {
            ValidationErrorCode errorCode;

            if (value is ValidationErrorCode) {
                errorCode = (ValidationErrorCode)value;
            }
            else {
                return Binding.DoNothing;
            }

            return Resources.ResourceManager.GetString(String.Format("Enum_ValidationErrorCode_{0}", errorCode));
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Convenience overload for code: single-value conversion with the current culture and no
        /// target type or parameter.
        /// </summary>
        public Object Convert(Object value) { return Convert(value, null, null, CultureInfo.CurrentCulture); }
    }
}
