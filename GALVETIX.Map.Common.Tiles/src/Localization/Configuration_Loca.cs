/*
 * Supplies the fixed English texts of the map configuration dialog as static properties, grouped
 * by dialog area; each read returns the same constant.
 */
namespace GALVETIX.Map.Common.Localization
{
    /// <summary>
    /// Тексты диалога настроек карты.
    /// </summary>
    public static class Configuration_Loca
    {
        /// <summary>
        /// Window title, the captions of its three tabs and its two buttons.
        /// </summary>
        public static string Title => "Map configuration";
        public static string TabOptionsCaption => "Tiles";
        public static string TabFlagsCaption => "View";
        public static string TabCoordinatesBuilderCaption => "Coordinates";
        public static string ButtonApply => "Apply";
        public static string ButtonCancel => "Cancel";

        /// <summary>
        /// Labels for coordinate display choices: hemisphere letters or sign, minutes, seconds,
        /// delimiters, symbols and decimal places.
        /// </summary>
        public static string CoordinatesNSEW => "Show N/S/E/W instead of the sign";
        public static string CoordinatesNSEWFirst => "N/S/E/W before the value";
        public static string CoordinatesMinutes => "Minutes";
        public static string CoordinatesSeconds => "Seconds";
        public static string CoordinatesDelimiter => "Delimiter:";
        public static string CoordinatesNSEWDelimiter => "N/S/E/W delimiter:";
        public static string CoordinatesDegreesSign => "Degrees sign:";
        public static string CoordinatesMinutesSign => "Minutes sign:";
        public static string CoordinatesSecondsSign => "Seconds sign:";
        public static string CoordinatesSecondsDecimals => "Seconds decimals:";

        /// <summary>
        /// Labels for the view options, ending with the caption of the measurement-system choice
        /// whose values follow.
        /// </summary>
        public static string FlagsShowRuler => "Show ruler";
        public static string FlagsShowZoomLevel => "Show zoom level";
        public static string FlagsShowDownloadCounter => "Show download counter";
        public static string FlagsShowGlobeGrid => "Show equator and meridians";
        public static string FlagsShowBorders => "Show map borders";
        public static string FlagsShowDebug => "Show debug information";
        public static string FlagsReadFilesAsynch => "Read cached tiles asynchronously";
        public static string FlagsMeasurementSystem => "Measurement system:";

        /// <summary>
        /// The three measurement-system choices named by FlagsMeasurementSystem.
        /// </summary>
        public static string MeasurementMetric => "Metric";
        public static string MeasurementImperial => "Imperial";
        public static string MeasurementNautical => "Nautical";

        /// <summary>
        /// Labels of the tiles tab: cache folder, tile expiry in days, tile source, custom URL, key
        /// and offline map name.
        /// </summary>
        public static string MapCacheRootDirectory => "Map cache root folder";
        public static string OptionsLabRootCacheDirectory => "Cache folder:";
        public static string OptionsLabExpireTilesDays => "Tiles expire:";
        public static string OptionsDays => "days";
        public static string OptionsLabTileSource => "Tile source:";
        public static string OptionsLabCustomMapUrl => "Tile URL:";
        public static string OptionsLabKey => "Key:";
        public static string OptionsLabOfflineMapName => "Offline map:";
        /// <summary>
        /// Captions of the three tile-expiry choices (never, on every load, after a period), then
        /// the maximum-zoom label.
        /// </summary>
        public static string txtNever_infinity => "Never (keep forever)";
        public static string txtImmediately_alwaysDownload => "Immediately (always download)";
        public static string txtPeriodically => "After a period";
        public static string txtMaxZoomColon => "Max zoom:";
    }
}
