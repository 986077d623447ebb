using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Controls.DevExpress.CustomControls.TextEdit
{
    /// <inheritdoc />
    /// <summary>
    /// 表示 隐藏或者显示控件的值转化器。
    /// </summary>
    public class NullTextToVisibilityConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Null or an empty string collapses the target; any value whose ToString is non-empty,
        /// including whitespace or 0, shows it.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.ToString().Length == 0)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visibility cannot be turned back into text, so the value is passed through unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        /// <inheritdoc />
        /// <summary>
        /// 返回一个扩展。
        /// </summary>
        /// <returns>An object value that is set on the property where the <see cref="T:System.Windows.Markup.MarkupExtension"/> value is applied. In WPF XAML implementations of the <see cref="T:System.Windows.Markup.MarkupExtension"/> abstraction, this can directly return the object to provide.</returns>
        /// <param name="serviceProvider">The object that can provide services for the markup extension.</param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline without declaring it as a
            // resource.
            return this;
        }
    }
}
