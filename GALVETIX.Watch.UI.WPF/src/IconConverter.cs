/*
 * Maps a device or service IconType to the theme's IconKeys value for display in WPF bindings.
 * There is a normal map and a disabled map, and the binding's converter parameter picks between
 * them. Types that have no disabled icon fall back to the normal map. The class works directly as
 * a XAML markup extension or through the shared Instance. Conversion only goes one way.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF
{
	public class IconConverter : MarkupExtension, IValueConverter
	{
		/// <summary>
		/// Some types share an icon: IP reuses Wifi, and both Camcorder and Radio use Tuner. A
		/// value not listed throws InvalidOperationException, so any new IconType member must be
		/// added here.
		/// </summary>
		public static IconKeys GetIcon( IconType icon ) => icon switch
		{
			IconType.Monitoring => IconKeys.MonitoringItem,
			IconType.Traccar => IconKeys.Traccar,
			IconType.Storm => IconKeys.Metel,
			IconType.DV => IconKeys.DvItem,
			IconType.RRLI => IconKeys.RRLI,
			IconType.Rabbit => IconKeys.RabbitMq,
			IconType.Geoscop => IconKeys.Geoscop,
			IconType.Antenna => IconKeys.Antenna,
			IconType.PTZ => IconKeys.PtzCamera,
			IconType.Storage => IconKeys.Storage,
			IconType.Switch => IconKeys.Switch,
			IconType.Wifi => IconKeys.Wifi,
			IconType.Modem => IconKeys.Modem,
			IconType.GPS => IconKeys.Gps,
			IconType.RFM => IconKeys.Rfm,
			IconType.Power => IconKeys.PowerAdapter,
			IconType.Marker => IconKeys.Target,
			IconType.Camera => IconKeys.IpCamera,
			IconType.IP => IconKeys.Wifi,
			IconType.Remote => IconKeys.RemoteHost,
			IconType.Cloud => IconKeys.Cloud,
			IconType.Compass => IconKeys.Compass,
			IconType.Encoder => IconKeys.Encoder,
			IconType.Camcorder => IconKeys.Tuner,
			IconType.Radio => IconKeys.Tuner,
			IconType.VISION => IconKeys.Vision,
			IconType.Empty => IconKeys.TreeItem,
			_ => throw new InvalidOperationException(),
		};
		/// <summary>
		/// Types with no disabled artwork, such as Monitoring, Traccar or Cloud, fall through to
		/// GetIcon and show their normal icon. An undefined value therefore still throws there.
		/// </summary>
		public static IconKeys GetDisabledIcon( IconType icon ) => icon switch
		{
			IconType.RRLI => IconKeys.RRLIDisabled,
			IconType.DV => IconKeys.DvItemDisabled,
			IconType.Antenna => IconKeys.DisabledAntenna,
			IconType.PTZ => IconKeys.PtzCameraDisabled,
			IconType.Storage => IconKeys.StorageDisabled,
			IconType.Switch => IconKeys.SwitchDisabled,
			IconType.Wifi => IconKeys.WifiDisabled,
			IconType.Modem => IconKeys.ModemDisabled,
			IconType.GPS => IconKeys.GPSDisabled,
			IconType.RFM => IconKeys.RfmDisabled,
			IconType.Power => IconKeys.PowerAdapterDisabled,
			IconType.Marker => IconKeys.TargetDisabled,
			IconType.Camera => IconKeys.IpCameraDisabled,
			IconType.IP => IconKeys.WifiDisabled,
			IconType.Camcorder => IconKeys.TunerDisabled,
			IconType.Radio => IconKeys.TunerDisabled,
			IconType.VISION => IconKeys.VisionDisabled,
			IconType.Empty => IconKeys.TreeItem,
			_ => GetIcon( icon ),
		};
		public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
		{
			if( value is IconType icon )
				return parameter is string i && i == "Disabled" ? GetDisabledIcon( icon ) : GetIcon( icon );
			return value;
		}
		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) => value;
		/// <summary>
		/// Returning this means each XAML markup use gets its own instance, while Instance gives
		/// code one shared converter.
		/// </summary>
		public override object ProvideValue( IServiceProvider serviceProvider ) => this;
		public static IconConverter Instance { get; } = new IconConverter();
	}
}
