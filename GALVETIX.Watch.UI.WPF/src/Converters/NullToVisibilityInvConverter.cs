namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using GALVETIX.Common.WPF;
    using GALVETIX.Common.WPF.Controls.Converters;

    public class NullToVisibilityInvConverter : System.Windows.Markup.MarkupExtension, IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

            Visibility VisibilityType = Visibility.Collapsed;
            // The parameter "Hidden" (any case) keeps layout space when hiding; otherwise the
            // element collapses.
            if (parameter != null && parameter.ToString().Equals("Hidden", StringComparison.InvariantCultureIgnoreCase))
                VisibilityType = Visibility.Hidden;

            //if value == null shows the element
            if (value == null)
                return Visibility.Visible;
            //if is string if ckeck if it's empty, if empty shows the element
            if (value is string && string.IsNullOrEmpty((string)value))
                return Visibility.Visible;
            //hide the element in any other case
            return VisibilityType;
        }

        /// <summary>
        /// ConvertBack passes the Visibility through unchanged; it does not restore the original
        /// value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;

        public override object ProvideValue(IServiceProvider serviceProvider) => this;
    }
}
