/*
 * Converts colour strings into frozen brushes through a static cache shared by every converter
 * instance. The static GetBrush can also be called directly from code. The cache starts with the
 * named brushes from System.Windows.Media.Brushes. Other strings are parsed by BrushConverter and
 * added on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class StringToBrushConverter : MarkupExtension, IValueConverter
    {
        private static Dictionary<string, Brush> m_BrushCache;

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            string color =
                value?.ToString();

            // A null value gives a null brush instead of a parse attempt.
            if (color == null)
                return null;

            return GetBrush(color);
        }

        public static Brush GetBrush(string color)
        {
            Brush brush;

            // Keys compare case-sensitively, so "Red" hits the seeded entry while "red" or
            // "#FFFF0000" is parsed once and then cached under that exact text.
            if (BrushCache.TryGetValue(color, out brush))
                return brush;

            // ConvertFromString throws for text it cannot parse, and such strings are not cached.
            brush =
                (SolidColorBrush)
                new BrushConverter().ConvertFromString(color);

            // Freezing makes the shared brush immutable, so one instance can serve every binding
            // and thread.
            brush.Freeze();
            BrushCache[color] = brush;

            return brush;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static Dictionary<string, Brush> BrushCache
        {
            get
            {
                if (m_BrushCache == null)
                {
                    // Built on first access by reading every static property of Brushes by
                    // reflection. Each entry is keyed by its property name, such as "Red", and
                    // holds that property's brush.
                    m_BrushCache =
                        typeof(Brushes)
                        .GetProperties()
                        .ToDictionary(
                            p => p.Name,
                            p => (Brush)p.GetValue(null));
                }

                return m_BrushCache;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
