/*
 * Four values, 0 to 3; the first three match SerieSelection's numbering.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.Common.Enums
{
    public enum ChannelsSeriesType
    {
        All,

        Disconnected,

        Busy,

        AllBusy
    }
}
