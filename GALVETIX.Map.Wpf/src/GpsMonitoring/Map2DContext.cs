using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Controls;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.GpsMonitoring.MapWidget.Map2D;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Двумерный контекст карты: владеет MapControl, применяет к нему профиль настроек, хранит
    /// рендеры объектов и ведёт редактирование областей, окружностей и значков мышью.
    /// </summary>
    public class Map2DContext : MapContextBase, IMapContext2D
    {
        const string C_WMS_LAYERS_XML_NAME = "WmsLayers";
        const string C_ITEM_XML_NAME = "item";
        const string C_CURRENT_SETTINGS_XML_NAME = "CurrentSettings";

        /// <summary>
        /// Pixels the map moves on each tick while a navigation button is held.
        /// </summary>
        const int C_NAVIGATION_STEP = 20;

        private readonly MapRendererControl m_mapWidget;
        private readonly MapObjectsRenderer m_objectsRenderer = new MapObjectsRenderer();
        private readonly LinkContainer m_linkContainer = new LinkContainer();
        private readonly UpdateMapScheduler m_scheduler = new UpdateMapScheduler();
        private readonly DispatcherTimer m_navigationTimer;
        private Tuple<int, int> m_navigationDirection;
        private MapViewSettings m_currentSettings;

        public Map2DContext(MapRendererControl mapWidget)
        {
            m_mapWidget = mapWidget;
            MapControl = new MapControl { MapWidget = mapWidget };
            Converter = new GeoToScreenConverter(MapControl);

            m_navigationTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            m_navigationTimer.Tick += (sender, args) => moveByNavigation();

            MapControl.MouseMove += MapControl_MouseMove;
            MapControl.MouseLeave += (sender, args) => HideToolTipAction?.Invoke();
            MapControl.MouseLeftButtonUp += MapControl_MouseLeftButtonUp;
            MapControl.MouseRightButtonUp += MapControl_MouseRightButtonUp;

            // Scheduled state updates end with a redraw of the map.
            StateUpdater.SetRefresh(RefreshMapFast);
            m_scheduler.Start();

            DefaultRendererAdding();
            CurrentSettings = MapHelper.AllMaps.Count > 0 ? MapHelper.AllMaps[0] : MapViewSettings.DefaultMapViewSettings;
        }

        #region Properties

        /// <summary>
        /// Элемент, на котором рисуется карта
        /// </summary>
        public MapControl MapControl { get; private set; }

        public IGeoToScreenConverter Converter { get; private set; }

        /// <summary>
        /// The map control is what the widget shows for this context.
        /// </summary>
        public override object MapViewObject => MapControl;

        /// <summary>
        /// Открытое окно создания закладки (null - окно закрыто)
        /// </summary>
        internal MapBookmarkControl MapBookmarkControl { get; set; }

        /// <summary>
        /// WMS service of the current profile; its layer order is what the layer panel shows.
        /// </summary>
        public WmsCapabilities WmsCapabilities
        {
            get { return m_currentSettings?.MapOptions?.WmsParameters; }
        }

        /// <summary>
        /// Assigning a profile applies its tile source, flags and cursor options to the map at once.
        /// </summary>
        public override MapViewSettings CurrentSettings
        {
            get { return m_currentSettings; }
            set
            {
                if (value == null)
                    return;
                m_currentSettings = value;
                applySettings(value);
                OnPropertyChanged();
            }
        }

        #endregion

        #region Settings

        private void applySettings(MapViewSettings settings)
        {
            MapRender map = MapControl.Map;
            MapControl.ShowBackgroundTiles = settings.ShowBackgroundTiles;
            // The profile's tile source (web source, custom URL, WMS or WMTS) becomes the one the
            // map's tile loading uses.
            map.Environment.UpdateMapOptions(settings.MapOptions);
            map.Flags.ShowRuler = settings.ShowRuler;
            map.Flags.ShowBorders = settings.ShowBorders;
            map.Flags.ShowGlobeGrid = settings.ShowGlobeGrid;
            map.Flags.ShowZoomLevel = settings.ShowZoomLevel;
            map.Flags.ShowDownloadCounter = settings.ShowDownloadCounter;
            map.Flags.MeasurementSystem = (MeasurementSystemsEnum)settings.MeasurementIndex;
            m_objectsRenderer.OnSettingsChanged(this);
            RefreshMapFast();
        }

        public object SetDefaultMapProfile()
        {
            ClearRenderers();
            DefaultRendererAdding();
            return MapViewSettings.DefaultMapViewSettings;
        }

        #endregion

        #region Renderers and content

        public void DefaultRendererAdding()
        {
            // AddCustomContent ignores a renderer that is already on the map.
            MapControl.Map.AddCustomContent(m_objectsRenderer);
        }

        public void ClearRenderers()
        {
            foreach (IMapCustomContent content in MapControl.Map.CustomContents.ToList())
            {
                MapControl.Map.RemoveCustomContent(content);
            }
        }

        public void AddContent(IMapCustomContent content)
        {
            MapControl.Map.AddCustomContent(content);
        }

        public void RemoveContent(IMapCustomContent content)
        {
            MapControl.Map.RemoveCustomContent(content);
        }

        public void AddMapObjectToRenderer(MapObject mapObject)
        {
            m_objectsRenderer.Add(mapObject);
            RefreshMapFast();
        }

        public void RemoveMapObjectFromRenderer(MapObject mapObject)
        {
            m_objectsRenderer.Remove(mapObject);
            RefreshMapFast();
        }

        public void AddToLinkContainer(object obj, IEditable editable)
        {
            m_linkContainer.Add(obj, editable);
        }

        public IEditable GetFromLinkContainer(object obj)
        {
            return m_linkContainer.Find(obj);
        }

        /// <summary>
        /// Records where an object was drawn in this frame, so mouse clicks can find it.
        /// </summary>
        public void RegisterObjectRegion(Rect rect, MapObject mapObject)
        {
            MapControl.PaintedObjects.Add(new KeyValuePair<Rect, object>(rect, mapObject));
        }

        /// <summary>
        /// Past the world edges the tiles repeat, so a point is moved onto the copy of the world
        /// nearest the control centre.
        /// </summary>
        public void CorrectPoint(ref TilePointInt point)
        {
            var centre = MapControl.Map.Centre;
            int worldWidth = (int)(centre.RightBorderX - centre.LeftBorderX);
            if (!point.IsDefined || worldWidth <= 0)
                return;
            while (point.X - centre.ControlCentreX > worldWidth / 2)
                point.X -= worldWidth;
            while (centre.ControlCentreX - point.X > worldWidth / 2)
                point.X += worldWidth;
        }

        public object ConvertPoint(Point pt)
        {
            return Converter.Convert(pt);
        }

        public void RefreshMapFast()
        {
            MapControl.Map.Invalidate();
        }

        /// <summary>
        /// Queued on the scheduler, which runs at most two pending refreshes.
        /// </summary>
        public void RefreshMapSlow()
        {
            m_scheduler.AddTask(new MapSchedulerTask(RefreshMapFast, TimeSpan.FromSeconds(1)));
        }

        #endregion

        #region Position

        public void SetCurrentPosition(int zoom, double latitude, double longitude)
        {
            MapControl.Map.SetPosition(zoom, latitude, longitude);
            RefreshMapFast();
        }

        /// <summary>
        /// Shows a search result: the map fits the two corners when they are given, otherwise it is
        /// centred on the point at the current zoom.
        /// </summary>
        public void GoToCoordinates(double latitude, double longitude, List<GeoPoint> corners, MapBoundingBox bounds)
        {
            MapControl.ExtentBounds = bounds;
            if (corners != null && corners.Count > 1)
                MapControl.Map.ZoomToGeoRegion(corners);
            else
                MapControl.Map.SetPosition(MapControl.Map.Zoom, latitude, longitude);
            RefreshMapFast();
        }

        /// <summary>
        /// A pressed navigation button moves the map at once and then on every timer tick; null
        /// (button released) stops it.
        /// </summary>
        public void NavigationButtonChanged(Tuple<int, int> direction)
        {
            m_navigationDirection = direction;
            if (direction == null)
            {
                m_navigationTimer.Stop();
                return;
            }
            moveByNavigation();
            m_navigationTimer.Start();
        }

        private void moveByNavigation()
        {
            if (m_navigationDirection == null)
                return;
            MapControl.Map.MoveMap(m_navigationDirection.Item1 * C_NAVIGATION_STEP, m_navigationDirection.Item2 * C_NAVIGATION_STEP);
        }

        #endregion

        #region WMS layers

        /// <summary>
        /// Fills the widget's layer list from the WMS service, ticking the layers the profile has
        /// selected.
        /// </summary>
        public void OpenLayersCommand()
        {
            var layers = new ObservableCollection<WmsIncludedLayer>();
            if (WmsCapabilities != null)
            {
                foreach (WmsLayer layer in WmsCapabilities.Layers)
                {
                    bool included = m_currentSettings.SelectedLayersList != null && m_currentSettings.SelectedLayersList.Any(l => l.Name == layer.Name);
                    layers.Add(new WmsIncludedLayer(layer, included));
                }
            }
            m_mapWidget.WMSLayersList = layers;
        }

        /// <summary>
        /// The ticked layers become the widget's selection and the map is redrawn with them.
        /// </summary>
        public void UpdateWMSLayers()
        {
            m_mapWidget.SelectedWmsWidgetLayersList = new ObservableCollection<WmsLayer>(m_mapWidget.WMSLayersList.Where(l => l.IsIncluded).Select(l => l.Layer));
            RefreshMapSlow();
        }

        public void SaveLayerInProfile()
        {
            m_currentSettings.SelectedLayersList = new ObservableCollection<WmsLayer>(m_mapWidget.SelectedWmsWidgetLayersList);
        }

        #endregion

        #region Editing

        public void CreatePolygon()
        {
            var polygon = new Polygon();
            MapRegion region = MapRegion.Create(polygon, polygon.Points, polygon.Color, polygon.FillRegion, polygon.FillTransparency);
            region.InitAddToRenderer(() =>
            {
                m_objectsRenderer.Add(region);
                RefreshMapFast();
            });
            startCreating(polygon, region, () => m_objectsRenderer.RemoveMapPolygon(region));
        }

        public void CreateCircular()
        {
            GeoPoint centre = MapControl.Map.CurrentGeoPoint;
            var circle = new Circle { Center = new MapPoint(centre.Latitude, centre.Longitude) };
            MapCircle mapCircle = MapCircle.Create(circle, circle.Center, circle.Radius, circle.Color, circle.FillRegion, circle.FillTransparency);
            mapCircle.InitAddToRenderer(() =>
            {
                m_objectsRenderer.Add(mapCircle);
                RefreshMapFast();
            });
            startCreating(circle, mapCircle, () => m_objectsRenderer.RemoveMapCircle(mapCircle));
        }

        /// <summary>
        /// A new object is edited on the map until Save or Cancel; cancelling takes it off the map.
        /// </summary>
        private void startCreating(BaseGpsMapObject obj, IEditable editable, Action removeFromRenderer)
        {
            StartEditing();
            AddToLinkContainer(obj, editable);
            obj.EditObject(editable, SaveEditingObjectFunction, () =>
            {
                removeFromRenderer();
                m_linkContainer.Remove(obj);
                RefreshMapFast();
            });
            m_mapWidget.IsApplyCancelVisible = true;
            RefreshMapFast();
        }

        /// <summary>
        /// The add-object buttons: a new object of that kind is put at the map centre and edited
        /// there until Save or Cancel.
        /// </summary>
        public override ICommand getAddCustomObjCommand(MapObjectImageTypeEnum type, Guid? iconSetGuid = null)
        {
            return new DelegateCommand(obj => createCustomObject(type, iconSetGuid));
        }

        private void createCustomObject(MapObjectImageTypeEnum type, Guid? iconSetGuid)
        {
            ImageSource image = getObjectImage(type, iconSetGuid);
            if (image == null)
                return;
            GeoPoint centre = MapControl.Map.CurrentGeoPoint;
            var serverObject = new ObjectPolygon
            {
                ImageType = type,
                IconSetGuid = iconSetGuid ?? Guid.Empty,
                Latitude = centre.Latitude,
                Longtitude = centre.Longitude
            };
            var mapObject = new MapCustomObj(serverObject, image, centre.Latitude, centre.Longitude);
            mapObject.InitAddToRenderer(() => AddMapObjectToRenderer(mapObject));
            StartEditing();
            AddToLinkContainer(serverObject, mapObject);
            serverObject.EditObject(mapObject, SaveEditingObjectFunction, () =>
            {
                RemoveMapObjectFromRenderer(mapObject);
                m_linkContainer.Remove(serverObject);
            });
            m_mapWidget.IsApplyCancelVisible = true;
            RefreshMapFast();
        }

        /// <summary>
        /// A user icon comes from its icon set (the 32 pixel image); the other kinds use the icons
        /// of the add-object buttons.
        /// </summary>
        private static ImageSource getObjectImage(MapObjectImageTypeEnum type, Guid? iconSetGuid)
        {
            if (type == MapObjectImageTypeEnum.Custom)
            {
                CustomImage customImage = MapHelper.Instance.CustomMapObjects.FirstOrDefault(c => c.Guid == iconSetGuid);
                return customImage?.Image32 == null ? null : Images.ConvertToBitmapImage(customImage.Image32);
            }
            string name;
            switch (type)
            {
                case MapObjectImageTypeEnum.Warning: name = "add_attention"; break;
                case MapObjectImageTypeEnum.Police: name = "add_police"; break;
                case MapObjectImageTypeEnum.Emergency: name = "add_ambulance"; break;
                case MapObjectImageTypeEnum.Fire: name = "add_fire_department"; break;
                case MapObjectImageTypeEnum.House: name = "add_house"; break;
                case MapObjectImageTypeEnum.Camera: name = "add_camera"; break;
                default: name = "add_point"; break;
            }
            return Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/" + name + ".png");
        }

        public void EditMapObjectLocation(IBaseGPSObject mapObj)
        {
            IEditable editable = GetFromLinkContainer(mapObj);
            if (editable == null)
                return;
            StartEditing();
            mapObj.EditObject(editable, SaveEditingObjectFunction, CancelEditingObject);
            m_mapWidget.IsApplyCancelVisible = true;
            RefreshMapFast();
        }

        /// <summary>
        /// Drops any edit in progress, so a new one starts clean.
        /// </summary>
        public void StartEditing()
        {
            EditingProvider.Instance.EditingObject = null;
        }

        /// <summary>
        /// Saves the edited shape; a shape that is not yet a registered map object then gets its
        /// properties window, whose OK registers it with MapHelper.
        /// </summary>
        public override void SaveEditingCommand()
        {
            EditingObject editing = EditingProvider.Instance.EditingObject;
            if (editing == null || !editing.Save())
                return;
            m_mapWidget.IsApplyCancelVisible = false;

            BaseGpsMapObject obj = null;
            Tuple<double, double, double> circleParameters = null;
            if (editing is EditingPointSet pointSet)
                obj = pointSet.m_customObj as BaseGpsMapObject;
            else if (editing is EditingCustomObj customObj)
            {
                obj = customObj.m_customObj as BaseGpsMapObject;
                if (obj != null)
                {
                    obj.Latitude = customObj.Latitude;
                    obj.Longtitude = customObj.Longitude;
                }
            }
            else if (editing is EditingCircle circle)
            {
                obj = circle.m_customObj as BaseGpsMapObject;
                circleParameters = new Tuple<double, double, double>(circle.Center.Latitude, circle.Center.Longitude, circle.Radius);
            }
            if (obj != null && !MapHelper.Instance.MapObjects.Contains(obj))
            {
                var window = new CustomWindow(new MapObjectPropertiesControl(obj, circleParameters))
                {
                    SizeToContent = SizeToContent.WidthAndHeight,
                    Owner = Window.GetWindow(m_mapWidget),
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                window.Show();
            }
            RefreshMapFast();
        }

        public override void CancelEditingCommand()
        {
            CancelEditingObject();
            m_mapWidget.IsApplyCancelVisible = false;
        }

        public override void CancelEditingObject()
        {
            // Replacing the editor cancels it, which restores the shape or removes a new one.
            EditingProvider.Instance.EditingObject = null;
            RefreshMapFast();
        }

        #endregion

        #region Mouse

        private void MapControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(MapControl);
            m_mapWidget.CursorPosition = MapControl.SetGeoPointLocationText(position.X, position.Y);
            m_mapWidget.CursorHorisontalLocation = (int)position.X;
        }

        private void MapControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            EditingObject editing = EditingProvider.Instance.EditingObject;
            if (editing == null || MapControl.Map.IsOdometerMode)
                return;
            GeoPoint point = Converter.Convert(e.GetPosition(MapControl));
            editing.LeftButtonMouseClick(point);
            editing.LeftButtonMouseUp(point);
            RefreshMapFast();
        }

        /// <summary>
        /// While editing, a right click takes back the last point; otherwise the objects drawn
        /// under the cursor are offered in the context menu.
        /// </summary>
        private void MapControl_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            EditingObject editing = EditingProvider.Instance.EditingObject;
            if (editing != null)
            {
                editing.RightButtonMouseClick();
                RefreshMapFast();
                return;
            }

            Point position = e.GetPosition(MapControl);
            var objects = new List<IContextMenuObject>();
            foreach (var painted in MapControl.PaintedObjects)
            {
                if (!painted.Key.Contains(position))
                    continue;
                if (painted.Value is MapObjectGroup group)
                    objects.AddRange(group.ContextMenuObjects);
                else if (painted.Value is IContextMenuObject contextMenuObject)
                    objects.Add(contextMenuObject);
            }
            if (objects.Count > 0)
            {
                HideToolTipAction?.Invoke();
                ShowContextMenuAction?.Invoke(objects);
                e.Handled = true;
            }
        }

        #endregion

        #region Printing

        /// <summary>
        /// Prints the map as it is shown, scaled into the page margins with its proportions kept.
        /// </summary>
        public void m_printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            int width = (int)MapControl.ActualWidth;
            int height = (int)MapControl.ActualHeight;
            e.HasMorePages = false;
            if (width <= 0 || height <= 0)
                return;

            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(MapControl);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;
                using (var image = System.Drawing.Image.FromStream(stream))
                {
                    double scale = Math.Min((double)e.MarginBounds.Width / width, (double)e.MarginBounds.Height / height);
                    e.Graphics.DrawImage(image, e.MarginBounds.Left, e.MarginBounds.Top, (float)(width * scale), (float)(height * scale));
                }
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Stores the WMS layers selected in this widget; the profile itself is stored by the widget
        /// under CurrentSettings.
        /// </summary>
        public void SerializeLogic(XmlNode globalNode)
        {
            XmlNode layersNode = globalNode.SelectSingleNode(C_WMS_LAYERS_XML_NAME);
            if (layersNode != null)
                globalNode.RemoveChild(layersNode);
            layersNode = globalNode.OwnerDocument.CreateElement(C_WMS_LAYERS_XML_NAME);
            foreach (WmsLayer layer in m_mapWidget.SelectedWmsWidgetLayersList)
                global::MapViewSettingsSerializer.Save(layersNode, layer, C_ITEM_XML_NAME);
            globalNode.AppendChild(layersNode);
        }

        /// <summary>
        /// The saved profile is looked up by its Uid; an unknown Uid keeps the current profile.
        /// </summary>
        public void DeserializeLogic(XmlNode globalNode)
        {
            Guid uid = Xml_Helper.GetValueGuid(globalNode, C_CURRENT_SETTINGS_XML_NAME, Guid.Empty).Value;
            if (uid != Guid.Empty)
            {
                MapViewSettings settings = MapViewSettings.GetSettings(uid);
                if (settings != null)
                    CurrentSettings = settings;
            }

            XmlNode layersNode = globalNode.SelectSingleNode(C_WMS_LAYERS_XML_NAME);
            if (layersNode != null)
            {
                var layers = new ObservableCollection<WmsLayer>();
                foreach (XmlNode layerNode in layersNode.SelectNodes(C_ITEM_XML_NAME))
                    layers.Add(global::MapViewSettingsSerializer.RestoreWmsLayer(layerNode));
                m_mapWidget.SelectedWmsWidgetLayersList = layers;
            }
        }

        #endregion
    }
}
