/*
 * Names the resources of the colour themes that code and markup look up; a member is wrapped in
 * ThemeKeyExtension, and ThemeResourceExtension binds to GlobalThemeHelper.CurrentTheme and asks
 * that theme for the resource under the key's text each time another theme is applied.
 */
namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// Keys of the theme resources that code looks up (the name is the resource key).
    /// </summary>
    public enum ThemeKeys
    {
        /// <summary>
        /// A key that the selected theme lacks gives null from Theme.GetResource, not an error.
        /// </summary>
        AIChannelsDisconnected,
        AITotalChannel,
        All_Red_D,
        All_Yellow_0E,
        All_Yellow_S_0E,
        CHART_Colorizer_Connect,
        CHART_Colorizer_Disconnect,
        CONFIGURATION_Foreground,
        CONFIGURATION_Section_Border,
        ChartChannelsAllBrush,
        ChartChannelsBusyBrush,
        ChartChannelsDisconnectedBrush,
        ChartSeriesBidirectional,
        ChartSeriesNegative,
        ChartSeriesPositive,
        Event,
        LandmarkTheme_MapMarkerTextBackgroundBrush,
        LandmarkTheme_MapMarkerTextBorderBrush,
        LandmarkTheme_MapMarkerTextForeground,
        MasterBorderBrush,
        MasterLabelBrush,
        RadarSelectedBrush,
        Region1SectionBackgroundBrush,
        Region2SectionBackgroundBrush,
        System_Color_Selected,
        TextEditBorderBrush,
        TextEditBottomBorderBrush
    }
}
