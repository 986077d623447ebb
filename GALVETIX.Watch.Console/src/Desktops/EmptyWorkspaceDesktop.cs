/*
 * Builds a blank workspace: an empty canvas container docked to fill a watch dock container, which
 * is returned as the desktop's content with no widgets inside the canvas.
 */
using GALVETIX.CompositeConsole.FrameworkPart;

namespace GALVETIX.Watch.Console.Desktops
{
    public class EmptyWorkspaceDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // The canvas starts with no children; nothing here adds widgets to it.
            var canvasContainer = new AppFramework.UICore.Widgets.WidgetCanvasContainer();
            AppFramework.UICore.Widgets.WidgetDockContainer.SetDockType(canvasContainer, AppFramework.UICore.Widgets.DockType.Fill);

            var watchDockContainer = new GALVETIX.Watch.WidgetFactory.Widgets.WatchWidgetDockContainer();
            AppFramework.UICore.Widgets.WidgetDockContainer.SetDockType(watchDockContainer, AppFramework.UICore.Widgets.DockType.Fill);

            watchDockContainer.AddWidget(canvasContainer);

            return watchDockContainer;
        }
    }
}
