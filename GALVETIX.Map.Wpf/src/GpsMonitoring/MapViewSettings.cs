/*
 * Holds one map-view profile: display toggles, image size, WMS/WMTS layer choice, geocoding
 * parameters and a MapOptions object, with most property setters raising PropertyChanged so bound
 * views refresh. The static members work on the shared list MapHelper.AllMaps. They look up a
 * profile by Uid, write every profile into an XML node through MapViewSettingsSerializer, and
 * rebuild profiles from "map_view_settings" child nodes. One restore path asks the user before
 * adding a profile whose name clashes. Default profiles are built fresh on each request, with the
 * tile cache under the system Internet cache folder and Google hybrid tiles.
 */
using System;
using System.ComponentModel;
using System.Xml;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Shared.Geocoding;
using System.Collections.Generic;
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Common;
using System.Collections.ObjectModel;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Common.WMTS;
using System.Linq;
using System.Windows;
using System.Runtime.CompilerServices;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class MapViewSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// A new profile starts with the localized "new profile" text as its name until renamed.
        /// </summary>
        private string m_Name = Resources.txtMap_NewProfile;
        /// <summary>
        /// Имя метода структуры настроек карты
        /// </summary>
        public string Name
        {
            get { return m_Name; }


            set { m_Name = value; OnPropertyChanged("Name"); }


        }

        private string m_Description;

        /// <summary>
        /// Описание профиля настроек карты
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; OnPropertyChanged("Description"); }



        }

        /// <summary>
        /// Stays Guid.Empty until assigned; CopyFrom gives each copy a fresh Guid so lookups by Uid
        /// can tell them apart.
        /// </summary>
        private Guid m_Uid = Guid.Empty;

        /// <summary>
        /// Уникальный ид структуры настроек
        /// </summary>
        public Guid Uid
        {
            get { return m_Uid; }


            set { m_Uid = value; OnPropertyChanged("Uid"); }



        }

        private bool m_ShowTiles;

        /// <summary>
        /// Использует тайлы
        /// </summary>
        public bool ShowTiles
        {
            get { return m_ShowTiles; }
            set { m_ShowTiles = value; OnPropertyChanged("ShowTiles"); }
        }

        private bool m_ShowRuler = true;
        /// <summary>
        /// Показывать ролей
        /// </summary>
        public bool ShowRuler
        {
            get { return m_ShowRuler; }
            set { m_ShowRuler = value; OnPropertyChanged("ShowRuler"); }
        }

        private bool m_ShowBorders = true;
        /// <summary>
        /// Показывать граници слоев
        /// </summary>
        public bool ShowBorders
        {
            get { return m_ShowBorders; }
            set { m_ShowBorders = value; OnPropertyChanged("ShowBorders"); }
        }

        private bool m_ShowGlobeGrid = true;
        /// <summary>
        /// Показывать сетку широт
        /// </summary>
        public bool ShowGlobeGrid
        {
            get { return m_ShowGlobeGrid; }
            set { m_ShowGlobeGrid = value; OnPropertyChanged("ShowGlobeGrid"); }
        }

        private bool m_ShowZoomLevel;
        /// <summary>
        /// Показывать уровень масштаба
        /// </summary>
        public bool ShowZoomLevel
        {
            get { return m_ShowZoomLevel; }
            set { m_ShowZoomLevel = value; OnPropertyChanged("ShowZoomLevel"); }
        }

        private bool m_ShowDownloadCounter;
        /// <summary>
        /// Показывать счетчик закачки
        /// </summary>
        public bool ShowDownloadCounter
        {
            get { return m_ShowDownloadCounter; }
            set { m_ShowDownloadCounter = value; OnPropertyChanged("ShowDownloadCounter"); }
        }

        private bool m_ShowNavigation;
        /// <summary>
        /// Показывать навигацию
        /// </summary>
        public bool ShowNavigation
        {
            get { return m_ShowNavigation; }
            set { m_ShowNavigation = value; OnPropertyChanged("ShowNavigation"); }
        }

        private bool m_ShowBackgroundTiles = true;
        /// <summary>
        /// Использует тайлы в фоновом режиме
        /// </summary>
        public bool ShowBackgroundTiles
        {
            get { return m_ShowBackgroundTiles; }
            set { m_ShowBackgroundTiles = value; OnPropertyChanged("ShowBackgroundTiles"); }
        }

        private int m_MeasurementIndex;
        /// <summary>
        /// Еденица измерения расстояний
        /// </summary>
        public int MeasurementIndex
        {
            get { return m_MeasurementIndex; }
            set { m_MeasurementIndex = value; OnPropertyChanged("MeasurementIndex"); }
        }

        public bool ShowNotIntersectedText = true;
        /// <summary>
        /// Default 2 corresponds to ImageSize565, the same size the ImageSize field starts with, so
        /// the two agree before any setter runs.
        /// </summary>
        private int m_ImageSizeIndex = 2;
        public string WmtsUrlText = String.Empty;

        public ImageSize ImageSize = ImageSize.ImageSize565;
        public bool GroupImages = true;

        public bool ShowNames = true;

        public List<GeocodingParam> GeocodingUrlParams = GeocodingParam.GetDefault();
        public bool LoadGeocodingFromServer = true;
        public string GoogleClientId = string.Empty;
        public string GoogleSignature = string.Empty;

        public int ImageSizeIndex
        {
            get { return m_ImageSizeIndex; }
            set
            {
                // Skips both the remapping and the notification when the index is unchanged.
                if (m_ImageSizeIndex != value)
                {
                    m_ImageSizeIndex = value;
                    // Maps index to size as 0 → 200, 1 → 320, 2 → 565, 3 → 640. Any other value is
                    // still stored as the index, but ImageSize keeps its previous size.
                    if (value == 0)
                        ImageSize = ImageSize.ImageSize200;
                    else
                        if (value == 1)
                            ImageSize = ImageSize.ImageSize320;
                        else
                            if (value == 2)
                                ImageSize = ImageSize.ImageSize565;
                            else
                                if (value == 3)
                                    ImageSize = ImageSize.ImageSize640;
                    OnPropertyChanged("ImageSizeIndex");
                }
            }
        }

        private int m_CursorLocationIndex;
        public int CursorLocationIndex
        {
            get { return m_CursorLocationIndex; }
            set { m_CursorLocationIndex = value; OnPropertyChanged("CursorLocationIndex"); }
        }

        private ObservableCollection<WmsLayer> m_SelectedLayersList;
        public ObservableCollection<WmsLayer> SelectedLayersList
        {
            get { return m_SelectedLayersList; }
            set { m_SelectedLayersList = value; OnPropertyChanged("SelectedLayersList"); }
        }

        private ObservableCollection<IMapCustomContent> m_CustomLayers;

        private WmtsLayer m_SelectedWMTS;
        public WmtsLayer SelectedWMTS
        {
            get { return m_SelectedWMTS; }
            set { m_SelectedWMTS = value; OnPropertyChanged("SelectedWMTS"); }
        }

        private bool m_IsWms;
        public bool IsWms
        {
            get { return m_IsWms; }
            set { m_IsWms = value; OnPropertyChanged("IsWms"); }
        }

        private MapOptions m_MapOptions = new MapOptions();
        public MapOptions MapOptions
        {
            get { return m_MapOptions; }
            set { m_MapOptions = value; OnPropertyChanged("MapOptions"); }
        }

        /// <summary>
        /// Read-only text derived from the current tile source; it raises no change notification of
        /// its own, not even when MapOptions is replaced.
        /// </summary>
        public string MapOptionsWebTileSourcesCaption
        {
            get
            {
                return MapOptions.TileSource.ToString();
            }
        }

        private bool m_IsUpdating;
        public bool IsUpdating
        {
            get { return m_IsUpdating; }
            set
            {
                // Notification is raised only when the flag drops to false, so listeners react
                // once an update finishes rather than when it starts.
                m_IsUpdating = value; if (!value)
                    OnPropertyChanged("IsUpdating");
            }
        }

        private bool m_ShowObjectPointer = true;
        public bool ShowObjectPointer
        {
            get { return m_ShowObjectPointer; }
            set { m_ShowObjectPointer = value; OnPropertyChanged("ShowObjectPointer"); }
        }

        /// <summary>
        /// Linear search of the shared list returning the first profile with this Uid, or null when
        /// none matches.
        /// </summary>
        public static MapViewSettings GetSettings(Guid Uid)
        {
            for (var Pos = 0; Pos < MapHelper.AllMaps.Count; Pos++)
                if (MapHelper.AllMaps[Pos].Uid == Uid)
                    return MapHelper.AllMaps[Pos];
            return null;
        }

        //сохраняет все MapViewSettings в указанном xml документе
        public static void SaveAllSettings(XmlNode root)
        {
            foreach (MapViewSettings item in MapHelper.AllMaps)
            {
                item.Save(root);
            }
        }

        // Востанавливает MapViewSettings из указанного xml документа
        public static void RestoreAllSettings(XmlNode root)
        {

            // Each restored profile is appended as is, so names or Uids already in the list can
            // end up duplicated.
            foreach (XmlNode nd in root.SelectNodes("map_view_settings"))
            {
                MapViewSettings set = global::MapViewSettingsSerializer.Restore(nd);

                MapHelper.AllMaps.Add(set);

            }

        }
        public static void RestoreAllSettingsWithVerification(XmlNode root)
        {

            foreach (XmlNode nd in root.SelectNodes("map_view_settings"))
            {
                bool sug = false;
                MapViewSettings set = global::MapViewSettingsSerializer.Restore(nd);
                // Each existing profile whose name equals the incoming name, as modified so far,
                // appends another " - copy". With existing names "A" then "A - copy", the incoming
                // "A" becomes "A - copy" and then "A - copy - copy". The result depends on the
                // list's order.
                foreach (MapViewSettings item1 in MapHelper.AllMaps)
                {
                    if (item1.Name == set.Name)
                    {
                        set.Name = set.Name + " - copy";
                        sug = true;
                    }
                }
                if (sug)
                {
                    // On a name clash the profile is added under its new name only if the user
                    // answers Yes; otherwise it is dropped. The question text and the new name go
                    // in the caption argument, and the message body is a single space.
                    if (System.Windows.MessageBox.Show(" ", Resources.txtSETT_SaveWithRenameQuestion + set.Name + "?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    { MapHelper.AllMaps.Add(set); }
                }
                else
                    MapHelper.AllMaps.Add(set);

            }
        }

        // Выдает настройки карты по умолчанию
        public static MapViewSettings DefaultMapViewSettings
        {
            // Builds a new default instance on every read, so changes to one result never affect
            // later reads.
            get
            {
                return addDefaultSettings();
            }
        }


        //добавляет настройки карты по умолчанию
        static MapViewSettings()
        {
            addDefaultSettings();
        }

        public override string ToString()
        {
            return Name;
        }

        public virtual void Save(XmlNode root)
        {
            global::MapViewSettingsSerializer.Save(root, this);
        }

        /// <summary>
        /// Protected so derived profiles can clone another profile. Geocoding parameters and
        /// MapOptions are copied into new objects. The selected WMS layer collection is assigned by
        /// reference, so both profiles share it.
        /// </summary>
        protected void CopyFrom(MapViewSettings set)
        {
            Name = set.Name;
            Description = set.Description;
            ShowNotIntersectedText = set.ShowNotIntersectedText;
            WmtsUrlText = set.WmtsUrlText;
            ImageSize = set.ImageSize;
            // The clone always gets a new identity instead of the source's Uid.
            Uid = Guid.NewGuid();
            GroupImages = set.GroupImages;
            ShowNames = set.ShowNames;
            ShowObjectPointer = set.ShowObjectPointer;
            ShowNavigation = set.ShowNavigation;
            ShowBackgroundTiles = set.ShowBackgroundTiles;
            ShowTiles = set.ShowTiles;
            ShowBorders = set.ShowBorders;
            ShowRuler = set.ShowRuler;
            ShowGlobeGrid = set.ShowGlobeGrid;
            SelectedLayersList = set.SelectedLayersList;
            SelectedWMTS = set.SelectedWMTS;
            ShowZoomLevel = set.ShowZoomLevel;
            ShowDownloadCounter = set.ShowDownloadCounter;
            MeasurementIndex = set.MeasurementIndex;
            // Runs after ImageSize is copied. If the source index differs from this object's
            // current one and lies in 0–3, the index setter recomputes ImageSize from it.
            ImageSizeIndex = set.ImageSizeIndex;
            CursorLocationIndex = set.CursorLocationIndex;
            // Each parameter is rebuilt through Copy, so editing the clone's geocoding list or its
            // entries leaves the source's untouched.
            GeocodingUrlParams = set.GeocodingUrlParams.Select(Copy).ToList();
            GoogleClientId = set.GoogleClientId;
            GoogleSignature = set.GoogleSignature;
            LoadGeocodingFromServer = set.LoadGeocodingFromServer;
            MapOptions = new MapOptions(set.MapOptions);
        }

        /// <summary>
        /// Field-by-field clone of a geocoding parameter. Any member not listed here keeps its
        /// default in the copy.
        /// </summary>
        protected GeocodingParam Copy(GeocodingParam parm)
        {
            return new GeocodingParam
            {
                Enabled = parm.Enabled,
                GeoParser = parm.GeoParser,
                Name = parm.Name,
                UrlGetCoordinates = parm.UrlGetCoordinates,
                UrlGetStreetName = parm.UrlGetStreetName,
                UseGetCoordinates = parm.UseGetCoordinates,
                UseGetStreetName = parm.UseGetStreetName
            };
        }

        private static MapViewSettings addDefaultSettings()
        {
            // The nested MapOptions initializer sets properties on the MapOptions instance created
            // by the field initializer rather than replacing it. No MapOptions change notification
            // is raised for these two values.
            return new MapViewSettings
            {
                MapOptions =
                {
                    RootCacheDirectory = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache),
                    TileSource = TileSourceEnum.GOOGLE_HYBRID
                }
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoked by the property setters with the property's name. Nothing is raised when there
        /// are no subscribers, because the handler copy is checked for null first.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            var pd = PropertyChanged;
            if (pd != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
