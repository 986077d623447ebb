/*
 * Map region tied to a monitoring object, with a flag marking it inbound.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects
{
	public interface ITopologyRegion : IMapRegion
	{
		IMonitoringObject MonitoringObject { get; }
		bool IsInbound { get; }
	}
}
