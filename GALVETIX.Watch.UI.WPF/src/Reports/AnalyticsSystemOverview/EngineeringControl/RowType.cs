/*
 * Byte-backed enum with three row kinds, valued 0, 1 and 2 in order.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl
{
    public enum RowType : byte
    {
        WatchDown,
        RepeatersConnection,
        Session
    }
}
