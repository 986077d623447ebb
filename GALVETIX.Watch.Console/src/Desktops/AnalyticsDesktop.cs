/*
 * Builds the analytics desktop as one analytics widget docked to fill a watch dock container,
 * which is itself set to fill its host and returned as the content.
 */
using System;
using WidgetAnalytics = GALVETIX.Watch.WidgetFactory.Widgets.Analysis.AnalyticsWidget;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.WidgetFactory.Widgets;

namespace GALVETIX.Watch.Console.Desktops
{
    public class AnalyticsDesktop : CompositeDesktopBase
    {
        protected override GALVETIX.AppFramework.UICore.WidgetContainer ConfigureContent()
        {
            // Header text comes from the resources, so it follows the current resource culture.
            var analytics = new WidgetAnalytics
            {
                Header = Watch.Console.Properties.Resources.Header_Analytics,
                IsDeserialized = true,
            };

            WidgetDockContainer.SetDockType(analytics, DockType.Fill);

            var watchDockContainer = new WatchWidgetDockContainer();
			WidgetDockContainer.SetDockType(watchDockContainer, DockType.Fill);
			watchDockContainer.AddWidget(analytics);

            return watchDockContainer;
        }
    }
}
