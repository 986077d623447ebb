/*
 * A legend control exposing a RangeSetVm for its template, plus a one-way converter that formats
 * integers for legend labels.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using Settings.Server.Ranges.Vms;

    public class TreeMapLegendControl : Control
    {
        /// <summary>
        /// Registered with empty metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty RangeSetProperty =
            DependencyProperty.Register(nameof(RangeSet), typeof(RangeSetVm), typeof(TreeMapLegendControl),
                new PropertyMetadata());

        public RangeSetVm RangeSet
        {
            get => (RangeSetVm)GetValue(RangeSetProperty);
            set => SetValue(RangeSetProperty, value);
        }
    }

    /// <summary>
    /// Because it derives from MarkupExtension and returns itself, the converter can be used in
    /// XAML without a resource entry.
    /// </summary>
    class RangeItemVmToLegendLabelConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int i)
            {
                // Positive values get an explicit sign: 5 gives "+5", while 0 and -3 stay "0" and
                // "-3".
                return i > 0 ? "+" + i : i.ToString();
            }

            // Binding.DoNothing leaves the target unchanged for any value that is not an int.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
