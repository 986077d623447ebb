namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Источник тайлов карты. The numbers are saved in settings files, so members keep their values.
    /// </summary>
    public enum TileSourceEnum
    {
        OPEN_STREET_MAP = 0,
        MOQ = 1,
        MAX_AERIAL = 2,
        MAX_ROAD = 3,
        MIN2 = 4,
        MAX_DARK = 5,
        MAX_HYBRID = 6,
        MAX_LIGHT_GRAY = 7,
        MAX_TOPO = 8,
        GOOGLE_AERIAL = 9,
        GOOGLE_HYBRID = 10,
        GOOGLE_MAP = 11,
        GOOGLE_TERRAIN = 12,
        CYCLE_MAP = 13,
        LANDSCAPE_MAP = 14,
        OUTDOOR = 15,
        TRANSPORT_MAP = 16,
        TRANSPORT_MAP_DARK = 17,
        YANDEX_MAP = 18,
        BAIDU_MAP = 19,
        /// <summary>
        /// Тайлы по адресу из настройки CustomMapURL; the options dialog shows the custom zoom row
        /// for the value 256.
        /// </summary>
        CUSTOM = 256,
        WMS = 257,
        WMTS = 258,
        /// <summary>
        /// Только тайлы из папки кэша OfflineMapName, без загрузки.
        /// </summary>
        Offline = 259,
        InternalUrlProvider = 260,
        MapMasterBluregion = 261,
        MapMasterEnglish = 262,
    }

    /// <summary>
    /// Пользовательский предел масштаба; InternalMaxMinus1 keeps the source's own limit less one.
    /// </summary>
    public enum ZoomEnum
    {
        InternalMaxMinus1 = 0,
        Zoom12 = 12,
        Zoom13 = 13,
        Zoom14 = 14,
        Zoom15 = 15,
        Zoom16 = 16,
        Zoom17 = 17,
        Zoom18 = 18,
        Zoom19 = 19,
        Zoom20 = 20,
        Zoom21 = 21,
        Zoom22 = 22,
        Zoom23 = 23,
        Zoom24 = 24,
    }

    /// <summary>
    /// Как долго тайл в кэше считается свежим. The numbers follow the order of the choices in the
    /// options dialog (0, 1, 2).
    /// </summary>
    public enum TileOperabilityEnum
    {
        /// <summary>
        /// Тайл всегда загружается заново.
        /// </summary>
        ExpireImmediately = 0,
        /// <summary>
        /// Тайл из кэша никогда не устаревает; загружаются только отсутствующие.
        /// </summary>
        ExpireNever = 1,
        /// <summary>
        /// Тайл устаревает через ExpireTilesDays дней.
        /// </summary>
        ExpirePeriod = 2,
    }
}
