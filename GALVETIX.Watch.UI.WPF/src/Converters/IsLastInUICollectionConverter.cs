/*
 * Tells whether a UI element is the last child of a UIElementCollection, or the first when the
 * parameter is "invert", as a multi-binding converter used inline in XAML.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF.Controls.Converters;

    internal class IsLastInUICollectionConverter : MarkupExtension, IMultiValueConverter {
        public override Object ProvideValue(IServiceProvider serviceProvider) => this;

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {
            // Wrong types or an element outside the collection leave the target unchanged. With
            // three children and the element at index 2, the result is true without a parameter
            // and false with "invert".
            if (values != null && values.Length >= 2
                && values[0] is UIElement element
                && values[1] is UIElementCollection collection && collection.Contains(element))
                return "invert".Equals(parameter?.ToString())
                    ? collection[0] == element
                    : collection[collection.Count - 1] == element;

            return Binding.DoNothing;
        }
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
