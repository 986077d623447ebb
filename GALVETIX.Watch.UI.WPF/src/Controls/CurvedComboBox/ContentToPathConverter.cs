/*
 * Builds the outline of a callout from a laid-out element: a rectangle pushed down by a bar
 * height, with a triangular pointer rising from the middle of its top edge to y = 0. The
 * multi-value Convert only checks that three values are set and that the second and third are
 * non-zero, then passes the first to the single-value path, so a MultiBinding re-runs it whenever
 * any source changes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.CurvedComboBox
{
    public class ContentToPathConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension, with no
        /// resource declaration.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-elements give an empty geometry rather than null, so a bound Path draws nothing.
            var frameworkElement = value as FrameworkElement;
            if (frameworkElement == null)
            {
                return new PathGeometry();
            }
            int barHeight = 8;
            int cutoutWidth = 8;
            if (parameter != null)
            {
                // The parameter overrides only the bar height; cutoutWidth stays 8, the width of
                // the pointer's base.
                barHeight = System.Convert.ToInt32(parameter);
            }
            var height = frameworkElement.DesiredSize.Height;
            var width = frameworkElement.DesiredSize.Width;
            var segments = new PathSegmentCollection();
            // With width 100, height 50 and bar 8 the points are (1,9), (46,9), peak (50,0),
            // (54,9), (100,9), (100,58), (1,58), closing back to (1,9); cutoutWidth / 2 is integer
            // division, giving 4.
            segments.Add(new LineSegment(new Point(width / 2 - cutoutWidth / 2, 1 + barHeight), true));
            segments.Add(new LineSegment(new Point(width / 2, 0), true));
            segments.Add(new LineSegment(new Point(width / 2 + cutoutWidth / 2, 1 + barHeight), true));
            segments.Add(new LineSegment(new Point(width, 1 + barHeight), true));
            segments.Add(new LineSegment(new Point(width, height + barHeight), true));
            segments.Add(new LineSegment(new Point(1, height + barHeight), true));
            var figure = new PathFigure(new Point(1d, 1 + barHeight), segments, true);
            return new PathGeometry
            {
                Figures = { figure }
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return null;
            }
            if (values.Count() != 3)
            {
                return null;
            }
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return null;
            }
            if (values[1] == DependencyProperty.UnsetValue)
            {
                return null;
            }
            if (values[2] == DependencyProperty.UnsetValue)
            {
                return null;
            }
            // The second and third values are cast to double, so they must be boxed doubles, and a
            // zero in either skips drawing.
            if ((double)values[1] == 0)
            {
                return null;
            }
            if ((double)values[2] == 0)
            {
                return null;
            }
            return Convert(values[0], targetType, parameter, culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
