/*
 * Levels at which RSSI can be shown, system, site or peer; each value takes its display text from
 * a localized resource.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
	public enum RssiViewType
	{
		[LocalizableDescription(nameof(Resources.Enum_RssiViewType_System), typeof(Resources))]
		System,
		[LocalizableDescription(nameof(Resources.Enum_RssiViewType_Site), typeof(Resources))]
		Site,
		[LocalizableDescription(nameof(Resources.Enum_RssiViewType_Peer), typeof(Resources))]
		Peer,
	}
}
