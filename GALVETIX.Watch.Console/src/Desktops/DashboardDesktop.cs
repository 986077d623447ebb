/*
 * Builds a desktop whose content is a fill-docked container holding one dashboard widget, and lets
 * callers hand a view model to the dashboard widgets found among the desktop's widgets.
 */
using System.Linq;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Watch.Console.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.Dashboard;

namespace GALVETIX.Watch.Console.Desktops {
    class DashboardDesktop : CompositeDesktopBase
    {
        #region Overrides of CompositeDesktopBase

        protected override WidgetContainer ConfigureContent()
        {
            DashboardWidget w = new DashboardWidget { Header = Properties.Resources.txtConfiguration, IsDeserialized = true };
            WidgetDockContainer.SetDockType(w, DockType.Fill);
            WatchWidgetDockContainer result = new WatchWidgetDockContainer();
            WidgetDockContainer.SetDockType(result, DockType.Fill);
            result.AddWidget(w, true);
            return result;
        }

        /// <summary>
        /// Assigns the same view model to each DashboardWidget found one level down, inside
        /// WidgetDockContainer entries of Widgets. It does nothing when Widgets is null. Dashboard
        /// widgets placed directly in Widgets, or nested deeper, are not reached.
        /// </summary>
        public void InitWidget(DashboardWidgetVm vm)
        {
            if (Widgets == null) return;
            foreach (var item in Widgets.OfType<WidgetDockContainer>().SelectMany(x=> x.Widgets).OfType<DashboardWidget>())
            {
                item.Vm = vm;
            }
        }

        #endregion
    }
}
