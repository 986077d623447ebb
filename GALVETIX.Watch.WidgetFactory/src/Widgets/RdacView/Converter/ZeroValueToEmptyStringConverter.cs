/*
 * Two converters that show " - " in place of missing values. The first replaces only null and
 * returns every other value unchanged, zero included.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class ZeroValueToEmptyStringConverter : MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value ?? " - ";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}


	public class ZeroDoubleValueToEmptyStringConverter : MarkupExtension, IValueConverter
	{
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only a boxed Double is formatted, with four decimals in the current culture, so 2.5
			// becomes "2.5000"; null, int, float and every other type give " - ".
			return value is Double ? ((Double) value).ToString("F4") : " - ";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
