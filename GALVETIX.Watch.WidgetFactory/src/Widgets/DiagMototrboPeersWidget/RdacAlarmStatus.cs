/*
 * Alarm states a device can report, numbered explicitly from 0 for Unknown to 9 for Disabled.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget
{
    public enum RdacAlarmStatus
    {
        Unknown = 0,
        NotApplic = 1,
        Minor = 2,
        Major = 3,
        Information = 4,
        Normal = 5,
        Disconnected = 6,
        Unlicensed = 7,
        NotAvailable = 8,
        Disabled = 9
    }
}
