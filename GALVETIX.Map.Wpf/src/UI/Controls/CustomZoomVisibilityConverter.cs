/*
 * Turns the selected tile source into a grid row or column size, so the custom zoom area only
 * takes space when the source is CUSTOM. The converter parameter gives that size: "Auto", a star
 * value containing "*", or a pixel value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Common.Helpers;
using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    public class CustomZoomVisibilityConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, as judged by ConvertHelper.IsNull, gives a fixed 10-pixel size rather
            // than hiding the area.
            if (ConvertHelper.IsNull(value))
                return new GridLength(10.0, GridUnitType.Pixel);
            
            var option = value as TileSourceItem;
            
            if (option != null && option.WebTileSource == TileSourceEnum.CUSTOM)
            {
                string val = "Auto";

                if (parameter != null)
                {
                    val = parameter.ToString().Trim();

                    string val1 = StringHelper.FilterDigitSymbols(val);

                    if (string.Compare(val, "Auto", true) == 0)
                        return GridLength.Auto;

                    // Any "*" makes it a star size, as in "2*"; the number comes from the digits
                    // kept by FilterDigitSymbols.
                    if (val.Contains("*"))
                        return new GridLength(ConvertHelper.ConvertToDouble(val1, 1), GridUnitType.Star);

                    return new GridLength(ConvertHelper.ConvertToDouble(val1, 1), GridUnitType.Pixel);
                }

                return GridLength.Auto;
            }

            // Any other source, or a value that is not a TileSourceItem, collapses the area to
            // zero pixels.
            return new GridLength(0.0, GridUnitType.Pixel);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new Exception("CustomZoomVisibilityConverter: ConvertBack is not emplemented");
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
