/*
 * Device kinds the RDAC view can target, numbered 0 to 2.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView
{
    public enum RdacWidgetViewType
    {
        AnyDevice = 0,
        MototrboDevice = 1,
        SwiftAgent = 2
    }
}
