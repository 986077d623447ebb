/*
 * Three selection values, 0 to 2, where All comes first, unlike SerieType.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public enum SerieSelection
    {
        All,

        Disconnected,

        Busy
    }
}
