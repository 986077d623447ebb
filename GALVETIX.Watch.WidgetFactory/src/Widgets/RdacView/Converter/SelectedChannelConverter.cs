/*
 * Reports whether exactly two bound values stand for the same integer, by parsing the text form of
 * each value as int.
 */
using System.Globalization;
using System.Windows.Data;
namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class SelectedChannelConverter : IMultiValueConverter
	{
		private static SelectedChannelConverter s_instance;
		public static SelectedChannelConverter Default
		{
			get
			{
				if (s_instance == null)
					s_instance = new SelectedChannelConverter();

				return s_instance;
			}
		}

		public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
		{
			int a, b;

			// Example: "5" and 5 both parse to 5 and give true; a null, a non-integer such as 5.5,
			// or a count other than two gives false.
			if (values.Length == 2 && int.TryParse(values[0]?.ToString(), out a) && int.TryParse(values[1]?.ToString(), out b))
				return a == b;

			return false;
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
		{
			// Returns the value as a single-element array however many target types were
			// requested.
			return new[] { value };
		}
	}
}
