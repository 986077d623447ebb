/*
 * Maps a Dock side to a Grid column index for a three-column layout: Left goes to column 0, Top
 * and Bottom to the middle column 1, and Right to column 2. Used with DockToGridRowConverter, it
 * places an element in the cell on that side of the centre cell (1,1).
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Controls.DevExpress.CustomControls.TextEdit
{
    public class DockToGridColumnConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value passes through unchanged. A Dock value outside the four named sides is
            // returned as it is rather than as an index.
            if (value == null)
                return value;
            switch ((Dock)value)
            {
                case Dock.Top:
                    return 1;
                case Dock.Left:
                    return 0;
                case Dock.Right:
                    return 2;
                case Dock.Bottom:
                    return 1;
                default:
                    return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        /// <summary>
        /// Returning the instance lets XAML use the converter inline as a markup extension, with no
        /// resource declaration needed.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
