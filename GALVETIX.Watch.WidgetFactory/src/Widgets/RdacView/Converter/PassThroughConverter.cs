/*
 * Gathers a multi-binding's values into a List<object> in binding order, so two bound values a and
 * b become a two-element list.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class PassThroughConverter : MarkupExtension, IMultiValueConverter
	{
		private static PassThroughConverter s_instance;
		public static PassThroughConverter Default
		{
			get
			{
				if (s_instance == null)
					s_instance = new PassThroughConverter();

				return s_instance;
			}
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Runs on every change of any bound value and asks CommandManager to re-query
			// CanExecute, so command enabled states are re-evaluated after each change.
			CommandManager.InvalidateRequerySuggested();

			return values.ToList();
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
