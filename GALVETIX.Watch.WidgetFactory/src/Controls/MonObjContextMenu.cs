using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;




namespace GALVETIX.Watch.WidgetFactory.Controls
{
    /// <summary>
    /// A context menu that has a style appropriate for the monitored object context menus.
    /// </summary>
    public class MonObjContextMenu : ContextMenu
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MonObjContextMenu()
        {
            // FindResource throws if the style key is absent from application resources, so
            // construction fails then.
            Style = Application.Current.FindResource("WatchContextMenuStyle") as Style;

            // Marks this menu for the attached behaviour keyed by Ap.
            SetValue(Ap.ObjContextMenuEnabledProperty, true);
        }

    }  //  End class MonObjContextMenu
}  //  End namespace GALVETIX.Watch.WidgetFactory.Controls
