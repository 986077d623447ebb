/*
 * Formats a UInt64 value divided by one million with exactly six decimal places, for one-way
 * bindings; for example 446006250 becomes 446.006250.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class ChannelFrequencyConverter : IValueConverter
	{
		private static ChannelFrequencyConverter s_instance;
		public static ChannelFrequencyConverter Default
		{
			get
			{
				if (s_instance == null)
					s_instance = new ChannelFrequencyConverter();

				return s_instance;
			}
		}

		#region IValueConverter Members

		public object Convert(object value,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{
			// Unboxing requires the boxed value to be exactly UInt64; null or any other numeric
			// type throws.
			var freq = (UInt64)value;

			// Formatting uses the current culture rather than the culture argument, so the decimal
			// separator follows the thread's culture.
			return $"{(freq / (1000.0 * 1000.0)):0.000000}";
		}

		public object ConvertBack(object value,
								  Type targetType,
								  object parameter,
								  CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion // IValueConverter Members
	}
}
