/*
 * Edits one MapViewSettings object in a WPF dialog: the constructor copies the map's values into
 * bindable properties, and OnOkCommand validates them and writes them back into that same instance
 * (ResultObject), sets IsSuccess and closes the parent window. The selected tile source sets the
 * Offline, NeedKey, Custom, WMS and WMTS flags, and the WMS and WMTS setters have side effects of
 * their own. WMS capabilities load on a worker thread and fill LayersList, whose ticks drive
 * UrlFullText. WMTS capabilities arrive through the manager's DownloadCompleted event. Static
 * RoutedCommands bound at class level route Ok, Close, Download, Import, Export, hyperlink and
 * layer moves to static handlers that receive the control instance as sender.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;

using Microsoft.Win32;

using GALVETIX.Common.Helpers.UIHelpers;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Common.WMTS;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Map.Wpf.UI.Config;
using GALVETIX.Shared.Common;


using MsgBox = System.Windows.MessageBox;

namespace GALVETIX.Map.Wpf.GpsMonitoring {
    /// <summary>
    /// Raises PropertyChanged by hand through OnPropertyChanged, and most setters notify even when
    /// the value is unchanged. Several setters change other properties, so the order of assignments
    /// in the constructor and in CopyConfig matters.
    /// </summary>
    public class AddEditMapOptions_WinUI : Control, INotifyPropertyChanged {
        private bool m_ShowTiles;
        private bool m_MapOptionsIsOffline;
        private bool m_MapOptionsNeedKey;
        private bool m_NeedDays;
        private bool m_MapOptionsIsWms;
        private bool m_MapOptionsIsWmts;
        private bool m_MapOptionsIsCustom;
        private bool m_ShowNotIntersectedText;
        private bool m_GroupImages;
        private bool m_ShowNames;
        private bool m_IsBestIndoorQuallity;
        private string WmsUrlText;
        private string WmtsUrlText;
        private string m_SettingsName;
        private string m_KeyAddress;
        private bool m_IsButtonEnabled = true;
        private bool m_ShowRuler;
        private bool m_ShowBorders;
        private bool m_ShowGlobeGrid;
        private bool m_ShowZoomLevel;
        private bool m_ShowDownloadCounter;
        private bool m_ShowNavigation;
        private bool m_ShowObjectPointer;
        private bool m_ShowBackgroundTiles = true;
        private string m_MapOptionsKey = string.Empty;
        private string m_MapOptionsFullCacheDirectory = string.Empty;
        private string m_MapOptionsCustomMapURL = string.Empty;
        private string m_UrlFullText = string.Empty;
        private string m_UrlText = string.Empty;
        private ObservableCollection<string> m_TileOperabilityCollection;
        /// <summary>
        /// Index 2 selects ExpirePeriod in the TileOperabilityIndex setter, which matches the
        /// default of m_TileOperabilityEnum below.
        /// </summary>
        private int m_TileOperabilityIndex = 2;
        /// <summary>
        /// Only a starting value. The constructor replaces it with the map's root cache directory,
        /// or with the internet cache folder when that is an empty string.
        /// </summary>
        private string m_MapOptionsRootCacheDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private string m_CacheDirectory = string.Empty;
        /// <summary>
        /// Default file name for the export and import dialogs. A successful import choice
        /// overwrites it, so the next dialog opens on the last imported path.
        /// </summary>
        string m_configFileName = "MapConfiguration.xml";
        private ObservableCollection<TileSourceview> m_mapOptionsWebTileSources;
        private string selectedWmtsLayer;
        private ObservableCollection<string> m_mapOptionsOfflineMapNames = new ObservableCollection<string>();
        private ObservableCollection<WmsIncludedLayer> m_LayersList = new ObservableCollection<WmsIncludedLayer>();
        private ObservableCollection<WmtsLayer> m_WMTSLayersList = new ObservableCollection<WmtsLayer>();
        private ObservableCollection<WmsLayer> m_SelectedLayersList = new ObservableCollection<WmsLayer>();
        private ObservableCollection<IncludedBaseGpsMapObject> m_BaseGpsMapObjectList = new ObservableCollection<IncludedBaseGpsMapObject>();
        private ObservableCollection<BaseGpsMapObject> m_SelectedBaseGpsMapObjectList = new ObservableCollection<BaseGpsMapObject>();
        private int m_MapOptionsExpireTilesDays = 30;
        private TileOperabilityEnum m_TileOperabilityEnum = TileOperabilityEnum.ExpirePeriod;
        private string m_Description;
        public bool IsSuccess;
        private Guid m_Uid = Guid.Empty;
        /// <summary>
        /// Starts as an OPEN_STREET_MAP entry that is not in MapOptionsWebTileSources. The
        /// constructor changes its TileSource in place, and SetSelectedTileSource then swaps in the
        /// matching list entry.
        /// </summary>
        private TileSourceview m_mapOptionsSelectedWebTileSource = new TileSourceview(TileSourceEnum.OPEN_STREET_MAP);
        private string m_mapOptionsSelectedOfflineMapName;
        /// <summary>
        /// Holds the WMS parameters saved with the map. OnDownloadCommand uses its layer order to
        /// restore the user's saved order after the server capabilities reload.
        /// </summary>
        private WmsCapabilities m_WmsCapabilities = new WmsCapabilities();
        private WmtsLayer m_selectedWMTS = new WmtsLayer();
        private CacheAnalyzerControl m_cacheAnalyzerControl;
        private string m_selectedIdentifier = string.Empty;

        /// <summary>
        /// Replaced by a new manager on each WMS capabilities load in loadCapabilitiesAsync. The
        /// layer move commands, SaveInfo and IncludedLayer_PropertyChanged all read it, so they
        /// depend on a load having succeeded first.
        /// </summary>
        private WmsCapabilitiesManager m_capabilitiesManagerWMS;
        /// <summary>
        /// Created lazily by the MapOptionsIsWmts setter. loadCapabilities, DownloadCompleted,
        /// selectedWMTS and the WMTS branch of OnOkCommand expect it to exist by the time they run.
        /// </summary>
        private WmtsCapabilitiesManager m_capabilitiesManagerWMTS;
        private int m_MeasurementSystem = 0;
        private int m_ImageSizeIndex = 2;
        private int m_CursorLocationIndex = 0;
        private ObservableCollection<string> m_MeasurementCollection;
        private ObservableCollection<string> m_CursorLocationTuningCollection;
        private ObservableCollection<string> m_ExpirationDateTileCollection;
        private ObservableCollection<string> m_ImageSizesCollection = null;
        /// <summary>
        /// Static, so every instance shares it. It holds the Uid passed to the most recent Init.
        /// </summary>
        static private Guid m_prevSettingsGuid;

        public ICommand SelectFolderCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand AddSettingsCommand { get; set; }

        public ICommand RemoveSettingsCommand { get; set; }

        public static RoutedCommand OkCommand { get; set; }
        public static RoutedCommand DownloadCommand { get; set; }
        public static RoutedCommand CloseCommand { get; set; }
        public static RoutedCommand ImportCommand { get; set; }
        public static RoutedCommand ExportCommand { get; set; }
        public static RoutedCommand UpLayerCommand { get; set; }
        public static RoutedCommand DownLayerCommand { get; set; }
        public static RoutedCommand HyperlinkCommand { get; set; }

        public bool ShowTiles {
            get => m_ShowTiles;
            set {
                m_ShowTiles = value;
                OnPropertyChanged(nameof(ShowTiles));
            }
        }

        public bool MapOptionsIsOffline {
            get => m_MapOptionsIsOffline;
            set {
                m_MapOptionsIsOffline = value;
                OnPropertyChanged(nameof(MapOptionsIsOffline));
            }
        }

        public bool MapOptionsNeedKey {
            get => m_MapOptionsNeedKey;
            set {
                m_MapOptionsNeedKey = value;
                OnPropertyChanged(nameof(MapOptionsNeedKey));
            }
        }

        public bool NeedDays {
            get => m_NeedDays;
            set {
                m_NeedDays = value;
                OnPropertyChanged(nameof(NeedDays));
            }
        }
        
        /// <summary>
        /// Setting true empties LayersList so stale layers from an earlier server do not stay
        /// listed, and it forces MapOptionsIsCustom on. Setting false leaves both untouched.
        /// </summary>
        public bool MapOptionsIsWms {
            get => m_MapOptionsIsWms;
            set {
                m_MapOptionsIsWms = value;
                if (value) {//очищаем
                    LayersList.Clear();
                    MapOptionsIsCustom = true;
                }
                OnPropertyChanged(nameof(MapOptionsIsWms));
            }
        }

        /// <summary>
        /// Setting true creates the WMTS capabilities manager if needed, hooks its
        /// DownloadCompleted event to this control, and forces MapOptionsIsCustom on.
        /// </summary>
        public bool MapOptionsIsWmts {
            get => m_MapOptionsIsWmts;
            set {
                m_MapOptionsIsWmts = value;
                if (value) {
                    if (m_capabilitiesManagerWMTS == null) {
                        m_capabilitiesManagerWMTS = new WmtsCapabilitiesManager();
                    }

                    m_capabilitiesManagerWMTS.DownloadCompleted += DownloadCompleted;
                    MapOptionsIsCustom = true;
                }
                OnPropertyChanged(nameof(MapOptionsIsWmts));
            }
        }

        public bool MapOptionsIsCustom {
            get => m_MapOptionsIsCustom;
            set {
                m_MapOptionsIsCustom = value;
                OnPropertyChanged(nameof(MapOptionsIsCustom));
            }
        }

        public bool ShowNotIntersectedText {
            get => m_ShowNotIntersectedText;
            set {
                m_ShowNotIntersectedText = value;
                OnPropertyChanged(nameof(ShowNotIntersectedText));
            }
        }

        public bool IsButtonEnabled {
            get => m_IsButtonEnabled;
            set {
                m_IsButtonEnabled = value;
                OnPropertyChanged(nameof(IsButtonEnabled));
            }
        }

        public bool GroupImages {
            get => m_GroupImages;
            set {
                m_GroupImages = value;
                OnPropertyChanged(nameof(GroupImages));
            }
        }

        public bool ShowNames {
            get => m_ShowNames;
            set {
                m_ShowNames = value;
                OnPropertyChanged(nameof(ShowNames));
            }
        }

        public bool IsBestIndoorQuallity {
            get => m_IsBestIndoorQuallity;
            set {
                m_IsBestIndoorQuallity = value;
                OnPropertyChanged(nameof(IsBestIndoorQuallity));
            }
        }

        public bool ShowRuler {
            get => m_ShowRuler;
            set {
                m_ShowRuler = value;
                OnPropertyChanged(nameof(ShowRuler));
            }
        }

        public bool ShowBorders {
            get => m_ShowBorders;
            set {
                m_ShowBorders = value;
                OnPropertyChanged(nameof(ShowBorders));
            }
        }

        public bool ShowGlobeGrid {
            get => m_ShowGlobeGrid;
            set {
                m_ShowGlobeGrid = value;
                OnPropertyChanged(nameof(ShowGlobeGrid));
            }
        }

        public bool ShowZoomLevel {
            get => m_ShowZoomLevel;
            set {
                m_ShowZoomLevel = value;
                OnPropertyChanged(nameof(ShowZoomLevel));
            }
        }

        public bool ShowDownloadCounter {
            get => m_ShowDownloadCounter;
            set {
                m_ShowDownloadCounter = value;
                OnPropertyChanged(nameof(ShowDownloadCounter));
            }
        }

        public bool ShowNavigation {
            get => m_ShowNavigation;
            set {
                m_ShowNavigation = value;
                OnPropertyChanged(nameof(ShowNavigation));
            }
        }

        public bool ShowObjectPointer {
            get => m_ShowObjectPointer;
            set {
                m_ShowObjectPointer = value;
                OnPropertyChanged(nameof(ShowObjectPointer));
            }
        }
        
        /// <summary>
        /// Notifies even when the value is unchanged, so bindings re-read it on each assignment.
        /// Description and Uid below follow the same pattern.
        /// </summary>
        public bool ShowBackgroundTiles {
            get => m_ShowBackgroundTiles;
            set {
                if (m_ShowBackgroundTiles != value) {
                    m_ShowBackgroundTiles = value;
                }
                OnPropertyChanged(nameof(ShowBackgroundTiles));
            }
        }

        public string MapOptionsKey {
            get => m_MapOptionsKey;
            set {
                m_MapOptionsKey = value;
                OnPropertyChanged(nameof(MapOptionsKey));
            }
        }

        public string MapOptionsFullCacheDirectory {
            get => m_MapOptionsFullCacheDirectory;
            set {
                m_MapOptionsFullCacheDirectory = value;
                OnPropertyChanged(nameof(MapOptionsFullCacheDirectory));
            }
        }

        /// <summary>
        /// Besides storing the URL and mirroring it into UrlFullText, it parses a WMTS URL. For
        /// "base?Layer=roads&amp;Style=x", the text before "?" ("base") becomes WmtsUrlText. The
        /// greedy regex matches "Layer=roads&amp;", and the substring from offset 6 up to the first
        /// "&amp;" gives "roads". Without a "?" after position 0, or without a case-sensitive
        /// "Layer=" followed by an "&amp;", those two values are left as they were.
        /// </summary>
        public string MapOptionsCustomMapURL {
            get => m_MapOptionsCustomMapURL;
            set {
                m_MapOptionsCustomMapURL = value;
                UrlFullText = value;
                int index = value.IndexOf("?");
                if (index > 0) {
                    WmtsUrlText = value.Substring(0, index);
                    Regex reg1 = new Regex("Layer=(.)+\\&");
                    if (reg1.IsMatch(value)) {
                        Match match1 = reg1.Match(value);
                        m_selectedIdentifier = match1.Value.Substring(6, match1.Value.IndexOf('&') - 6);
                    }
                }
                OnPropertyChanged(nameof(MapOptionsCustomMapURL));
            }
        }

        public string UrlFullText {
            get => m_UrlFullText;
            set {
                m_UrlFullText = value;
                OnPropertyChanged(nameof(UrlFullText));
            }
        }

        /// <summary>
        /// The getter picks the URL by mode. For WMS it is WmsUrlText with any query string cut
        /// off, so the capabilities request gets only the base address. For WMTS it is WmtsUrlText.
        /// Otherwise it is the custom URL field. The setter writes the custom URL field directly,
        /// skipping the MapOptionsCustomMapURL parsing and notification, and then updates the field
        /// for the active mode.
        /// </summary>
        public string UrlText {
            get {
                if (MapOptionsIsWms) {
                    var index = WmsUrlText.IndexOf("?", StringComparison.Ordinal);
                    if (index > 0)
                        return WmsUrlText.Substring(0, index);
                    return WmsUrlText;
                }

                if (MapOptionsIsWmts)
                    return WmtsUrlText;

                return m_MapOptionsCustomMapURL;
            }
            set {
                m_MapOptionsCustomMapURL = value;
                if (MapOptionsIsWms) {
                    WmsUrlText = value;
                    OnPropertyChanged(nameof(WmsUrlText));
                }
                else if (MapOptionsIsWmts) {
                    WmtsUrlText = value;
                    OnPropertyChanged(nameof(WmtsUrlText));
                }
                else {
                    m_UrlText = value;
                    OnPropertyChanged(nameof(UrlText));
                }
            }
        }

        /// <summary>
        /// Maps the combo index to the expiry mode: 0 gives ExpireImmediately, 1 gives ExpireNever,
        /// and 2 gives ExpirePeriod, which also shows the days field through NeedDays. Any other
        /// index stores the number but leaves TileOperabilityEnum and NeedDays unchanged. The
        /// constructor sets this from the integer value of the saved enum.
        /// </summary>
        public int TileOperabilityIndex {
            get => m_TileOperabilityIndex;
            set {
                m_TileOperabilityIndex = value;

                if (m_TileOperabilityIndex == 0) {
                    TileOperabilityEnum = TileOperabilityEnum.ExpireImmediately;
                    NeedDays = false;
                }

                if (m_TileOperabilityIndex == 1) {
                    TileOperabilityEnum = TileOperabilityEnum.ExpireNever;
                    NeedDays = false;
                }

                if (m_TileOperabilityIndex == 2) {
                    TileOperabilityEnum = TileOperabilityEnum.ExpirePeriod;
                    NeedDays = true;
                }

                OnPropertyChanged(nameof(TileOperabilityIndex));
                OnPropertyChanged(nameof(TileOperabilityEnum));
            }
        }

        public string MapOptionsRootCacheDirectory {
            get => m_MapOptionsRootCacheDirectory;
            set {
                m_MapOptionsRootCacheDirectory = value;
                OnPropertyChanged(nameof(MapOptionsRootCacheDirectory));
            }
        }

        public string CacheDirectory {
            get => m_CacheDirectory;
            set {
                m_CacheDirectory = value;
                OnPropertyChanged(nameof(MapOptionsRootCacheDirectory));
            }
        }

        public string SettingsName {
            get => m_SettingsName;
            set {
                m_SettingsName = value;
                OnPropertyChanged(nameof(SettingsName));
            }
        }

        public string Description {
            get => m_Description;
            set {
                if (m_Description != value) {
                    m_Description = value;
                }
                OnPropertyChanged(nameof(Description));
            }
        }

        public string MapOptionsSelectedOfflineMapName {
            get => m_mapOptionsSelectedOfflineMapName;
            set {
                m_mapOptionsSelectedOfflineMapName = value;
                OnPropertyChanged(nameof(MapOptionsSelectedOfflineMapName));
            }
        }

        public string KeyAddress {
            get => m_KeyAddress;
            set {
                m_KeyAddress = value;
                OnPropertyChanged(nameof(KeyAddress));
            }
        }

        public ObservableCollection<string> TileOperabilityCollection {
            get => m_TileOperabilityCollection;
            set {
                m_TileOperabilityCollection = value;
                OnPropertyChanged(nameof(TileOperabilityCollection));
            }
        }

        public ObservableCollection<TileSourceview> MapOptionsWebTileSources {
            get => m_mapOptionsWebTileSources;
            set {
                m_mapOptionsWebTileSources = value;
                OnPropertyChanged(nameof(MapOptionsWebTileSources));
            }
        }

        public ObservableCollection<string> MapOptionsOfflineMapNames {
            get => m_mapOptionsOfflineMapNames;
            set {
                m_mapOptionsOfflineMapNames = value;
                OnPropertyChanged(nameof(MapOptionsOfflineMapNames));
            }
        }

        public ObservableCollection<WmsIncludedLayer> LayersList {
            get => m_LayersList;
            set {
                m_LayersList = value;
                OnPropertyChanged(nameof(LayersList));
            }
        }

        public ObservableCollection<WmsLayer> SelectedLayersList {
            get => m_SelectedLayersList;
            set {
                m_SelectedLayersList = value;
                OnPropertyChanged(nameof(SelectedLayersList));
            }
        }

        public ObservableCollection<WmtsLayer> WMTSLayersList {
            get => m_WMTSLayersList;
            set {
                m_WMTSLayersList = value;
                OnPropertyChanged(nameof(WMTSLayersList));
            }
        }

        public ObservableCollection<string> MeasurementCollection {
            get => m_MeasurementCollection;
            set {
                m_MeasurementCollection = value;
                OnPropertyChanged(nameof(MeasurementCollection));
            }
        }

        public ObservableCollection<string> CursorLocationTuningCollection {
            get => m_CursorLocationTuningCollection;
            set {
                m_CursorLocationTuningCollection = value;
                OnPropertyChanged(nameof(CursorLocationTuningCollection));
            }
        }

        public ObservableCollection<string> ExpirationDateTileCollection {
            get => m_ExpirationDateTileCollection;
            set {
                m_ExpirationDateTileCollection = value;
                OnPropertyChanged(nameof(ExpirationDateTileCollection));
            }
        }

        public ObservableCollection<string> ImageSizesCollection {
            get => m_ImageSizesCollection;
            set {
                m_ImageSizesCollection = value;
                OnPropertyChanged(nameof(ImageSizesCollection));
            }
        }

        public ObservableCollection<IncludedBaseGpsMapObject> BaseGpsMapObjectList {
            get => m_BaseGpsMapObjectList;
            set {
                m_BaseGpsMapObjectList = value;
                OnPropertyChanged(nameof(BaseGpsMapObjectList));
            }
        }

        public ObservableCollection<BaseGpsMapObject> SelectedBaseGpsMapObjectList {
            get => m_SelectedBaseGpsMapObjectList;
            set {
                m_SelectedBaseGpsMapObjectList = value;
                OnPropertyChanged(nameof(SelectedBaseGpsMapObjectList));
            }
        }

        public int MapOptionsExpireTilesDays {
            get => m_MapOptionsExpireTilesDays;
            set {
                m_MapOptionsExpireTilesDays = value;
                OnPropertyChanged(nameof(MapOptionsExpireTilesDays));
            }
        }

        public TileOperabilityEnum TileOperabilityEnum {
            get => m_TileOperabilityEnum;
            set {
                m_TileOperabilityEnum = value;
                OnPropertyChanged(nameof(TileOperabilityEnum));
            }
        }

        public MapViewSettings ResultObject { get; private set; }

        public Guid Uid {
            get => m_Uid;
            set {
                if (m_Uid != value) {
                    m_Uid = value;
                }
                OnPropertyChanged(nameof(Uid));
            }
        }

        /// <summary>
        /// The central switch for the dialog mode. It recomputes every source flag from the static
        /// MapOptions tests and looks up the key help address when a key is needed. Custom is set
        /// before WMS and WMTS, so their setters can force Custom back on. It then re-analyzes the
        /// cache, which needs CacheAnalyzerControl to exist already.
        /// </summary>
        public TileSourceview MapOptionsSelectedWebTileSource {
            get => m_mapOptionsSelectedWebTileSource;
            set {
                m_mapOptionsSelectedWebTileSource = value;
                MapOptionsSelectedWebTileSource.TileSource = value.TileSource;
                OnPropertyChanged(nameof(MapOptionsSelectedWebTileSource));
                
                MapOptionsNeedKey = MapOptions.IsNeedKey(value.TileSource);
                if (MapOptionsNeedKey) {
                    KeyAddress = GetKeyAddress(value.TileSource);
                }
                MapOptionsIsOffline = MapOptions.IsOfflineTile(value.TileSource);
                MapOptionsIsCustom = MapOptions.IsCustomTile(value.TileSource);
                MapOptionsIsWms = MapOptions.IsWmsTile(value.TileSource);
                MapOptionsIsWmts = MapOptions.IsWmtsTile(value.TileSource);
                OnPropertyChanged(nameof(MapOptionsNeedKey));
                OnPropertyChanged(nameof(MapOptionsIsOffline));
                OnPropertyChanged(nameof(MapOptionsIsCustom));
                OnPropertyChanged(nameof(MapOptionsIsWms));
                OnPropertyChanged(nameof(MapOptionsIsWmts));
                AnalyzeCache();
            }
        }

        public CacheAnalyzerControl CacheAnalyzerControl {
            get => m_cacheAnalyzerControl;
            set {
                m_cacheAnalyzerControl = value;
                OnPropertyChanged(nameof(CacheAnalyzerControl));
            }
        }

        /// <summary>
        /// Tells the WMTS manager which layer is selected, by that layer's position in
        /// WMTSLayersList. A null value is stored and notified without touching the manager.
        /// </summary>
        public WmtsLayer selectedWMTS {
            get { return m_selectedWMTS; }
            set {
                m_selectedWMTS = value;
                if (value != null) {
                    m_capabilitiesManagerWMTS.SetSelectedLayer(WMTSLayersList.IndexOf(value));
                }
                OnPropertyChanged(nameof(selectedWMTS));
            }
        }

        public int MeasurementIndex {
            get { return m_MeasurementSystem; }
            set {
                m_MeasurementSystem = value;
                OnPropertyChanged(nameof(MeasurementIndex));
            }
        }

        public int ImageSizeIndex {
            get { return m_ImageSizeIndex; }
            set {
                m_ImageSizeIndex = value;
                OnPropertyChanged(nameof(ImageSizeIndex));
            }
        }

        public int CursorLocationIndex {
            get { return m_CursorLocationIndex; }
            set {
                m_CursorLocationIndex = value;
                OnPropertyChanged(nameof(CursorLocationIndex));
            }
        }

        /// <summary>
        /// Runs once per type, before the first instance, so the class-level command bindings exist
        /// for every dialog.
        /// </summary>
        static AddEditMapOptions_WinUI() {
            InitializeCommands();
        }

        /// <summary>
        /// Builds the fixed combo lists first, then copies the map's values. The tile source is
        /// changed on the existing selected entry rather than through the setter, so the flags
        /// copied from map.MapOptions stand until Init runs SetSelectedTileSource, which recomputes
        /// them from the tile source. ResultObject is the map itself, so a successful OK edits the
        /// caller's object in place.
        /// </summary>
        public AddEditMapOptions_WinUI(MapViewSettings map) {
            MeasurementCollection = new ObservableCollection<string>();
            MeasurementCollection.Add(Properties.Resources.txtMap_SystemDefault);
            MeasurementCollection.Add(Properties.Resources.txtMap_Metric);
            MeasurementCollection.Add(Properties.Resources.txtMap_US);
            MeasurementCollection.Add(Properties.Resources.txtMap_Nautical);

            CursorLocationTuningCollection = new ObservableCollection<string>();
            CursorLocationTuningCollection.Add(Properties.Resources.txtMap_Left);
            CursorLocationTuningCollection.Add(Properties.Resources.txtMap_Right);
            CursorLocationTuningCollection.Add(Properties.Resources.txtMap_None);

            ExpirationDateTileCollection = new ObservableCollection<string>();
            ExpirationDateTileCollection.Add(Properties.Resources.txtMap_Eternity);
            ExpirationDateTileCollection.Add(Properties.Resources.txtMap_AlwaysDownload);
            ExpirationDateTileCollection.Add(Properties.Resources.txtMap_Period);

            ImageSizesCollection = new ObservableCollection<string>();
            ImageSizesCollection.Add("16");
            ImageSizesCollection.Add("24");
            ImageSizesCollection.Add("32");
            ImageSizesCollection.Add("48");

            SettingsName = map.Name;
            Description = map.Description;
            Uid = map.Uid;
            ShowNames = map.ShowNames;
            ShowObjectPointer = map.ShowObjectPointer;
            ShowNotIntersectedText = map.ShowNotIntersectedText;
            MapOptionsSelectedWebTileSource.TileSource = map.MapOptions.TileSource;
            MapOptionsExpireTilesDays = map.MapOptions.ExpireTilesDays;
            // Only an exact empty string falls back to the internet cache folder. Any other value,
            // including whitespace, is kept as given.
            MapOptionsRootCacheDirectory = map.MapOptions.RootCacheDirectory == string.Empty
                ? Environment.GetFolderPath(Environment.SpecialFolder.InternetCache)
                : map.MapOptions.RootCacheDirectory;
            CacheDirectory = map.MapOptions.CacheDirectory;
            // The setter also fills UrlFullText and may set WmtsUrlText from the query. The next
            // lines then set UrlFullText and WmsUrlText from the same URL, and override
            // WmtsUrlText with the value stored on the map.
            MapOptionsCustomMapURL = map.MapOptions.CustomMapURL;
            UrlFullText = MapOptionsCustomMapURL;
            WmsUrlText = MapOptionsCustomMapURL;
            WmtsUrlText = map.WmtsUrlText;
            // If FullCacheDirectory throws for this map, the plain CacheDirectory is shown
            // instead, so a bad saved path does not stop the dialog from opening.
            try {
                MapOptionsFullCacheDirectory = map.MapOptions.FullCacheDirectory;
            }
            catch (Exception) {
                MapOptionsFullCacheDirectory = map.MapOptions.CacheDirectory;
            }
            MapOptionsNeedKey = map.MapOptions.NeedKey;
            MapOptionsIsOffline = map.MapOptions.IsOffline;
            MapOptionsIsCustom = map.MapOptions.IsCustom;
            MapOptionsIsWms = map.MapOptions.IsWms;
            MapOptionsIsWmts = map.MapOptions.IsWmts;
            m_WmsCapabilities = map.MapOptions.WmsParameters;
            TileOperabilityEnum = map.MapOptions.TileOperability;
            TileOperabilityIndex = (int)map.MapOptions.TileOperability;
            GroupImages = map.GroupImages;
            ShowTiles = map.ShowTiles;
            ShowRuler = map.ShowRuler;
            ShowBorders = map.ShowBorders;
            ShowGlobeGrid = map.ShowGlobeGrid;
            ShowZoomLevel = map.ShowZoomLevel;
            ShowDownloadCounter = map.ShowDownloadCounter;
            MeasurementIndex = map.MeasurementIndex;
            ImageSizeIndex = map.ImageSizeIndex;
            CursorLocationIndex = map.CursorLocationIndex;
            SelectedLayersList = map.SelectedLayersList;
            if (map.MapOptions.WmtsParameters != null) {
                // Keeps only the identifier. DownloadCompleted later uses it to reselect the
                // matching layer once the WMTS capabilities arrive.
                selectedWmtsLayer = map.MapOptions.WmtsParameters.SelectedLayerIdentifier;
            }
            MapOptionsKey = map.MapOptions.Key;
            ShowNavigation = map.ShowNavigation;
            ShowBackgroundTiles = map.ShowBackgroundTiles;
            ResultObject = map;

            // Init must run before the Loaded subscription below, because it creates the
            // CacheAnalyzerControl that the subscription uses. It also fills the source lists,
            // whose selection triggers the flag setters.
            Init(null, map.Uid);
            CacheAnalyzerControl.Loaded += CacheAnalyzerControl_Loaded;

            // Reloads capabilities right away when the dialog reopens a WMS map with saved layers,
            // or any WMTS map, so the layer lists are filled for editing.
            if (SelectedLayersList != null && MapOptionsIsWms && SelectedLayersList.Count > 0) {
                OnDownloadCommand(this, null);
            }
            else if (MapOptionsIsWmts) {
                OnDownloadCommand(this, null);
            }
        }

        /// <summary>
        /// Initializes the shared RoutedCommands that this
        /// dialog window will utilize.
        /// </summary>
        private static void InitializeCommands() {

            // Each command gets a class-level binding, so it runs for any instance, with that
            // instance as sender. This is why every handler casts sender back to the control.
            CloseCommand = new RoutedCommand("CloseCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(CloseCommand, OnCloseCommand));

            OkCommand = new RoutedCommand("OkCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(OkCommand, OnOkCommand));

            DownloadCommand = new RoutedCommand("DownloadCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(DownloadCommand, OnDownloadCommand));

            ImportCommand = new RoutedCommand("ImportCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(ImportCommand, OnImportCommand));

            ExportCommand = new RoutedCommand("ExportCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(ExportCommand, OnExportCommand));

            UpLayerCommand = new RoutedCommand("UpLayerCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(UpLayerCommand, OnUpLayerCommand));

            DownLayerCommand = new RoutedCommand("DownpLayerCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(DownLayerCommand, OnDownLayerCommand));

            HyperlinkCommand = new RoutedCommand("HyperlinkCommand", typeof(AddEditMapOptions_WinUI));
            CommandManager.RegisterClassCommandBinding(
                typeof(AddEditMapOptions_WinUI), new CommandBinding(HyperlinkCommand, OnHyperlinkCommand));
        }

        /// <summary>
        /// Finds the parameter's row by comparing each LayersList entry with ==, and the last match
        /// wins. If no entry matches, index stays 0. The last row cannot move down, and an empty
        /// list returns because 0 &gt;= -1. After the swap, SaveInfo and the two assignments store
        /// the new layer order in ResultObject.
        /// </summary>
        private static void OnDownLayerCommand(object sender, ExecutedRoutedEventArgs e) {
            int index = 0;
            if (e.Parameter == null) {
                return;
            }
            AddEditMapOptions_WinUI dW = sender as AddEditMapOptions_WinUI;
            for (int i = 0; i < dW.LayersList.Count; i++) {
                if (dW.LayersList[i] == e.Parameter as WmsIncludedLayer) {
                    index = i;
                }
            }

            if (index >= dW.LayersList.Count - 1) {
                return;
            }

            dW.moveRow(index, index + 1);
            dW.SaveInfo();
            dW.ResultObject.MapOptions.WmsParameters = dW.m_capabilitiesManagerWMS.Capabilities;
            dW.ResultObject.SelectedLayersList = dW.SelectedLayersList;
        }

        /// <summary>
        /// Mirrors OnDownLayerCommand. Row 0, or a parameter not found in the list, returns without
        /// moving anything.
        /// </summary>
        private static void OnUpLayerCommand(object sender, ExecutedRoutedEventArgs e) {
            int index = 0;
            if (e.Parameter == null) {
                return;
            }
            AddEditMapOptions_WinUI dW = sender as AddEditMapOptions_WinUI;
            for (int i = 0; i < dW.LayersList.Count; i++) {
                if (dW.LayersList[i] == e.Parameter as WmsIncludedLayer) {
                    index = i;
                }
            }

            if (index <= 0) {
                return;
            }

            dW.moveRow(index, index - 1);
            dW.SaveInfo();
            dW.ResultObject.MapOptions.WmsParameters = dW.m_capabilitiesManagerWMS.Capabilities;
            dW.ResultObject.SelectedLayersList = dW.SelectedLayersList;
        }

        /// <summary>
        /// Public entry points for a host that does not route commands. The static handlers do not
        /// read the event arguments, so passing null is accepted.
        /// </summary>
        public void OnApply() {
            OnOkCommand(this, null);
        }

        public void OnCancel() {
            OnCloseCommand(this, null);
        }

        /// <summary>
        /// Closes the hosting window without copying anything, so IsSuccess keeps its earlier
        /// value.
        /// </summary>
        public static void OnCloseCommand(object sender, ExecutedRoutedEventArgs e) {
            AddEditMapOptions_WinUI dop = sender as AddEditMapOptions_WinUI;
            if (dop == null) {
                return;
            }

            WpfHelp.GetParentWindow(dop).Close();
        }


        /// <summary>
        /// Validates in this order: cache folder access, a non-blank name, and a name not used by
        /// another map. It then copies the dialog values into ResultObject and validates the branch
        /// for the source. Any failed check shows a message and returns with the window still open.
        /// </summary>
        public static void OnOkCommand(object sender, ExecutedRoutedEventArgs e) {
            AddEditMapOptions_WinUI dop = sender as AddEditMapOptions_WinUI;
            if (dop == null) {
                return;
            }

            try {
                // Takes the directory part of the root joined with a fixed folder name, appends
                // that folder name again, and creates it. CreateDirectory succeeds when the folder
                // already exists. Only an access-denied failure is caught here.
                Directory.CreateDirectory(Path.GetDirectoryName(dop.MapOptionsRootCacheDirectory + "\\\\RalreNexMapCache") + "\\RalreNexMapCache");
            }
            catch (UnauthorizedAccessException ex) {
                GALVETIX.Logger.Settings.Logger.WriteLog(ex);
                MsgBox.Show(Properties.Resources.txtSETT_CacheFolderErr, Properties.Resources.txtSETT_FolderAccessErr, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                return;
            }

            if (String.IsNullOrWhiteSpace(dop.SettingsName)) {
                MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtError_EmptyName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Name uniqueness uses exact, case-sensitive comparison. Meeting ResultObject itself
            // ends the search, so renaming nothing or keeping a map's own name is allowed.
            foreach (MapViewSettings map in MapHelper.AllMaps) {
                if (map.Name == dop.SettingsName) {
                    if (dop.ResultObject == map) {
                        break;
                    }

                    MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtMap_NotUniqueName, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            dop.ResultObject.MapOptions.TileSource = dop.MapOptionsSelectedWebTileSource.TileSource;
            dop.ResultObject.IsUpdating = true;

            // Collapses each run of whitespace to one space and trims the ends. For example, "
            // Road   map " becomes "Road map".
            dop.SettingsName = Regex.Replace(dop.SettingsName, @"\s+", " ").Trim();
            dop.ResultObject.Name = dop.SettingsName;
            if (dop.ResultObject.Uid == Guid.Empty)
                dop.ResultObject.Uid = Guid.NewGuid();
            dop.ResultObject.ShowNames = dop.ShowNames;
            dop.ResultObject.GroupImages = dop.GroupImages;
            dop.ResultObject.ShowNotIntersectedText = dop.ShowNotIntersectedText;
            dop.ResultObject.MapOptions.TileSource = dop.MapOptionsSelectedWebTileSource.TileSource;
            dop.ResultObject.ShowObjectPointer = dop.ShowObjectPointer;
            // WMS needs a downloaded layer list with at least one ticked layer. SelectedLayersList
            // is then rebuilt from the ticks in list order, and SaveInfo stores the union bounding
            // box, URL and capabilities.
            if (dop.ResultObject.MapOptions.TileSource == TileSourceEnum.WMS) {
                if (dop.LayersList.Count == 0) {
                    MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtMap_ErrorDownloadingWMS, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (!dop.LayersList.Any(l => l.IsIncluded)) {
                    MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtMap_MapWMSSelectNotification, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if (dop.SelectedLayersList == null) {
                    dop.SelectedLayersList = new ObservableCollection<WmsLayer>();
                }
                else {
                    dop.SelectedLayersList.Clear();
                }
                dop.ResultObject.MapOptions.CustomMapName = dop.SettingsName;
                foreach (var layers in dop.LayersList) {
                    if (layers.IsIncluded) {
                        dop.SelectedLayersList.Add(layers.Layer);
                    }
                }

                dop.SaveInfo();
            }
            else if (dop.ResultObject.MapOptions.TileSource == TileSourceEnum.WMTS) {
                // WMTS needs loaded capabilities and a selected layer. Fresh WMTS parameters
                // replace any old ones, and SaveWMTSInfo stores the tile URL and the layer's
                // bounding box.
                if (dop.m_capabilitiesManagerWMTS.Capabilities == null || dop.m_capabilitiesManagerWMTS.SelectedLayer == null) {
                    MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtMap_ErrorDownloadingWMS, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                dop.ResultObject.MapOptions.CustomMapName = dop.SettingsName;

                dop.ResultObject.WmtsUrlText = dop.WmtsUrlText;
                dop.ResultObject.MapOptions.WmtsParameters = new MapWmtsParameters();
                dop.ResultObject.MapOptions.WmtsParameters.ServiceTitle = dop.m_capabilitiesManagerWMTS.Capabilities.ServiceIdentification.Title;
                dop.ResultObject.MapOptions.WmtsParameters.ServiceUrl = dop.WmtsUrlText;
                dop.ResultObject.MapOptions.WmtsParameters.SelectedLayerIdentifier = dop.m_capabilitiesManagerWMTS.SelectedLayer.Identifier;

                dop.SaveWMTSInfo();
            }
            else if (dop.ResultObject.MapOptions.TileSource == TileSourceEnum.CUSTOM) {
                // Constructing a Uri is the only check on the custom URL. A string that is not an
                // absolute URI throws UriFormatException, and the save stops.
                try {
                    _ = new Uri(dop.MapOptionsCustomMapURL);
                    dop.ResultObject.MapOptions.CustomMapName = dop.SettingsName;
                    dop.ResultObject.MapOptions.CustomMapURL = dop.MapOptionsCustomMapURL;
                }
                catch (UriFormatException) {
                    MsgBox.Show(Properties.Resources.txtMap_MapRegError, Properties.Resources.txtMap_IncorrectURL, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else {
                // Other sources keep the URL text but clear the bounding box, so no area limit
                // from an earlier WMS or WMTS setup carries over.
                dop.ResultObject.MapOptions.CustomMapURL = dop.MapOptionsCustomMapURL;
                dop.ResultObject.MapOptions.BoundingBox = null;
            }

            if (dop.ResultObject.MapOptions.TileSource == TileSourceEnum.Offline) {
                dop.ResultObject.MapOptions.OfflineMapName = dop.MapOptionsSelectedOfflineMapName;
            }
            else {
                // Sources other than Offline store the enum name as the map name. For example,
                // OPEN_STREET_MAP is stored as "OPEN_STREET_MAP".
                dop.ResultObject.MapOptions.OfflineMapName = dop.MapOptionsSelectedWebTileSource.TileSource.ToString();
            }

            dop.ResultObject.MapOptions.ExpireTilesDays = dop.MapOptionsExpireTilesDays;
            dop.ResultObject.ShowBackgroundTiles = dop.ShowBackgroundTiles;
            dop.ResultObject.MapOptions.RootCacheDirectory = dop.MapOptionsRootCacheDirectory;
            dop.ResultObject.MapOptions.Key = dop.MapOptionsKey;
            dop.ResultObject.Description = dop.Description;
            dop.ResultObject.MapOptions.TileOperability = dop.TileOperabilityEnum;
            dop.ResultObject.ShowTiles = dop.ShowTiles;
            dop.ResultObject.ShowRuler = dop.ShowRuler;
            dop.ResultObject.ShowBorders = dop.ShowBorders;
            dop.ResultObject.ShowGlobeGrid = dop.ShowGlobeGrid;
            dop.ResultObject.ShowZoomLevel = dop.ShowZoomLevel;
            dop.ResultObject.ShowDownloadCounter = dop.ShowDownloadCounter;
            dop.ResultObject.ShowNavigation = dop.ShowNavigation;
            dop.ResultObject.MeasurementIndex = dop.MeasurementIndex;
            dop.ResultObject.ImageSizeIndex = dop.ImageSizeIndex;
            dop.ResultObject.CursorLocationIndex = dop.CursorLocationIndex;

            // Resyncs the dialog flags from the saved options. Setting a flag true here runs the
            // same setter side effects, such as clearing LayersList for WMS.
            dop.MapOptionsIsWms = dop.ResultObject.MapOptions.IsWms;
            dop.MapOptionsIsWmts = dop.ResultObject.MapOptions.IsWmts;
            dop.ResultObject.IsWms = dop.ResultObject.MapOptions.IsWms;
            dop.IsSuccess = true;
            dop.ResultObject.IsUpdating = false;

            WpfHelp.GetParentWindow(dop).Close();
        }

        /// <summary>
        /// The cache analyzer is created before FillWebTileSources, because selecting a source
        /// calls AnalyzeCache. The collections are replaced through their fields, so no
        /// PropertyChanged is raised for them. The close parameter is not read here.
        /// </summary>
        private void Init(Action close, Guid Uid) {

            m_prevSettingsGuid = Uid;

            m_cacheAnalyzerControl = new CacheAnalyzerControl();

            m_mapOptionsOfflineMapNames = new ObservableCollection<string>();
            m_mapOptionsWebTileSources = new ObservableCollection<TileSourceview>();
            FillWebTileSources();
            FillOfflineMapNames();

            SelectFolderCommand = new DelegateCommand(obj => SelectFolder());
        }

        /// <summary>
        /// Returns the Uid stored by the most recent Init in any instance.
        /// </summary>
        static private Guid GetPrevSettingsGuid() {
            return m_prevSettingsGuid;
        }

        /// <summary>
        /// Empties the layer list and disables the button, then starts loading for the active mode.
        /// WMS loads in the background. WMTS starts its request here, and the results come back
        /// through DownloadCompleted. The button is re-enabled at the end of this method, before a
        /// background WMS load completes.
        /// </summary>
        public static void OnDownloadCommand(object sender, ExecutedRoutedEventArgs e) {
            AddEditMapOptions_WinUI control = sender as AddEditMapOptions_WinUI;
            if (control == null) {
                return;
            }

            control.LayersList.Clear();
            control.IsButtonEnabled = false;

            if (control.MapOptionsIsWms) {
                // The callback reorders the freshly loaded server layers. A layer found by name in
                // the saved capabilities ranks by its saved position, and any other layer ranks by
                // its server position. For server [A,B,C] and saved [B,A], the ranks are B 0, A 1
                // and C 2, giving B, A, C. List.Sort is not stable, so equal ranks may come out in
                // either order.
                control.loadCapabilitiesAsync(delegate (bool success) {
                    if (control.m_WmsCapabilities != null) {
                        var serverLayers = new List<WmsLayer>(control.m_capabilitiesManagerWMS.Capabilities.Layers);
                        control.m_capabilitiesManagerWMS.Capabilities.Layers.Sort(delegate (WmsLayer l1, WmsLayer l2) {
                            var l1InIndex = serverLayers.IndexOf(l1);
                            var l2InIndex = serverLayers.IndexOf(l2);
                            var l1ConstIndex = control.m_WmsCapabilities.Layers.FindIndex(ll1 => ll1.Name == l1.Name);
                            var l2ConstIndex = control.m_WmsCapabilities.Layers.FindIndex(ll2 => ll2.Name == l2.Name);
                            var r1 = l1ConstIndex < 0 ? l1InIndex : l1ConstIndex;
                            var r2 = l2ConstIndex < 0 ? l2InIndex : l2ConstIndex;
                            return r1.CompareTo(r2);
                        });
                    }
                });
            }
            else if (control.MapOptionsIsWmts) {
                try {
                    control.loadCapabilities();
                }
                catch (Exception ex) {
                    if (ex.Source != null)
                        Console.WriteLine("Exception source: {0}", ex.Source);
                    MsgBox.Show(Properties.Resources.txtSETT_ConnectingErr,
                                Properties.Resources.txtSETT_ConnectinToServerErr,
                                MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }

            control.IsButtonEnabled = true;
        }

        /// <summary>
        /// Shows the wait cursor and runs the request on a worker from ThreadManager. Cursor and
        /// message changes go through the dispatcher at Send priority. The finish action and the
        /// layer rebuild run on the worker, after the dispatcher call.
        /// </summary>
        private void loadCapabilitiesAsync(Action<bool> finishAction) {
            
            Cursor = Cursors.Wait;

            ThreadManager.QueueUserWorkItem("WmsCapabilitiesRequest", delegate () {

                var success = false;
               
                try {
                    // Builds a new manager from UrlText, which for WMS is the base address without
                    // its query string.
                    m_capabilitiesManagerWMS = new WmsCapabilitiesManager(UrlText);
                    m_capabilitiesManagerWMS.LoadCapabilities();
                    success = true;
                }
                catch (Exception ex) {
                    GALVETIX.Logger.Settings.Logger.WriteLog(ex);
                }
                finally {

                    // The return only leaves this lambda. After a failed load, finishAction is not
                    // called and the layer list is not rebuilt.
                    SyncContextExtensions.InvokeInDispatcherThread(() =>
                    {
                        
                        if (!success) {
                            
                            MsgBox.Show(Properties.Resources.txtSETT_ConnectingErr, 
                                        Properties.Resources.txtSETT_ConnectinToServerErr,
                                        MessageBoxButton.OK, MessageBoxImage.Error);

                            Cursor = Cursors.Arrow;
                            return;
                        }
                        
                        Cursor = Cursors.Arrow;

                    }, DispatcherPriority.Send);

                    if (success) {
                        finishAction(success);

                        // Builds a separate collection off the dispatcher and publishes it with
                        // one assignment on the dispatcher thread. WPF does not accept changes to
                        // a bound ObservableCollection from another thread.
                        var tempLayers = new ObservableCollection<WmsIncludedLayer>();
                        foreach (var l in m_capabilitiesManagerWMS.Capabilities.Layers) {
                            var il = new WmsIncludedLayer(l, false);
                            il.PropertyChanged += IncludedLayer_PropertyChanged;
                            tempLayers.Add(il);
                        }

                        SyncContextExtensions.InvokeInDispatcherThread(() => LayersList = tempLayers, DispatcherPriority.Send);

                        // Re-ticks layers whose Name matches a saved selection. Names are
                        // compared, not objects, because the layer objects are new after each
                        // load. Each tick raises PropertyChanged, which rebuilds UrlFullText.
                        if (SelectedLayersList != null && SelectedLayersList.Count > 0) {
                            foreach (WmsIncludedLayer r in LayersList) {
                                foreach (WmsLayer l in SelectedLayersList) {
                                    if (r.Layer.Name == l.Name) {
                                        r.IsIncluded = true;
                                    }
                                }
                            }
                        }
                    }

                }
            });
        }

        /// <summary>
        /// The URL is built from the ticks in LayersList. SelectedLayersList is rebuilt from the
        /// ticks only in OnOkCommand and moveRow.
        /// </summary>
        private void IncludedLayer_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any property change on any entry rebuilds the whole URL. Layers appear in LayersList
            // order, which moveRow changes.
            UrlFullText = m_capabilitiesManagerWMS.CreateUrl(LayersList.Where(l => l.IsIncluded).Select(l => l.Layer).ToList());
        }

        // Export to XML file.
        private static void OnExportCommand(object sender, ExecutedRoutedEventArgs e) {

            AddEditMapOptions_WinUI control = sender as AddEditMapOptions_WinUI;
            if (control == null) {
                return;
            }

            // Configure save file dialog box
            var dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = control.m_configFileName;
            dlg.DefaultExt = Path.GetExtension(control.m_configFileName);
            dlg.Filter = "XML " + Properties.Resources.txtFilesMin + "|*.xml";

            // Show save file dialog box
            if (dlg.ShowDialog() != true) {
                return;
            }

            // Save location
            XmlSaveToFile(dlg.FileName, control.ResultObject);
        }

        // Import from XML file.
        private static void OnImportCommand(object sender, ExecutedRoutedEventArgs e) {
            AddEditMapOptions_WinUI control = sender as AddEditMapOptions_WinUI;
            if (control == null) {
                return;
            }

            // Configure open file dialog box
            var dlg = new OpenFileDialog();
            dlg.FileName = control.m_configFileName;
            dlg.DefaultExt = Path.GetExtension(control.m_configFileName);
            dlg.Filter = "XML " + Properties.Resources.txtFilesMin + "|*.xml";

            // Show open file dialog box
            if (dlg.ShowDialog() != true) {
                return;
            }

            // The chosen path is kept before reading, so it is remembered even when the import
            // fails.
            control.m_configFileName = dlg.FileName;
            MapViewSettings imported = null;
            try {
                // A malformed file is logged and the import is abandoned without a message. A
                // missing file or missing settings node returns null and also stops here.
                imported = XmlReadFromFile(control.m_configFileName);
            }
            catch (XmlException ex) {
                GALVETIX.Logger.Settings.Logger.WriteLog(ex);
            }
            if (imported == null) {
                return;
            }
            CopyConfig(control, imported);
        }

        /// <summary>
        /// Copies the imported settings into the dialog, not into ResultObject itself. The existing
        /// Uid is kept unless it is empty. Selecting the tile source uses First, which needs a list
        /// entry for the imported source; the list holds every enum value. A WMTS import reads
        /// control.MapOptions.WmtsParameters, so it expects that object to be present.
        /// </summary>
        public static void CopyConfig(AddEditMapOptions_WinUI ResultObject, MapViewSettings control) {
            ResultObject.SettingsName = control.Name;
            if (ResultObject.Uid == Guid.Empty) {
                ResultObject.Uid = Guid.NewGuid();
            }
            ResultObject.ShowNames = control.ShowNames;
            ResultObject.GroupImages = control.GroupImages;
            ResultObject.WmtsUrlText = control.WmtsUrlText;
            ResultObject.ShowNotIntersectedText = control.ShowNotIntersectedText;
            ResultObject.ShowBackgroundTiles = control.ShowBackgroundTiles;
            // The matching item from the list is selected through the setter. The Is* flags are
            // also copied explicitly below.
            ResultObject.MapOptionsSelectedWebTileSource = ResultObject.MapOptionsWebTileSources.First(ts => ts.TileSource == control.MapOptions.TileSource);
            // Goes through the parsing setter, so UrlFullText and the WMTS base address and
            // identifier follow the imported URL.
            ResultObject.MapOptionsCustomMapURL = control.MapOptions.CustomMapURL;
            ResultObject.MapOptionsExpireTilesDays = control.MapOptions.ExpireTilesDays;
            ResultObject.MapOptionsRootCacheDirectory = control.MapOptions.RootCacheDirectory;
            ResultObject.MapOptionsKey = control.MapOptions.Key;
            ResultObject.Description = control.Description;
            // Only the enum is copied, so TileOperabilityIndex and NeedDays keep their current
            // values.
            ResultObject.TileOperabilityEnum = control.MapOptions.TileOperability;
            ResultObject.ShowTiles = control.ShowTiles;
            ResultObject.ShowRuler = control.ShowRuler;
            ResultObject.ShowBorders = control.ShowBorders;
            ResultObject.ShowGlobeGrid = control.ShowGlobeGrid;
            ResultObject.ShowZoomLevel = control.ShowZoomLevel;
            ResultObject.ShowDownloadCounter = control.ShowDownloadCounter;
            ResultObject.ShowNavigation = control.ShowNavigation;
            ResultObject.MeasurementIndex = control.MeasurementIndex;
            ResultObject.ImageSizeIndex = control.ImageSizeIndex;
            ResultObject.CursorLocationIndex = control.CursorLocationIndex;
            ResultObject.selectedWMTS = control.SelectedWMTS;
            ResultObject.SelectedLayersList = control.SelectedLayersList;
            ResultObject.MapOptionsNeedKey = control.MapOptions.NeedKey;
            ResultObject.MapOptionsIsOffline = control.MapOptions.IsOffline;
            ResultObject.MapOptionsIsCustom = control.MapOptions.IsCustom;
            ResultObject.MapOptionsIsWms = control.MapOptions.IsWms;
            ResultObject.MapOptionsIsWmts = control.MapOptions.IsWmts;
            if (ResultObject.MapOptionsSelectedWebTileSource.TileSource == TileSourceEnum.WMS) {
                
                // Restores the WMS base address and saved selection before the download, so
                // loadCapabilitiesAsync can re-tick the saved layers by name.
                ResultObject.WmsUrlText = control.MapOptions.CustomMapURL;
                ResultObject.UrlText = ResultObject.WmsUrlText;

                ResultObject.SelectedLayersList = control.SelectedLayersList;
                OnDownloadCommand(ResultObject, null);
            }
            if (ResultObject.MapOptionsSelectedWebTileSource.TileSource == TileSourceEnum.WMTS) {
                
                ResultObject.WmtsUrlText = control.WmtsUrlText;
                ResultObject.UrlText = ResultObject.WmtsUrlText;
                
                // Stored so DownloadCompleted can reselect the imported layer once the
                // capabilities arrive.
                ResultObject.selectedWmtsLayer = control.MapOptions.WmtsParameters.SelectedLayerIdentifier;

                OnDownloadCommand(ResultObject, null);
            }
            ResultObject.RefreshAll();
        }


        /// <summary>
        /// Re-raises notifications for most bound properties at once. This covers values changed
        /// without notification, such as fields assigned directly or TileOperabilityIndex left
        /// stale by CopyConfig.
        /// </summary>
        private void RefreshAll() {
            OnPropertyChanged(nameof(MapOptionsKey));
            OnPropertyChanged(nameof(MapOptionsCustomMapURL));
            OnPropertyChanged(nameof(MapOptionsExpireTilesDays));
            OnPropertyChanged(nameof(MapOptionsRootCacheDirectory));
            OnPropertyChanged(nameof(SettingsName));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(MapOptionsWebTileSources));
            OnPropertyChanged(nameof(MapOptionsSelectedWebTileSource));
            OnPropertyChanged(nameof(MapOptionsOfflineMapNames));
            OnPropertyChanged(nameof(MapOptionsSelectedOfflineMapName));
            OnPropertyChanged(nameof(CacheAnalyzerControl));
            OnPropertyChanged(nameof(MapOptionsIsOffline));
            OnPropertyChanged(nameof(MapOptionsNeedKey));
            OnPropertyChanged(nameof(MapOptionsIsCustom));
            OnPropertyChanged(nameof(MapOptionsIsWms));
            OnPropertyChanged(nameof(MapOptionsIsWmts));
            OnPropertyChanged(nameof(ShowNotIntersectedText));
            OnPropertyChanged(nameof(GroupImages));
            OnPropertyChanged(nameof(TileOperabilityIndex));
            OnPropertyChanged(nameof(TileOperabilityEnum));
            OnPropertyChanged(nameof(ShowTiles));
            OnPropertyChanged(nameof(ShowBorders));
            OnPropertyChanged(nameof(ShowRuler));
            OnPropertyChanged(nameof(ShowGlobeGrid));
            OnPropertyChanged(nameof(ShowZoomLevel));
            OnPropertyChanged(nameof(ShowNavigation));
            OnPropertyChanged(nameof(ShowObjectPointer));
            OnPropertyChanged(nameof(ShowDownloadCounter));
            OnPropertyChanged(nameof(MeasurementIndex));
            OnPropertyChanged(nameof(CursorLocationIndex));
            OnPropertyChanged(nameof(ShowNames));
            OnPropertyChanged(nameof(IsBestIndoorQuallity));
            OnPropertyChanged(nameof(SelectedLayersList));
            OnPropertyChanged(nameof(SelectedBaseGpsMapObjectList));
        }

        /// <summary>
        /// Handles the WMTS manager's DownloadCompleted event. It copies the loaded layers into a
        /// new list and reselects a layer, first by the current selectedWMTS object and then by the
        /// saved identifier; when several layers match, the last one wins. It then publishes the
        /// list. Missing capabilities publish an empty list.
        /// </summary>
        private void DownloadCompleted(object sender, DownloadDataCompletedEventArgs e) {
            
            var loadedWmtsLayersList = new ObservableCollection<WmtsLayer>();
            IsButtonEnabled = true;
            if (m_capabilitiesManagerWMTS.Capabilities != null) {
                foreach (WmtsLayer wmtsLayer in m_capabilitiesManagerWMTS.Capabilities.Contents.Layers) {
                    loadedWmtsLayersList.Add(wmtsLayer);
                }
            }
            if (selectedWMTS != null) {
                m_capabilitiesManagerWMTS.SetSelectedLayer(loadedWmtsLayersList.IndexOf(selectedWMTS));
            }
            
            for (int i = 0; i < loadedWmtsLayersList.Count; i++) {
                if (loadedWmtsLayersList[i].Identifier == selectedWmtsLayer) {
                    m_capabilitiesManagerWMTS.SetSelectedLayer(i);
                }
            }
            WMTSLayersList = loadedWmtsLayersList;
        }

        /// <summary>
        /// Needs the WMTS manager created by the MapOptionsIsWmts setter. The button is enabled
        /// again in DownloadCompleted or at the end of OnDownloadCommand.
        /// </summary>
        private void loadCapabilities() {
            IsButtonEnabled = false;
            String tmp_url = UrlText;
            m_capabilitiesManagerWMTS.LoadCapabilitiesFromService(tmp_url);
        }

        /// <summary>
        /// Returns false when no URL was built or no layer is selected, and leaves ResultObject
        /// unchanged. Otherwise the bounding box is the union of the selected layers: the lowest
        /// lower corner and the highest upper corner. For longitudes 10–20 and 15–30 and latitudes
        /// 40–50 and 35–45, this gives left 10, right 30, bottom 35, top 50.
        /// </summary>
        public bool SaveInfo() {
            String tmp_url = UrlFullText;
            if (tmp_url.Length == 0)
                return false;

            List<WmsLayer> selectedLayersAnswer = new List<WmsLayer>();

            foreach (WmsLayer s in SelectedLayersList) {
                selectedLayersAnswer.Add(s);
            }

            if (selectedLayersAnswer.Count == 0) {
                return false;
            }

            // The starting values lose to any real coordinate, so the first layer sets all four
            // edges.
            double left = double.MaxValue;
            double bottom = double.MaxValue;
            double right = double.MinValue;
            double top = double.MinValue;
            foreach (WmsLayer l in selectedLayersAnswer) {
                if (l.Bounds.LowerCornerLon < left)
                    left = l.Bounds.LowerCornerLon;
                if (l.Bounds.LowerCornerLat < bottom)
                    bottom = l.Bounds.LowerCornerLat;
                if (l.Bounds.UpperCornerLon > right)
                    right = l.Bounds.UpperCornerLon;
                if (l.Bounds.UpperCornerLat > top)
                    top = l.Bounds.UpperCornerLat;
            }

            ResultObject.MapOptions.BoundingBox = new MapBoundingBox() {
                LowerCornerLat = bottom,
                LowerCornerLon = left,
                UpperCornerLat = top,
                UpperCornerLon = right
            };
            ResultObject.MapOptions.CustomMapURL = tmp_url;
            ResultObject.SelectedLayersList = SelectedLayersList;
            ResultObject.MapOptions.WmsParameters = m_capabilitiesManagerWMS.Capabilities;

            return true;
        }

        /// <summary>
        /// Returns false when the manager builds an empty tile URL. It reads the selected layer's
        /// bounding box, so OnOkCommand checks that a layer is selected before calling it.
        /// </summary>
        public bool SaveWMTSInfo() {
            String tmp_url = updateWMTSUrlInfo();
            if (tmp_url.Length == 0)
                return false;

            ResultObject.MapOptions.CustomMapURL = tmp_url;
            UrlFullText = tmp_url;
            

            var selectedWmtsLayersAnswer = m_capabilitiesManagerWMTS.SelectedLayer;

            ResultObject.SelectedWMTS = selectedWMTS;
            ResultObject.MapOptions.BoundingBox = new MapBoundingBox() {
                LowerCornerLat = selectedWmtsLayersAnswer.BoundingBox.LowerCornerLat,
                LowerCornerLon = selectedWmtsLayersAnswer.BoundingBox.LowerCornerLon,
                UpperCornerLat = selectedWmtsLayersAnswer.BoundingBox.UpperCornerLat,
                UpperCornerLon = selectedWmtsLayersAnswer.BoundingBox.UpperCornerLon
            };

            return true;
        }

        /// <summary>
        /// Builds the WMS URL from SelectedLayersList instead of the ticks in LayersList. A null
        /// list yields a URL built from no layers.
        /// </summary>
        private string updateUrlInfo() {
            List<WmsLayer> selectedLayersAnswer = new List<WmsLayer>();

            if (SelectedLayersList != null)
                foreach (WmsLayer s in SelectedLayersList) {
                    selectedLayersAnswer.Add(s);
                }

            return m_capabilitiesManagerWMS.CreateUrl(selectedLayersAnswer);
        }

        private string updateWMTSUrlInfo() {
            return m_capabilitiesManagerWMTS.CreateGetTileUrl(false);
        }

        /// <summary>
        /// Expects LayersList to follow the order of Capabilities.Layers, because the row indexes
        /// come from one list and are applied to the other. For [A,B,C] with A and C ticked, moving
        /// row 0 to 1 gives [B,A,C], and A and C are re-ticked by name. The final pass rebuilds
        /// SelectedLayersList as [A,C] in the new order.
        /// </summary>
        private void moveRow(int sourceRow, int targetRow) {
            if (sourceRow == targetRow) {
                return;
            }

            int sourceRowInt = sourceRow;
            int targetRowInt = targetRow;
            WmsLayer tempLayer1 = m_capabilitiesManagerWMS.Capabilities.Layers[sourceRowInt];
            WmsLayer tempLayer2 = m_capabilitiesManagerWMS.Capabilities.Layers[targetRowInt];

            m_capabilitiesManagerWMS.Capabilities.Layers[sourceRowInt] = tempLayer2;
            m_capabilitiesManagerWMS.Capabilities.Layers[targetRowInt] = tempLayer1;

            // Records the current ticks before the entries are replaced, because the new entries
            // start unticked.
            SelectedLayersList.Clear();
            foreach (var l in LayersList) {
                if (l.IsIncluded) {
                    SelectedLayersList.Add(l.Layer);
                }
            }

            LayersList.Clear();

            foreach (WmsLayer l in m_capabilitiesManagerWMS.Capabilities.Layers) {
                var il = new WmsIncludedLayer(l, false);
                il.PropertyChanged += IncludedLayer_PropertyChanged;
                LayersList.Add(il);
            }

            if (SelectedLayersList != null && SelectedLayersList.Count > 0) {
                foreach (WmsIncludedLayer r in LayersList) {
                    foreach (WmsLayer l in SelectedLayersList) {
                        if (r.Layer.Name == l.Name) {
                            r.IsIncluded = true;
                        }
                    }
                }
            }

            SelectedLayersList.Clear();
            foreach (var l in LayersList) {
                if (l.IsIncluded) {
                    SelectedLayersList.Add(l.Layer);
                }
            }
        }

        /// <summary>
        /// Adds one entry per TileSourceEnum value, in the order Enum.GetValues returns them, then
        /// selects the entry that matches the current source.
        /// </summary>
        private void FillWebTileSources() {
            m_mapOptionsWebTileSources.Clear();
            foreach (TileSourceEnum ts in Enum.GetValues(typeof(TileSourceEnum)).OfType<TileSourceEnum>().ToArray()) {
                m_mapOptionsWebTileSources.Add(new TileSourceview(ts));
            }

            SetSelectedTileSource();
        }

        private void FillOfflineMapNames() {
            m_mapOptionsOfflineMapNames.Clear();
            // Lists the map names found under CacheDirectory, which the constructor sets before
            // Init runs.
            foreach (string name in TilesCacheAnalyzer.GetMapNames(CacheDirectory)) {
                m_mapOptionsOfflineMapNames.Add(name);
            }

            SetSelectedOfflineMapName();
        }

        private void SelectFolder() {
            string directory = UI.Controls.Dialogs.FolderBrowserDialog(MapOptionsRootCacheDirectory, Configuration_Loca.MapCacheRootDirectory);
            // A blank result, such as a cancelled dialog, leaves the root directory unchanged.
            if (!String.IsNullOrWhiteSpace(directory)) {
                MapOptionsRootCacheDirectory = directory;
            }
        }

        private static void OnHyperlinkCommand(object sender, ExecutedRoutedEventArgs e) {
            // Expects the command's original source to be a Hyperlink and opens its absolute URI
            // through the shell. Marking the event handled stops further routing.
            Process.Start(new ProcessStartInfo(((Hyperlink)e.OriginalSource).NavigateUri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// The analyzer runs again once the control is loaded, in addition to each change of tile
        /// source.
        /// </summary>
        private void CacheAnalyzerControl_Loaded(object sender, RoutedEventArgs e) {
            AnalyzeCache();
        }

        private void AnalyzeCache() {
            CacheAnalyzerControl.AnalyzeCache(MapOptionsFullCacheDirectory);
        }

        /// <summary>
        /// A null settings object writes nothing. Otherwise the map's Save writes its content into
        /// a root "settings" element, and the document replaces the target file.
        /// </summary>
        public static void XmlSaveToFile(string fileName, MapViewSettings istance) {
            if (istance == null) {
                return;
            }
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("settings");
            doc.AppendChild(node);
            istance.Save(node);
            doc.Save(fileName);
        }

        /// <summary>
        /// Returns null for a missing file. It reads the first child of the document's first node,
        /// matching the layout XmlSaveToFile produces, and returns null when that child is absent.
        /// A malformed file throws from Load.
        /// </summary>
        public static MapViewSettings XmlReadFromFile(string fileName) {
            MapViewSettings map = null;
            if (!File.Exists(fileName)) {
                return map;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            XmlNode node = doc.ChildNodes[0].ChildNodes[0];
            if (node == null)
                return null;

            map = MapViewSettingsSerializer.Restore(node);
            return map;
        }


        /// <summary>
        /// Selects the list entry with the same source, so the selection is one of the list's own
        /// objects. If no entry matches, OPEN_STREET_MAP is used. Either way the assignment goes
        /// through the setter and recomputes the flags.
        /// </summary>
        private void SetSelectedTileSource() {
            if (MapOptionsWebTileSources.Count > 0) {
                TileSourceview selectedWebTileSource = MapOptionsWebTileSources.FirstOrDefault(
                    ts => ts.TileSource == MapOptionsSelectedWebTileSource.TileSource);
                if (selectedWebTileSource == null)
                    MapOptionsSelectedWebTileSource = MapOptionsWebTileSources.First(ts => ts.TileSource == TileSourceEnum.OPEN_STREET_MAP);
                else
                    MapOptionsSelectedWebTileSource = selectedWebTileSource;
            }
        }

        /// <summary>
        /// Keeps the current offline name when it is still in the list, and otherwise takes the
        /// first name. An empty list leaves the selection unchanged.
        /// </summary>
        private void SetSelectedOfflineMapName() {
            if (m_mapOptionsOfflineMapNames.Count > 0) {
                string selectedOfflineMapName = m_mapOptionsOfflineMapNames.FirstOrDefault(n => n == MapOptionsSelectedOfflineMapName);
                if (selectedOfflineMapName == null)
                    MapOptionsSelectedOfflineMapName = MapOptionsOfflineMapNames.First();
                else
                    MapOptionsSelectedOfflineMapName = selectedOfflineMapName;
            }
        }

        /// <summary>
        /// Returns a help page for getting a key for three families of key-requiring sources,
        /// checked in order. Any other source gets an empty string.
        /// </summary>
        private string GetKeyAddress(TileSourceEnum tileSource) {

            if (MapOptions.IsBingTile(tileSource))
                return "https://msdn.microsoft.com/en-us/library/ff428642.aspx";
            if (MapOptions.IsThunderforestTile(tileSource))
                return "http://www.thunderforest.com/docs/apikeys/";


            if (MapOptions.IsGoogleTile(tileSource))
                return "https://developers.google.com/maps/documentation/javascript/get-api-key#key";
            
            return "";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}
