/*
 * Kinds of rows in the overview control, with byte-sized values.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public enum RowType : byte
    {
        WatchDown             = 0,
        RepeatersConnection   = 1,
        Session               = 2
    }
}
