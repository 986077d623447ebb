/*
 * RSSI directions to display, receive, transmit or both; each value takes its display text from a
 * localized resource through LocalizableDescription.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
	public enum RssiType
	{
		[LocalizableDescription(nameof(Resources.Enum_RssiType_Rx), typeof(Resources))]
		Rx,
		[LocalizableDescription(nameof(Resources.Enum_RssiType_Tx), typeof(Resources))]
		Tx,
		[LocalizableDescription(nameof(Resources.Enum_RssiType_RxAndTx), typeof(Resources))]
		RxAndTx,
	}
}
