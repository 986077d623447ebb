/*
 * Builds a five-step signal-strength legend from a MonitoringMapWidget. It returns one green
 * Border per step, with opacity rising and a tooltip giving the dBm value for that step. Any other
 * bound value leaves the target unchanged.
 */
using GALVETIX.Watch.WidgetFactory.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{

  public class RssiLevelColorConverter : MarkupExtension, IValueConverter
  {
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return this;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var x = (value as MonitoringMapWidget);
      if (x != null)
      {
        var borders = new List<Border>();

        // p takes 0, 25, 50, 75, 100, giving alpha 64, 99, 134, 169, 204.
        for (int p = 0; p <= 100; p += 25)
        {
          Border border = new Border();
          byte opa = (byte)(64 + 1.4 * p);
          border.Background = new SolidColorBrush(
              new Color { A = opa, R = 37, G = 170, B = 59 });

          // Linear interpolation between the widget's limits: MinRssi -100 and MaxRssi -50 at p =
          // 25 give -87.5.
          double dBm = x.MinRssi + (x.MaxRssi - x.MinRssi) * p / 100.0;
          border.ToolTip = String.Format(Resources.dBm2, dBm);
          borders.Add(border);
        }
        return borders;
      }
      return Binding.DoNothing;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
