/*
 * Multi-binding converter that caps its first double input at half of its second. ProvideValue
 * hands XAML one shared static instance instead of the markup object itself.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.AppFramework.Themes
{
  public class DockFillConverter : MarkupExtension, IMultiValueConverter
  {
    static DockFillConverter converter = new DockFillConverter();

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return converter;
    }

    public object Convert(object[] values, Type targetType, 
        object parameter, CultureInfo culture)
    {
      // A binding count other than two leaves the target unchanged.
      if (values.Length != 2)
      {
        return Binding.DoNothing;
      }
      // Both inputs must be boxed doubles; an int or DependencyProperty.UnsetValue fails this
      // test.
      if (!(values[0] is double) || !(values[1] is double))
      {
        return Binding.DoNothing;
      }
      double d1 = (double)values[0];
      double d2 = (double)values[1];
      // Example: d1 = 30, d2 = 40 returns 20; d1 = 10 returns 10; d1 = 20 equals d2/2 and returns
      // d1.
      if(d1 > d2/2)
      {
        return d2/2;
      }
      return d1;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, 
        object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
