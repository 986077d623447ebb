/*
 * Renderer with a settable flag marking that it has changes.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
	public interface IRenderer
	{
		bool HasChanges { get; set; }
	}
}
