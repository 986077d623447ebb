/*
 * Turns the first value of a multi-binding into a channel name. A MototrboRepeater with
 * ControlInfo yields its channel name, an RoIPSwiftAgent yields its channel number as text, and
 * everything else yields the NoData resource string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView.Converter
{
	public class ChannelNo2NameConverter : System.Windows.Markup.MarkupExtension, IMultiValueConverter
	{
		private static ChannelNo2NameConverter s_instance;

		/// <summary>
		/// Returning this lets XAML use the converter directly as a markup extension, which creates
		/// a new instance at each use rather than using Default.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

		public static ChannelNo2NameConverter Default
		{
			get
			{
				return s_instance ?? (s_instance = new ChannelNo2NameConverter());
			}
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// At least two values must be bound although only the first is read; fewer values, or
			// a first value that is not IData, go straight to NoData.
			if (values != null && values.Length > 1 && values[0] is GALVETIX.Watch.Objects.Rest.Data.IData)
			{
				var rpt = (values[0] as GALVETIX.Watch.Objects.Rest.Data.MototrboRepeater);
				if ((rpt != null) &&(rpt.ControlInfo != null))
				{
					return rpt.ControlInfo.GetChannelName(-1);
				}

				// A repeater whose ControlInfo is null also reaches this check.
				var roIp = (values[0] as GALVETIX.Watch.Objects.Rest.Data.RoIPSwiftAgent);
				if (roIp != null)
				{
					var val = roIp.Info.ChannelNo;
					return $"{val}";
				}
			}

			return GALVETIX.Watch.WidgetFactory.Properties.Resources.NoData;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
