/*
 * Formats TimeSpan values as days.hours:minutes and passes any other value, including null,
 * through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class TimeSpanConverter : MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		#region IValueConverter Members

		public object Convert(object value,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{
			if (value is TimeSpan)
			{
				return ToReadableString((TimeSpan)value);
			}
			else
				return value;
		}

		public object ConvertBack(object value,
								  Type targetType,
								  object parameter,
								  CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion // IValueConverter Members

		public static string ToReadableString(TimeSpan span)
		{
			// Seconds and smaller units are dropped: 1 day 2 hours 5 minutes 30 seconds becomes
			// "1.02:05", and a span under a day shows 0 days, as in "0.03:15".
			return string.Format("{0}.{1:00}:{2:00}", span.Days, span.Hours, span.Minutes);
		}
	}
}
