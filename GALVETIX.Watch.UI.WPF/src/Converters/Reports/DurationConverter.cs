/*
 * Formats a TimeSpan as display text according to a DurationFormat, which comes from the converter
 * parameter in single bindings or from the second bound value in multi-bindings.
 * TimeSpan.MaxValue, TimeSpan.MinValue and TimeSpan.Zero all show the resource text NA instead of
 * a number. Inputs of the wrong type return Binding.DoNothing, so the target keeps its current
 * value. Both Convert paths share one private formatter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.UI.WPF.Converters.Reports
{
    public class DurationConverter : MarkupExtension, IMultiValueConverter, IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (value is TimeSpan)
            {
                var duration = (TimeSpan)value;
                if (duration == TimeSpan.MaxValue ||
                duration == TimeSpan.MinValue ||
                duration == TimeSpan.Zero)
                {
                    return Properties.Resources.NA;
                }

                DurationFormat df;
                // A missing or wrongly typed parameter falls back to the full days format.
                if (parameter is DurationFormat)
                {
                    df = (DurationFormat)parameter;
                }
                else
                {
                    df = DurationFormat.Days;
                }
                return Convert(duration, df);

            }
            // Binding.DoNothing leaves the target unchanged rather than blanking it.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values, a non-TimeSpan first value or a non-DurationFormat second
            // value all fall through to Binding.DoNothing.
            if (values.Length >= 2)
            {
                var value = values[0];
                if (value is TimeSpan)
                {
                    var duration = (TimeSpan)value;
                    value = values[1];
                    if (value is DurationFormat)
                    {
                        var format = (DurationFormat)value;

                        if (duration == TimeSpan.MaxValue ||
                          duration == TimeSpan.MinValue ||
                          duration == TimeSpan.Zero)
                        {
                            return Properties.Resources.NA;
                        }

                        return Convert(duration, format);
                    }
                }
            }
            return Binding.DoNothing;


        }
        /// <summary>
        /// Every case but Days uses a truncated total for its largest unit, so larger units fold
        /// into it instead of being dropped.
        /// </summary>
        object Convert(TimeSpan ts, DurationFormat durationFormat)
        {
             
            switch (durationFormat)
            {
                case DurationFormat.Days:
                    // Backslashes escape the literal separators; 1 day 2h 3m 4.5s gives
                    // "01.02:03:04.500".
                    return ts.ToString("dd\\.hh\\:mm\\:ss\\.fff");
                case DurationFormat.Hours:
                    // (int)TotalHours folds days into hours: 26h 3m 4.5s gives "26:03:04.500"; D2
                    // pads but never cuts, so 125 hours stays "125".
                    return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                case DurationFormat.Minutes:
                    // 75 minutes 4.5 seconds gives "75:04.500".
                    return string.Format("{0:D2}:{1:D2}.{2:D3}", (int)ts.TotalMinutes, ts.Seconds, ts.Milliseconds);
                case DurationFormat.Seconds:
                    return string.Format("{0:D2}.{1:D3}", (int)ts.TotalSeconds, ts.Milliseconds);
                case DurationFormat.Milliseconds1:
                    // Integer division keeps only tenths: 1.234s gives "01.2".
                    return string.Format("{0:D2}.{1:D1}", (int)ts.TotalSeconds, ts.Milliseconds / 100);
                case DurationFormat.Milliseconds2:
                    // Keeps hundredths: 1.234s gives "01.23".
                    return string.Format("{0:D2}.{1:D2}", (int)ts.TotalSeconds, ts.Milliseconds /10);
                case DurationFormat.None:
                    // None and any unlisted format both fall back to whole seconds with
                    // three-digit milliseconds.
                    return string.Format("{0:D2}.{1:D3}", (int)ts.TotalSeconds,ts.Milliseconds);
                default:
                    return string.Format("{0:D2}.{1:D3}", (int)ts.TotalSeconds,ts.Milliseconds);
            }
           
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
