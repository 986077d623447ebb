/*
 * Priority-ranked context menu handler that tries to open a menu at a map position.
 */
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
	public interface IContextMenuAction
	{
		int Priority { get; }
		bool IsOpen { get; }
		void Init();
		void Cancel();
		bool TryShowContextMenu(Point getPosition);
	}
}
