using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls
{
  /// <summary>
  /// Represents logic to set IsEnabled value based on other boolean values
  /// </summary>
  public class UsedToEnabledConverter : MarkupExtension, IMultiValueConverter
  {
    /// <summary>
    /// Returns one shared static instance, so every XAML use of this markup extension gets the same
    /// converter object.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return converter;
    }

    /// <summary>
    /// Convert logic
    /// </summary>
    /// <param name="values">Collection of required properties</param>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      // True only when every bound value is a boolean true; a null array gives false, an empty
      // array gives true, and an unset or non-bool value counts as false.
      return values != null && values.All(el => el is bool b && b);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new[] { value };
    }

    private static UsedToEnabledConverter converter = new UsedToEnabledConverter();
  }
}
