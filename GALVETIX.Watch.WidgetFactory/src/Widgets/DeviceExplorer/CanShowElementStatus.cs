/*
 * Converts a bound object into a boolean telling whether it belongs to a fixed set of device, site
 * or system object types. The class serves as its own markup extension, so XAML can use it
 * directly in bindings.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
	using System;
	using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
	using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
	using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
	using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
	using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
	using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
	using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;

	public class CanShowElementStatus : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Yields boxed true only when value is an instance of one of these fourteen types or
			// of a subclass; null and any other object give false, and targetType, parameter and
			// culture are ignored.
			return value is DeviceCapMax
				   || value is DeviceCapMaxTc
				   || value is DeviceCapMaxVrc
				   || value is DeviceCapMaxDgw
				   || value is DeviceCapMaxRfSite
				   || value is GALVETIX.Watch.UI.WPF.Network.Objects.CapMax.DeviceRepeaterVirtual
				   || value is DeviceMototrboPeer
				   || value is GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo.DeviceRepeater
				   || value is DeviceRoIPGatewaySwiftAgent
				   || value is DeviceServerWatch
				   || value is SiteLEObject
				   || value is SystemObject
				   || value is DeviceWatchPM
				   || value is DeviceEnterprisePM;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returning the instance itself lets XAML use the class inline as a converter without
		/// declaring it as a resource.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
	}
}
