/*
 * A binding converter, usable directly as a XAML markup extension, that decides whether one dialog
 * button should be shown for a MessageBoxButton value. The button's name is passed as the
 * converter parameter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.DialogWindow
{
    public class MessageBoxButtonsVisibilityConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Конвертировать
        /// </summary>
        [SuppressMessage("Microsoft.Portability", "CA1346:MakeOverloadsOptionalParametersBehave")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a MessageBoxButton gives null.
            if (!(value is MessageBoxButton buttons))
                return null;

            // The parameter is required; a null one throws here. Any name other than OK, Yes, No
            // or Cancel falls through to Collapsed. Example: the parameter Cancel gives Collapsed
            // with YesNo and Visible with OKCancel.
            switch (parameter.ToString())
            {
                case "OK":
                {
                    if (buttons == MessageBoxButton.OK || buttons == MessageBoxButton.OKCancel)
                        return Visibility.Visible;
                }
                    break;

                case "Yes":
                case "No":
                {
                    if (buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel)
                        return Visibility.Visible;
                }
                    break;

                case "Cancel":
                {
                    if (buttons == MessageBoxButton.OKCancel || buttons == MessageBoxButton.YesNoCancel)
                        return Visibility.Visible;
                }
                    break;
            }
            
            return Visibility.Collapsed;
        }

        [SuppressMessage("Microsoft.Portability", "CA1346:MakeOverloadsOptionalParametersBehave")]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returning the instance itself lets the converter be written inline as a markup
        /// extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
