/*
 * Builds the point list for a pin outline from a size, and caches it per integer size in a static
 * dictionary shared by every instance. A NaN or non-double value returns null, which leaves the
 * bound shape without points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    public class PinPointsConverter : MarkupExtension, IValueConverter
    {
        private static Dictionary<int, PointCollection> _cache = new Dictionary<int, PointCollection>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double size = (double)value;

                if (!double.IsNaN(size))
                {
                    // The key is the truncated size, so 10.2 and 10.9 share one entry holding the
                    // points built from whichever of them came first.
                    int roundSize = (int)size;

                    PointCollection points;

                    if (_cache.TryGetValue(roundSize, out points))
                    {
                        return points;
                    }
                    else
                    {
                        // Example: size 16 gives 8 and 2, so the points are (0,0), (6,0), (8,2),
                        // (10,0), (16,0). That is a line along the top with a notch of depth 2
                        // centred at 8.
                        double height = size / 2;
                        double width = size / 8;

                        PointCollection newPoints = new PointCollection(3)
                        {
                            new Point() { X = 0, Y = 0 },
                            new Point() { X = height - width, Y = 0 },
                            new Point() { X = height, Y = width },
                            new Point() { X = height + width, Y = 0 },
                            new Point() { X = size, Y = 0 }
                        };

                        _cache[roundSize] = newPoints;

                        return newPoints;
                    }
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
