using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{
	/// <summary>
	/// Collects the systems the dashboard shows (the CapMax systems), in visit order.
	/// </summary>
	internal class DashboardSystemObjectsVisitor : MonObjectVisitor
	{
		public readonly List<IMonitoringObject> Objects = new List<IMonitoringObject>();

		public override void Visit(DeviceCapMax obj)
		{
			base.Visit(obj);
			Objects.Add(obj);
		}
	}
}
