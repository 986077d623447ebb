/*
 * Maps between RepeaterOperationStates flags and the two-valued RepeaterStateTypes in both
 * directions, so it can serve a two-way binding. Convert looks only at the Disabled bit.
 * ConvertBack rebuilds the flags starting from Repeat and then sets or clears Disabled. Like the
 * other converters, it has a lazily created Default instance, and as a markup extension it returns
 * itself for XAML use.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class RepeaterStateConverter : MarkupExtension, IValueConverter
	{
		private static RepeaterStateConverter s_instance;
		public static RepeaterStateConverter Default
		{
			get
			{
				if (s_instance == null)
					s_instance = new RepeaterStateConverter();

				return s_instance;
			}
		}

		#region Implementation of IValueConverter

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The bound value must be a boxed RepeaterOperationStates; other types, or null, throw
			// on unboxing.
			return RepeaterOperationStates2RepeaterStateTypes((RepeaterOperationStates)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value written back must be a boxed RepeaterStateTypes; anything else throws on
			// unboxing.
			return RepeaterStateTypes2RepeaterOperationStates((RepeaterStateTypes)value);
		}

		#endregion

		#region Implementation of MarkupExtension

		private static RepeaterOperationStates RepeaterStateTypes2RepeaterOperationStates(RepeaterStateTypes input)
		{
			// Rebuilds the value from Repeat alone, so flags other than Disabled are not
			// preserved on the way back.
			var output = RepeaterOperationStates.Repeat;

			switch (input)
			{
				case RepeaterStateTypes.Enabled:
					output &= ~RepeaterOperationStates.Disabled;
					break;
				case RepeaterStateTypes.Disabled:
					output |= RepeaterOperationStates.Disabled;
					break;
				default:
					// Any value other than Enabled or Disabled throws InvalidEnumArgumentException
					// instead of being mapped.
					throw new InvalidEnumArgumentException();
			}

			return output;
		}

		private static RepeaterStateTypes RepeaterOperationStates2RepeaterStateTypes(RepeaterOperationStates input)
		{
			// Only the Disabled bit decides the state. Every other flag is ignored.
			return ((input & RepeaterOperationStates.Disabled) == 0)
				? RepeaterStateTypes.Enabled
				: RepeaterStateTypes.Disabled;
		}

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		#endregion
	}
}
