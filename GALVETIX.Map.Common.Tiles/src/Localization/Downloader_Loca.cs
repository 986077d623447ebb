/*
 * Supplies the fixed English texts of the tile download window and of the cache analyzer's report.
 */
namespace GALVETIX.Map.Common.Localization
{
    /// <summary>
    /// Тексты загрузчика тайлов и анализатора кэша.
    /// </summary>
    public static class Downloader_Loca
    {
        public static string Title => "Download map tiles";
        public static string WrongRegion => "Select a region inside the map first.";

        public static string StatusReady => "Ready";
        public static string StatusProgress => "Downloading";
        public static string StatusStopped => "Stopped";
        public static string StatusFinished => "Finished";

        public static string AnalyzerTitle => "Tile cache";
        public static string AnalyzerCalculating => "Calculating...";
        public static string AnalyzerNoDirectory => "The folder does not exist.";
        /// <summary>
        /// Composite format: {0} is the line break, and {1} to {4} are the folder, tile count, size
        /// in KB and zoom list, in the order TilesCacheAnalyzer.ToString passes them.
        /// </summary>
        public static string AnalyzerReport => "Folder: {1}{0}Tiles: {2}{0}Size: {3} KB{0}Zoom levels: {4}";
    }
}
