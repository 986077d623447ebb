/*
 * Holds ten switches for overlays, units and tile loading, with defaults set by the constructor
 * and copied as a whole by CopyFrom.
 */
namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Что рисовать поверх карты. The options dialog binds the check boxes by property name.
    /// </summary>
    public class MapFlags
    {
        /// <summary>
        /// ShowGlobeGrid, ShowBorders, ShowDebug and ShowBoundingBox are not set here, so they
        /// start false; ShowZoomLevel is set to false explicitly.
        /// </summary>
        public MapFlags()
        {
            ShowRuler = true;
            ShowZoomLevel = false;
            ShowDownloadCounter = true;
            ShowLowerTilesBackground = true;
            ReadFilesAsynch = true;
            MeasurementSystem = MeasurementSystemsEnum.Metric;
        }

        public bool ShowRuler { get; set; }
        public bool ShowZoomLevel { get; set; }
        public bool ShowDownloadCounter { get; set; }
        public bool ShowGlobeGrid { get; set; }
        public bool ShowBorders { get; set; }
        public bool ShowDebug { get; set; }
        public bool ShowBoundingBox { get; set; }
        /// <summary>
        /// Пока тайл грузится, рисовать на его месте часть тайла меньшего масштаба.
        /// </summary>
        public bool ShowLowerTilesBackground { get; set; }
        public bool ReadFilesAsynch { get; set; }
        /// <summary>
        /// MapConfiguration.XmlSaveToFile saves this as its number.
        /// </summary>
        public MeasurementSystemsEnum MeasurementSystem { get; set; }

        /// <summary>
        /// Copies every property, including MeasurementSystem, and a null source leaves this object
        /// unchanged. Because all members are bool or enum values, the copy shares nothing with
        /// source.
        /// </summary>
        public void CopyFrom(MapFlags source)
        {
            if (source == null)
                return;
            ShowRuler = source.ShowRuler;
            ShowZoomLevel = source.ShowZoomLevel;
            ShowDownloadCounter = source.ShowDownloadCounter;
            ShowGlobeGrid = source.ShowGlobeGrid;
            ShowBorders = source.ShowBorders;
            ShowDebug = source.ShowDebug;
            ShowBoundingBox = source.ShowBoundingBox;
            ShowLowerTilesBackground = source.ShowLowerTilesBackground;
            ReadFilesAsynch = source.ReadFilesAsynch;
            MeasurementSystem = source.MeasurementSystem;
        }
    }
}
