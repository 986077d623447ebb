/*
 * Pluggable tree filter: Attach binds it to a hierarchy widget and a structure filter,
 * IsFilterPassed tests nodes, and Detach unbinds it.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
	public interface ITreeFilterBehaviour
	{
		void Attach(HierarchyViewWidget widget, StructureModel filter);
		void Detach();
		bool IsFilterPassed(INode<IMonitoringObject> node);
	}
}
