/*
 * Turns a bound Thickness, double or int into a new Thickness, steered by a string converter
 * parameter. The parameter either keeps one named side or fills a four-part template with the
 * source's side values. The class also acts as its own markup extension, so XAML can use it inline
 * without declaring a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    public class BorderThicknessConverter: MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a string parameter nothing is produced; any other value type yields a zero
            // Thickness.
            if (!(parameter is string))
                return null;

            var param = (string)parameter;
            Thickness thickValue;
            if (value is Thickness)
            {
                var thick = (Thickness)value;
                thickValue = thick;
            }
            else if (value is double)
            {
                var dbl = (double)value;
                thickValue = new Thickness(dbl);
            }
            else if (value is int)
            {
                var thick = (int)value;
                thickValue = new Thickness(thick);
            }
            else
            {
                return default(Thickness);
            }
            // Lowering the parameter makes the side names and template words case-insensitive.
            param = param.ToLower();
            switch (param)
            {
                case "top":
                    return new Thickness(0, thickValue.Top, 0, 0);
                case "bottom":
                    return new Thickness(0, 0, 0, thickValue.Bottom);
                case "right":
                    return new Thickness(0, 0, thickValue.Right, 0);
                case "left":
                    return new Thickness(thickValue.Left, 0, 0, 0);
                default:
                    // Each side word is replaced by that side's invariant-culture number. With
                    // value 2 and parameter "0,top,0,bottom" the text becomes "0,2,0,2", giving
                    // Thickness(0,2,0,2) in left, top, right, bottom order. NaN sides become 0,
                    // and a template with fewer than four parts fails when it is indexed.
                    var res = param
                        .Replace("left", thickValue.Left.ToString(CultureInfo.InvariantCulture))
                        .Replace("top", thickValue.Top.ToString(CultureInfo.InvariantCulture))
                        .Replace("right", thickValue.Right.ToString(CultureInfo.InvariantCulture))
                        .Replace("bottom", thickValue.Bottom.ToString(CultureInfo.InvariantCulture))
                        .Replace("NaN", "0")
                        .Split(',');
                    return new Thickness(double.Parse(res[0], CultureInfo.InvariantCulture),
                        double.Parse(res[1], CultureInfo.InvariantCulture),
                        double.Parse(res[2], CultureInfo.InvariantCulture),
                        double.Parse(res[3], CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
            => this;
    }
}
