/*
 * Holds three sort choices; None is first, so it is the default.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    //============================================================
    public enum SortType
    {
        None,
        sAZ,
        sZA
    } // end SortType
}
