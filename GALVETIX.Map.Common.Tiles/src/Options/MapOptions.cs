/*
 * Describes where map tiles come from and where they are cached: the chosen TileSourceEnum, the
 * provider key, custom or offline names, expiry rules and optional WMS/WMTS data. Static Is*
 * checks group the sources, and the instance properties apply those checks to TileSource. GetUrl
 * picks the address template for a source, while FullCacheDirectory combines RootCacheDirectory
 * with a folder name derived from the source. CopyFrom duplicates settings between instances, and
 * SerializeXml/DeserializeXml store the plain settings and the bounding box as flat XML elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Map.Common.WMS;

namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Настройки источника тайлов и кэша карты. Tile URL templates hold the placeholders {z}, {x},
    /// {y}, {q} (quadkey), {s} (server number), {key} and {bbox} (WMS); MapEnvironment.GetSourceUri
    /// fills them in.
    /// </summary>
    public class MapOptions : ISerializeXml
    {
        #region constructor

        public MapOptions()
        {
            // The cache root defaults to a MapCache folder inside Path.GetTempPath().
            RootCacheDirectory = Path.Combine(Path.GetTempPath(), "MapCache");
            TileSource = TileSourceEnum.OPEN_STREET_MAP;
            TileOperability = TileOperabilityEnum.ExpirePeriod;
            ExpireTilesDays = 30;
            // Text settings start as empty strings rather than null. WmtsParameters,
            // WmsParameters, BoundingBox and TileMatrixLimitsSet are left null, and
            // IsBulkDownloadMode is left false.
            CustomMapURL = string.Empty;
            CustomMapName = string.Empty;
            CustomMapCacheDirectory = string.Empty;
            OfflineMapName = string.Empty;
            Key = string.Empty;
            Title = string.Empty;
            InShortList = true;
            WorldBackgroundMaxLevel = 2;
            UserDefinedActualMaxZoomLimit = ZoomEnum.InternalMaxMinus1;
        }

        /// <summary>
        /// Копия настроек source.
        /// </summary>
        public MapOptions(MapOptions source)
            : this()
        {
            // The chained this() runs first, so a null source leaves an object with the
            // constructor's defaults; otherwise CopyFrom overwrites every property.
            CopyFrom(source);
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Корневая папка кэша; each source keeps its tiles in its own subfolder.
        /// </summary>
        public string RootCacheDirectory { get; set; }

        public TileSourceEnum TileSource { get; set; }

        public TileOperabilityEnum TileOperability { get; set; }

        /// <summary>
        /// Срок свежести тайла в днях, for TileOperabilityEnum.ExpirePeriod.
        /// </summary>
        public int ExpireTilesDays { get; set; }

        /// <summary>
        /// Шаблон адреса тайла для TileSourceEnum.CUSTOM, e.g. http://127.0.0.1:8080/{z}/{x}/{y}.png.
        /// </summary>
        public string CustomMapURL { get; set; }

        public string CustomMapName { get; set; }

        public string CustomMapCacheDirectory { get; set; }

        /// <summary>
        /// Имя папки в кэше, из которой берутся тайлы для TileSourceEnum.Offline.
        /// </summary>
        public string OfflineMapName { get; set; }

        /// <summary>
        /// Ключ API поставщика тайлов.
        /// </summary>
        public string Key { get; set; }

        public string Title { get; set; }

        public bool InShortList { get; set; }

        public int WorldBackgroundMaxLevel { get; set; }

        public ZoomEnum UserDefinedActualMaxZoomLimit { get; set; }

        /// <summary>
        /// Set while a bulk download runs with these options.
        /// </summary>
        public bool IsBulkDownloadMode { get; set; }

        public MapWmtsParameters WmtsParameters { get; set; }

        public WmsCapabilities WmsParameters { get; set; }

        public MapBoundingBox BoundingBox { get; set; }

        public List<MapTileMatrixLimits> TileMatrixLimitsSet { get; set; }

        /// <summary>
        /// Папка кэша: the root with the subfolder of the source.
        /// </summary>
        public string CacheDirectory
        {
            // Returns RootCacheDirectory as stored; only FullCacheDirectory adds the source's
            // subfolder.
            get { return RootCacheDirectory; }
        }

        /// <summary>
        /// Папка тайлов текущего источника: {root}/{source folder}; tiles lie in {zoom}/{x}/{y}.png.
        /// </summary>
        public string FullCacheDirectory
        {
            // A null root is replaced by an empty string, which makes the result just the folder
            // name, a relative path. For example, root .../MapCache with OPEN_STREET_MAP gives
            // .../MapCache/OPEN_STREET_MAP, joined with the platform separator by Path.Combine. An
            // empty folder name leaves the root unchanged.
            get { return Path.Combine(RootCacheDirectory ?? string.Empty, SourceFolderName); }
        }

        /// <summary>
        /// Имя подпапки кэша источника.
        /// </summary>
        private string SourceFolderName
        {
            get
            {
                // Offline is checked first: its folder is OfflineMapName, and a null name becomes
                // empty, so FullCacheDirectory then points at the root itself.
                if (IsOffline)
                    return OfflineMapName ?? string.Empty;
                // For CUSTOM, the cache directory wins over the name. When both are blank or
                // whitespace, control falls through to the enum name, giving a folder called
                // CUSTOM.
                if (IsCustom)
                {
                    if (!string.IsNullOrWhiteSpace(CustomMapCacheDirectory))
                        return CustomMapCacheDirectory;
                    if (!string.IsNullOrWhiteSpace(CustomMapName))
                        return CustomMapName;
                }
                // Every other source uses its member name, for example GOOGLE_MAP. A number with
                // no member, as read from a settings file, turns into its digits, for example 300.
                // Renaming a member moves its cache folder.
                return TileSource.ToString();
            }
        }

        /// <summary>
        /// Each Is* property passes TileSource to the matching static check, so code that holds
        /// only a TileSourceEnum value can apply the same grouping.
        /// </summary>
        public bool IsGoogle { get { return IsGoogleTile(TileSource); } }

        public bool IsYandex { get { return TileSource == TileSourceEnum.YANDEX_MAP; } }

        public bool IsBaidu { get { return TileSource == TileSourceEnum.BAIDU_MAP; } }

        public bool IsBing { get { return IsBingTile(TileSource); } }

        public bool IsThunderforest { get { return IsThunderforestTile(TileSource); } }

        public bool IsWms { get { return IsWmsTile(TileSource); } }

        public bool IsWmts { get { return IsWmtsTile(TileSource); } }

        public bool IsOffline { get { return IsOfflineTile(TileSource); } }

        public bool IsCustom { get { return IsCustomTile(TileSource); } }

        public bool NeedKey { get { return IsNeedKey(TileSource); } }

        #endregion properties

        #region source groups

        public static bool IsGoogleTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.GOOGLE_AERIAL || tileSource == TileSourceEnum.GOOGLE_HYBRID ||
                   tileSource == TileSourceEnum.GOOGLE_MAP || tileSource == TileSourceEnum.GOOGLE_TERRAIN;
        }

        /// <summary>
        /// This group is the six MAX_ members; MOQ and MIN2 are not part of it. These are the only
        /// sources whose GetUrl templates use {q}.
        /// </summary>
        public static bool IsBingTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.MAX_AERIAL || tileSource == TileSourceEnum.MAX_ROAD ||
                   tileSource == TileSourceEnum.MAX_DARK || tileSource == TileSourceEnum.MAX_HYBRID ||
                   tileSource == TileSourceEnum.MAX_LIGHT_GRAY || tileSource == TileSourceEnum.MAX_TOPO;
        }

        public static bool IsThunderforestTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.CYCLE_MAP || tileSource == TileSourceEnum.LANDSCAPE_MAP ||
                   tileSource == TileSourceEnum.OUTDOOR || tileSource == TileSourceEnum.TRANSPORT_MAP ||
                   tileSource == TileSourceEnum.TRANSPORT_MAP_DARK;
        }

        public static bool IsWmsTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.WMS;
        }

        public static bool IsWmtsTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.WMTS;
        }

        public static bool IsOfflineTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.Offline;
        }

        public static bool IsCustomTile(TileSourceEnum tileSource)
        {
            return tileSource == TileSourceEnum.CUSTOM;
        }

        /// <summary>
        /// True for the Google, MAX_, Thunderforest, Yandex and Baidu sources, which are exactly
        /// the sources whose built-in GetUrl templates contain {key}. OPEN_STREET_MAP, CUSTOM, WMS,
        /// WMTS, Offline and the remaining members give false.
        /// </summary>
        public static bool IsNeedKey(TileSourceEnum tileSource)
        {
            return IsGoogleTile(tileSource) || IsBingTile(tileSource) || IsThunderforestTile(tileSource) ||
                   tileSource == TileSourceEnum.YANDEX_MAP || tileSource == TileSourceEnum.BAIDU_MAP;
        }

        /// <summary>
        /// Источники для списка выбора в диалоге настроек, в порядке показа.
        /// </summary>
        public static List<TileSourceEnum> PrepareFineUITileSourceList()
        {
            // Enum.GetValues returns members sorted by their numbers, so the list runs from 0 to
            // 19 and then 256, 257, 258, 259, 261, 262. Only InternalUrlProvider is skipped, so
            // MOQ, MIN2 and the MapMaster members stay in. A new list is built on each call.
            var result = new List<TileSourceEnum>();
            foreach (TileSourceEnum item in Enum.GetValues(typeof(TileSourceEnum)))
            {
                if (item == TileSourceEnum.InternalUrlProvider)
                    continue;
                result.Add(item);
            }
            return result;
        }

        #endregion source groups

        #region methods

        /// <summary>
        /// Шаблон адреса тайла источника; empty for a source that has none (Offline, WMS/WMTS
        /// without parameters, providers whose address is not known).
        /// </summary>
        public string GetUrl(TileSourceEnum tileSource)
        {
            // Only CUSTOM, WMS and WMTS depend on this instance. All three return this object's
            // CustomMapURL, so GetUrl(TileSourceEnum.WMS) and GetUrl(TileSourceEnum.CUSTOM) give
            // the same text, and a null CustomMapURL becomes an empty string.
            switch (tileSource)
            {
                case TileSourceEnum.OPEN_STREET_MAP:
                    return "https://tile.openstreetmap.org/{z}/{x}/{y}.png";
                case TileSourceEnum.MAX_AERIAL:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/a{q}.jpeg?g=1&key={key}";
                case TileSourceEnum.MAX_ROAD:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/r{q}.png?g=1&key={key}";
                case TileSourceEnum.MAX_HYBRID:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/h{q}.jpeg?g=1&key={key}";
                case TileSourceEnum.MAX_DARK:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/r{q}.png?g=1&st=cd&key={key}";
                case TileSourceEnum.MAX_LIGHT_GRAY:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/r{q}.png?g=1&st=cg&key={key}";
                case TileSourceEnum.MAX_TOPO:
                    return "http://ecn.t{s}.tiles.virtualearth.net/tiles/r{q}.png?g=1&st=ct&key={key}";
                case TileSourceEnum.GOOGLE_AERIAL:
                    return "https://mt{s}.google.com/vt/lyrs=s&x={x}&y={y}&z={z}&key={key}";
                case TileSourceEnum.GOOGLE_HYBRID:
                    return "https://mt{s}.google.com/vt/lyrs=y&x={x}&y={y}&z={z}&key={key}";
                case TileSourceEnum.GOOGLE_MAP:
                    return "https://mt{s}.google.com/vt/lyrs=m&x={x}&y={y}&z={z}&key={key}";
                case TileSourceEnum.GOOGLE_TERRAIN:
                    return "https://mt{s}.google.com/vt/lyrs=p&x={x}&y={y}&z={z}&key={key}";
                case TileSourceEnum.CYCLE_MAP:
                    return "https://tile.thunderforest.com/cycle/{z}/{x}/{y}.png?apikey={key}";
                case TileSourceEnum.LANDSCAPE_MAP:
                    return "https://tile.thunderforest.com/landscape/{z}/{x}/{y}.png?apikey={key}";
                case TileSourceEnum.OUTDOOR:
                    return "https://tile.thunderforest.com/outdoors/{z}/{x}/{y}.png?apikey={key}";
                case TileSourceEnum.TRANSPORT_MAP:
                    return "https://tile.thunderforest.com/transport/{z}/{x}/{y}.png?apikey={key}";
                case TileSourceEnum.TRANSPORT_MAP_DARK:
                    return "https://tile.thunderforest.com/transport-dark/{z}/{x}/{y}.png?apikey={key}";
                case TileSourceEnum.YANDEX_MAP:
                    return "https://core-renderer-tiles.maps.yandex.net/tiles?l=map&x={x}&y={y}&z={z}&apikey={key}";
                case TileSourceEnum.BAIDU_MAP:
                    return "http://online{s}.map.bdimg.com/onlinelabel/?qt=tile&x={x}&y={y}&z={z}&ak={key}";
                case TileSourceEnum.CUSTOM:
                case TileSourceEnum.WMS:
                case TileSourceEnum.WMTS:
                    // the WMS and WMTS dialogs build the request template into the custom URL
                    return CustomMapURL ?? string.Empty;
                // MOQ, MIN2, Offline, InternalUrlProvider, the MapMaster members and any undefined
                // number reach this branch and get an empty template.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Копирует все значения из source в этот объект.
        /// </summary>
        public void CopyFrom(MapOptions source)
        {
            // A null source leaves this object unchanged.
            if (source == null)
                return;

            RootCacheDirectory = source.RootCacheDirectory;
            TileSource = source.TileSource;
            TileOperability = source.TileOperability;
            ExpireTilesDays = source.ExpireTilesDays;
            CustomMapURL = source.CustomMapURL;
            CustomMapName = source.CustomMapName;
            CustomMapCacheDirectory = source.CustomMapCacheDirectory;
            OfflineMapName = source.OfflineMapName;
            Key = source.Key;
            Title = source.Title;
            InShortList = source.InShortList;
            WorldBackgroundMaxLevel = source.WorldBackgroundMaxLevel;
            UserDefinedActualMaxZoomLimit = source.UserDefinedActualMaxZoomLimit;
            // IsBulkDownloadMode is copied here but SerializeXml does not write it, so it carries
            // over between instances but not through XML.
            IsBulkDownloadMode = source.IsBulkDownloadMode;
            // The WMTS and WMS parameter objects are assigned by reference, so both instances
            // share them and a change made through one is seen through the other.
            WmtsParameters = source.WmtsParameters;
            WmsParameters = source.WmsParameters;
            // MemberwiseClone is enough for the box because its four values are doubles, so the
            // copy is fully independent.
            BoundingBox = source.BoundingBox == null ? null : source.BoundingBox.Clone();
            // This is a new list, so adding or removing limits in one instance leaves the other
            // alone, but the MapTileMatrixLimits objects themselves are shared.
            TileMatrixLimitsSet = source.TileMatrixLimitsSet == null ? null : new List<MapTileMatrixLimits>(source.TileMatrixLimitsSet);
        }

        #endregion methods

        #region ISerializeXml

        /// <summary>
        /// Writes a root element named by title, with one child per plain setting; enums are
        /// written as their numbers. WmtsParameters, WmsParameters and TileMatrixLimitsSet are not
        /// written, so they are lost on a round trip through DeserializeXml.
        /// </summary>
        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            XmlNode node = doc.CreateElement(title);
            doc.AppendChild(node);

            Xml_Helper.AddUpdateValue(node, nameof(RootCacheDirectory), RootCacheDirectory);
            Xml_Helper.AddUpdateValue(node, nameof(TileSource), (int)TileSource);
            Xml_Helper.AddUpdateValue(node, nameof(TileOperability), (int)TileOperability);
            Xml_Helper.AddUpdateValue(node, nameof(ExpireTilesDays), ExpireTilesDays);
            Xml_Helper.AddUpdateValue(node, nameof(CustomMapURL), CustomMapURL);
            Xml_Helper.AddUpdateValue(node, nameof(CustomMapName), CustomMapName);
            Xml_Helper.AddUpdateValue(node, nameof(CustomMapCacheDirectory), CustomMapCacheDirectory);
            Xml_Helper.AddUpdateValue(node, nameof(OfflineMapName), OfflineMapName);
            Xml_Helper.AddUpdateValue(node, nameof(Key), Key);
            Xml_Helper.AddUpdateValue(node, nameof(Title), Title);
            Xml_Helper.AddUpdateValue(node, nameof(InShortList), InShortList);
            Xml_Helper.AddUpdateValue(node, nameof(WorldBackgroundMaxLevel), WorldBackgroundMaxLevel);
            Xml_Helper.AddUpdateValue(node, nameof(UserDefinedActualMaxZoomLimit), (int)UserDefinedActualMaxZoomLimit);
            // The four corners are written only when a box exists. DeserializeXml looks for
            // LowerCornerLat to decide whether to rebuild the box, so these names must stay the
            // same in both methods.
            if (BoundingBox != null)
            {
                Xml_Helper.AddUpdateValue(node, "LowerCornerLat", BoundingBox.LowerCornerLat);
                Xml_Helper.AddUpdateValue(node, "LowerCornerLon", BoundingBox.LowerCornerLon);
                Xml_Helper.AddUpdateValue(node, "UpperCornerLat", BoundingBox.UpperCornerLat);
                Xml_Helper.AddUpdateValue(node, "UpperCornerLon", BoundingBox.UpperCornerLon);
            }

            return Xml_Helper.SerializeXml(doc);
        }

        public void DeserializeXml(string xml)
        {
            // A document without a root element leaves every property as it was.
            XmlDocument doc = Xml_Helper.LoadXmlDocum(xml);
            XmlNode node = doc.DocumentElement;
            if (node == null)
                return;

            // Each read gives the helper the element name and the property's current value. The
            // root element's own name is not checked, so whatever title was passed to SerializeXml
            // reads back.
            RootCacheDirectory = Xml_Helper.GetValueStr(node, nameof(RootCacheDirectory), RootCacheDirectory);
            // The cast accepts any stored number, even one with no TileSourceEnum member. Such a
            // source has no GetUrl template, and its cache folder is named by the digits.
            TileSource = (TileSourceEnum)Xml_Helper.GetValueInt(node, nameof(TileSource), (int)TileSource).Value;
            TileOperability = (TileOperabilityEnum)Xml_Helper.GetValueInt(node, nameof(TileOperability), (int)TileOperability).Value;
            ExpireTilesDays = Xml_Helper.GetValueInt(node, nameof(ExpireTilesDays), ExpireTilesDays).Value;
            CustomMapURL = Xml_Helper.GetValueStr(node, nameof(CustomMapURL), CustomMapURL);
            CustomMapName = Xml_Helper.GetValueStr(node, nameof(CustomMapName), CustomMapName);
            CustomMapCacheDirectory = Xml_Helper.GetValueStr(node, nameof(CustomMapCacheDirectory), CustomMapCacheDirectory);
            OfflineMapName = Xml_Helper.GetValueStr(node, nameof(OfflineMapName), OfflineMapName);
            Key = Xml_Helper.GetValueStr(node, nameof(Key), Key);
            Title = Xml_Helper.GetValueStr(node, nameof(Title), Title);
            InShortList = Xml_Helper.GetValueBool(node, nameof(InShortList), InShortList).Value;
            WorldBackgroundMaxLevel = Xml_Helper.GetValueInt(node, nameof(WorldBackgroundMaxLevel), WorldBackgroundMaxLevel).Value;
            UserDefinedActualMaxZoomLimit = (ZoomEnum)Xml_Helper.GetValueInt(node, nameof(UserDefinedActualMaxZoomLimit), (int)UserDefinedActualMaxZoomLimit).Value;
            // When LowerCornerLat is missing, BoundingBox is left as it was rather than cleared,
            // so an object that already has a box keeps it. All four corners are read with 0 as
            // the third argument.
            if (node.SelectSingleNode("LowerCornerLat") != null)
            {
                BoundingBox = new MapBoundingBox
                {
                    LowerCornerLat = Xml_Helper.GetValueDouble(node, "LowerCornerLat", 0).Value,
                    LowerCornerLon = Xml_Helper.GetValueDouble(node, "LowerCornerLon", 0).Value,
                    UpperCornerLat = Xml_Helper.GetValueDouble(node, "UpperCornerLat", 0).Value,
                    UpperCornerLon = Xml_Helper.GetValueDouble(node, "UpperCornerLon", 0).Value,
                };
            }
        }

        #endregion ISerializeXml
    }
}
