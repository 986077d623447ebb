/*
 * Converts a bool to Visibility for one-way bindings: true gives Visible, false gives Collapsed
 * unless the parameter names Hidden, and any non-bool value, including null, gives Hidden.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	/// <summary>
	/// Maps a bool to a Visibility value. The parameter "Collapsed" or "Hidden" (case-insensitive)
	/// replaces the result for false.
	/// </summary>
	public class BoolToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Created on the first read of Default and reused afterward, so every caller of Default
		/// shares one converter.
		/// </summary>
		private static BoolToVisibilityConverter s_instance;
		public static BoolToVisibilityConverter Default
		{
			get
			{
				if (s_instance == null)
					s_instance = new BoolToVisibilityConverter();

				return s_instance;
			}
		}

		#region IValueConverter Members

		public object Convert(object value,
							  Type targetType,
							  object parameter,
							  CultureInfo culture)
		{
			if (!(value is bool))
				return System.Windows.Visibility.Hidden;

			var result = System.Windows.Visibility.Collapsed;
			if ((bool)value) result = System.Windows.Visibility.Visible;

			var invisibilityType = parameter as String;
			// For true, or for false with no string parameter, the first result stands: Visible or
			// Collapsed.
			if ((bool)value || String.IsNullOrEmpty(invisibilityType))
				return result;

			// A string other than these two, such as "None", leaves the result Collapsed.
			if (invisibilityType.Equals("Collapsed", StringComparison.InvariantCultureIgnoreCase))
				result = System.Windows.Visibility.Collapsed;
			else if (invisibilityType.Equals("Hidden", StringComparison.InvariantCultureIgnoreCase))
				result = System.Windows.Visibility.Hidden;

			return result;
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
