/*
 * Makes a colour's opacity follow signal strength. Convert, usable straight from XAML as a markup
 * extension, takes a colour and three RSSI values. It returns that colour with its alpha scaled by
 * where the average falls between the minimum and the maximum.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{
   public class RssiAlphaConverter : MarkupExtension,
                                      IMultiValueConverter
   {
      /// <summary>
      /// The alpha span from 64 to 0xCC (204) is 140 steps, matching the 1.4 factor applied to a
      /// 0–100 percentage.
      /// </summary>
      internal const byte minAlphaByte = 64;
      internal const byte maxAlphaByte = 0xCC;

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         return this;
      }

      //first param is color, second param is avgRssi, third param is minRssi, fourth is maxRssi
      public object Convert(object[] values,
                            Type targetType,
                            object parameter,
                            CultureInfo culture)
      {
         // Anything other than exactly four values of these types yields UnsetValue, so the
         // binding falls back to its own default.
         if ( values != null &&
              values.Length == 4 &&
              values[0] is Color &&
              values[1] is Double &&
              values[2] is Double &&
              values[3] is Double )
         {
            Color source = (Color)values[0];
            double avgRssi = (double)values[1];
            double minRssi = (double)values[2];
            double maxRssi = (double)values[3];
           
            return  GetColorWithAlpha(source, avgRssi, minRssi, maxRssi);
         }
        
         return  DependencyProperty.UnsetValue;
      }

      public static Color GetColorWithAlpha(Color source, double avgRssi, double minRssi, double maxRssi)
      {
         // Example: avg -70, min -100, max -40 gives 50 percent, so alpha is 64 + 70 = 134.
         source.A = (byte)(minAlphaByte + (1.4 * GetRssiPercent(avgRssi, minRssi, maxRssi)) );
         return source;
      }

      public static double GetRssiPercent(double avgRssi, double minRssi, double maxRssi)
      {
         // 0 when avgRssi equals minRssi, 100 when it equals maxRssi.
         return (avgRssi - minRssi) * 100.0 / (maxRssi - minRssi);
      }

      public object[] ConvertBack(object value,
                                  Type[] targetTypes,
                                  object parameter,
                                  CultureInfo culture)
      {
         // The conversion works one way only.
         throw new NotSupportedException();
      }
   }
}
