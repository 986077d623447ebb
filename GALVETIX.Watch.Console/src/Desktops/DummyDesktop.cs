/*
 * Builds a placeholder desktop holding one dummy widget that fills a watch dock container; the
 * container is returned as the desktop's content.
 */
using System;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.Dummy;

namespace GALVETIX.Watch.Console.Desktops
{
    public class DummyDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // Unlike the other desktops' headers, this one is a fixed literal and is not looked up
            // in the resources.
            var dummy = new DummyWidget
            {
                Header = "Dummy"
            };
            WidgetDockContainer.SetDockType(dummy, DockType.Fill);

            var watchDockContainer = new WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(watchDockContainer, DockType.Fill);
            watchDockContainer.AddWidget(dummy);

            return watchDockContainer;
        }
    }
}
