/*
 * Two series kinds valued 0 and 1, while SerieSelection gives them 1 and 2.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public enum SerieType
    {
        Disconnected,

        Busy
    }
}
