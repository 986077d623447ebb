/*
 * Priority-ranked tooltip provider: TryGetTooltipContent returns a tooltip for a map point, an
 * optional zone as a nullable Rect, and placement offsets.
 */
using System;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
	public interface ITooltipMouseAction
	{
		int Priority { get; }
		bool IsActive { get; }
		event EventHandler Finished;
		void Init();
		void Cancel();
		bool TryGetTooltipContent(Point mapPoint, out Rect? correctZone, out UIElement tooltip, out double horizontalOffset, out double verticalOffset);
	}
}
