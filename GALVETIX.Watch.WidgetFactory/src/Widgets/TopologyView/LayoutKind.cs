/*
 * Graph layout styles for the topology view, including a custom one.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
	public enum LayoutKind
	{
		Sugiyama,
		Tree,
		TipOverTree,
		Circular,
		MindMapTree,
		OrgChart,
		Custom
	}
}
