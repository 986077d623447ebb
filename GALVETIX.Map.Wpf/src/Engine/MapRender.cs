/*
 * WPF renderer for the tile map. It paints into the DrawingContext from the control's render pass,
 * stacking world background, lower-zoom tiles, current tiles, bounding box, no-data text, custom
 * content, debug cross, zoom rectangle, globe grid, borders, ruler, tile counter and odometer in
 * that order, so later layers cover earlier ones. The base class does the tile math and calls the
 * overrides such as drawTile, drawTileZoom, drawWorldBackgroundImage and drawBoundingBox; these
 * receive the target as object and cast it. Tile updates and invalidations that arrive off the UI
 * thread are re-posted through the control's Dispatcher. Static members hold frozen drawing
 * resources and bulk-download state shared by every renderer.
 */
using GALVETIX.Common.Enums;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.UI.Download;
using GALVETIX.Map.Wpf.Properties;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using FormattedText = System.Windows.Media.FormattedText;

namespace GALVETIX.Map.Wpf.Engine
{
    public class MapRender : MapRenderBase
    {
        /// <summary>
        /// Runs once before first use. It needs Application.Current to exist, because it subscribes
        /// to Exit; it also loads the embedded earth image.
        /// </summary>
        static MapRender()
        {
            // The white 4 px dash and the black 2 px dash are both drawn on the zoom rectangle,
            // giving a two-tone outline.
            ZoomPen1 = new Pen(Brushes.White, 4);
            ZoomPen1.DashStyle = DashStyles.Dash;
            ZoomPen1.Freeze();

            ZoomPen2 = new Pen(Brushes.Black, 2);
            ZoomPen2.DashStyle = DashStyles.Dash;
            ZoomPen2.Freeze();

            BorderPen = new Pen(Brushes.Red, 1);
            BorderPen.Freeze();

            // A 10 % black fill shades the areas outside the world's left and right borders in
            // drawBorder.
            BorderBrush = new SolidColorBrush(Colors.Black);
            BorderBrush.Opacity = 0.1;
            BorderBrush.Freeze();

            GlobeGridPen = new Pen(Brushes.DarkBlue, 0.1);
            GlobeGridPen.Freeze();

            BoundingBoxPen = new Pen(Brushes.Chartreuse, 5);
            BoundingBoxPen.Freeze();

            m_transparentPen = new Pen(Brushes.Transparent, 1);
            m_transparentPen.Freeze();

            m_debugCenterPen = new Pen(Brushes.Yellow, 1);
            m_debugCenterPen.Freeze();

            m_debugTilePen = new Pen(Brushes.Blue, 1);
            m_debugTilePen.Freeze();

            Application.Current.Exit += Current_Exit;

            initBackgroundImage();

        }

        public static Pen ZoomPen1 { get; set; }
        public static Pen ZoomPen2 { get; set; }
        public static Pen BorderPen { get; set; }
        public static Pen GlobeGridPen { get; set; }
        public static Pen BoundingBoxPen { get; set; }
        public static Brush BorderBrush { get; set; }
        /// <summary>
        /// Built by setNoDataFormattedText. Because it is static, the first renderer to build it
        /// fills it for all renderers.
        /// </summary>
        public static FormattedText NoDataFormattedText { get; set; }


        private static Pen m_transparentPen;
        private static Pen m_debugCenterPen;
        private static Pen m_debugTilePen;

        private static BitmapSource m_worldBackgroundImage = null;

        /// <summary>
        /// Reads the embedded PNG from the assembly manifest. If the resource is missing or any
        /// exception occurs, the field stays null and drawWorldBackgroundImage draws nothing.
        /// OnLoad caching makes EndInit read the whole stream, so the stream can be disposed right
        /// after; Freeze allows the bitmap to be shared across threads.
        /// </summary>
        private static void initBackgroundImage()
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resources = assembly.GetManifestResourceNames();

                BitmapImage image = new BitmapImage();
                Stream fs = assembly.GetManifestResourceStream("GALVETIX.Map.Wpf.Images.TheEarh512.png");

                if (fs == null)
                    image = null;
                else
                {
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = fs;
                    image.EndInit();
                    image.Freeze();
                    fs.Dispose();
                }
                m_worldBackgroundImage = image;
            }
            catch
            {
                m_worldBackgroundImage = null;
            }
        }

        /// <summary>
        /// LCID of the culture NoDataFormattedText was last built for, so the text is rebuilt only
        /// when the culture changes.
        /// </summary>
        private static int currentCultureLCID = 0;

        private static void setNoDataFormattedText()
        {
            if (currentCultureLCID == System.Globalization.CultureInfo.CurrentCulture.LCID) return;
            NoDataFormattedText = new FormattedText(
                NoDataText,
                    System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface("Verdana"),
                    18,
                    Brushes.Red);

            currentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID;
        }

        private static void Current_Exit(object sender, ExitEventArgs e)
        {
        }

        private MapCounter m_MapCounter;
        public MapRuler m_ruler;


        /// <summary>
        /// The no-data text is prepared only when background tiles are shown. RenderMap draws it
        /// only if it is non-null.
        /// </summary>
        internal MapRender(MapControl mapControl)
        {
            MapControl = mapControl;
            if (MapControl.ShowBackgroundTiles)
            {
                setNoDataFormattedText();
            }

            CustomContents = new ObservableCollection<IMapCustomContent>();
            m_MapCounter = new MapCounter(this);
            m_ruler = new MapRuler(this);
            Odometer = new MapOdometer(this);
            ZoomRect = new Rect();
            // Empty means no zoom rectangle is drawn in RenderMap.
            ZoomRect = Rect.Empty;
            MapControl.SizeChanged += m_mapControl_SizeChanged;
            // Unload removes this subscription again; the Loaded handler re-adds it.
            TilesEngine.TileUpdated += TilesEngine_TileUpdated;
            MapControl.Unloaded += m_mapControl_Unloaded;
            MapControl.Loaded += m_mapControl_Loaded;

        }



        public override void ZoomToXY(int zoom, double x, double y)
        {
            base.ZoomToXY(zoom, x, y);
        }

        private void m_mapControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Unload();
        }

        private void m_mapControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps the handler attached once, even though the constructor already
            // subscribed and Loaded can fire again after Unloaded.
            TilesEngine.TileUpdated -= TilesEngine_TileUpdated;
            TilesEngine.TileUpdated += TilesEngine_TileUpdated;
        }

        private void m_mapControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The casts truncate fractional sizes, e.g. 800.6 becomes 800.
            Centre.ControlWidth = (int)MapControl.ActualWidth;
            Centre.ControlHeight = (int)MapControl.ActualHeight;
            Invalidate();
        }

        internal void Unload()
        {
            TilesEngine.TileUpdated -= TilesEngine_TileUpdated;
        }

        /// <summary>
        /// Called on the UI thread, it invalidates the tile directly. From any other thread it
        /// re-posts itself with the same tile through BeginInvoke, so the queued call passes the
        /// thread check. Exceptions are routed to onException rather than propagated to the tile
        /// engine.
        /// </summary>
        private void TilesEngine_TileUpdated(TileImageBase tile)
        {
            try
            {
                if (MapControl.Dispatcher.Thread == Thread.CurrentThread)
                {
                    InvalidateTile(tile);
                    return;
                }
                MapControl.Dispatcher.BeginInvoke(new TilesEngine.TileUpdatedHandler(TilesEngine_TileUpdated), tile);
            }
            catch (Exception ex)
            {
                onException(ex);
            }
        }


        public MapControl MapControl { get; private set; }
        public Rect ZoomRect { get; set; }
        public ObservableCollection<IMapCustomContent> CustomContents { get; set; }
        public MapOdometer Odometer { get; private set; }

        public bool ZoomChanging => m_zoomChanging;

        /// <summary>
        /// Returns false for null or for an item already in the collection (Contains uses
        /// equality); otherwise it adds the item and requests a redraw.
        /// </summary>
        public bool AddCustomContent(IMapCustomContent customContent)
        {
            if (customContent is null)
            {
                return false;
            }

            if (CustomContents.Contains(customContent))
            {
                return false;
            }

            CustomContents.Add(customContent);
            MapControl.InvalidateVisual();
            return true;
        }

        /// <summary>
        /// Mirror of AddCustomContent: false for null or an absent item, otherwise removes it and
        /// requests a redraw.
        /// </summary>
        public bool RemoveCustomContent(IMapCustomContent customContent)
        {
            if (customContent is null)
            {
                return false;
            }

            if (CustomContents.Contains(customContent) is false)
            {
                return false;
            }

            CustomContents.Remove(customContent);
            MapControl.InvalidateVisual();
            return true;
        }

        /// <summary>
        /// The whole pass runs under m_locker. drawTile sets m_imagePainted whenever it draws any
        /// bitmap; if none was drawn, the no-data text is centred instead. An exception stops the
        /// remaining layers, and its message is drawn at the top left.
        /// </summary>
        internal void RenderMap(DrawingContext drawingContext, DependencyObject mapWgt)
        { 
            using (var latch = m_locker.Lock())
            {
                try
                {
                    m_imagePainted = false; 

                    // Centre.Calculate must run before anything reads Centre's positions, borders
                    // or tile numbers.
                    Centre.Calculate();

                    // A transparent fill over the whole control makes the entire area hit-testable
                    // for mouse input in WPF, even where nothing else is drawn.
                    drawingContext.DrawRectangle(Brushes.Transparent, m_transparentPen, new Rect(0, 0, Centre.ControlWidth, Centre.ControlHeight));
                    if (MapControl.ShowBackgroundTiles)
                    {
                        paintWorldBackground(drawingContext);
                    }

                    if (Flags.ShowLowerTilesBackground
                        &&
                        MapControl.ShowBackgroundTiles)
                        paintZoomBackgroundIfNecessary(drawingContext);

                    if (MapControl.ShowBackgroundTiles)
                        paintTiles(drawingContext);

                    if (Flags.ShowBoundingBox)
                    {
                        paintBoundingBox(drawingContext);
                    }

                    m_redownloadTiles = false;
                    if (m_imagePainted == false && NoDataFormattedText != null && MapControl.ShowBackgroundTiles == true)
                    {
                        setNoDataFormattedText();
                        // Centring example: a 200 px wide text with ControlCentreX 400 is drawn
                        // from x = 300.
                        drawingContext.DrawText(NoDataFormattedText, new Point(Centre.ControlCentreX - NoDataFormattedText.Width / 2, Centre.ControlCentreY - NoDataFormattedText.Height / 2));
                    }

                    drawCustom(drawingContext, mapWgt);

                    if (Flags.ShowDebug)
                    {
                        drawDebug(drawingContext);
                    }

                    if (ZoomRect.IsEmpty == false)
                    {
                        drawingContext.DrawRectangle(Brushes.Transparent, ZoomPen1, ZoomRect);
                        drawingContext.DrawRectangle(Brushes.Transparent, ZoomPen2, ZoomRect);
                    }


                    if (Flags.ShowGlobeGrid)
                    {
                        drawGlobeGrid(drawingContext);
                    }

                    if (Flags.ShowBorders)
                    {
                        drawBorder(drawingContext);
                    }
                    if (Flags.ShowRuler)
                    {
                        m_ruler.Draw(drawingContext);
                    }
                    m_MapCounter.Draw(drawingContext);
                    // The odometer is drawn last, over all other layers, and only in odometer
                    // mode.
                    if (m_isOdometerMode)
                    {
                        Odometer.Draw(drawingContext);
                    }

                }
                catch (Exception ex)
                {
                    drawException(drawingContext, ex);
                }
                finally
                {
                }
            }
        }

        protected override void setTilesCounter(int count)
        {
            m_MapCounter.Count = count;
        }

        /// <summary>
        /// Both events are raised with a null sender and EventArgs.Empty.
        /// </summary>
        public static event EventHandler EndBulkDownload;
        public static event EventHandler StartBulkDownload;


        public static void ThrowEventEndBulkDownload()
        {
            if (EndBulkDownload is not null)
            {
                EndBulkDownload(null, EventArgs.Empty);
            }
        }

        public static void ThrowEventStartBulkDownload()
        {
            if (StartBulkDownload is not null)
            {
                StartBulkDownload(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set here whenever a bulk download window is opened; while it is non-null, bulkDownload
        /// refuses to start another download.
        /// </summary>
        public static BulkDownloaderWindow ActiveBulkDownloadWindow { get; set; }
        
        public static int               BulkDownloadStartCounter { get; set; }

        /// <summary>
        /// Stores the region on MapControl.Task before any check, so the task's region changes even
        /// when a check below refuses. In order, it refuses when a download window is open, when
        /// offline, when either corner is undefined, or when BulkDownloadsManager is already in
        /// progress; otherwise it opens a window with longitudes first, then latitudes.
        /// </summary>
        protected override void bulkDownload(GeoPoint geoPoint1, GeoPoint geoPoint2)
        {
            MapControl.Task.SetRegion(geoPoint1.Longitude, geoPoint2.Longitude, geoPoint1.Latitude, geoPoint2.Latitude);

            if (ActiveBulkDownloadWindow is not null)
            {
                // A minimized or normal window becomes Normal, and a maximized window stays
                // maximized.
                if (ActiveBulkDownloadWindow.WindowState != System.Windows.WindowState.Maximized)
                    ActiveBulkDownloadWindow.WindowState = System.Windows.WindowState.Normal;

                ActiveBulkDownloadWindow.Activate();
                GALVETIX.Common.Base.MessageBox.ShowMessage(Resources.txtDownloadProcessAlreadyRunning, Downloader_Loca.Title, EnumMsgIcons.msg_error, EnumMessageDialogMode.OkOnly, EnumMsgBtns.OK, this);

                // Brings the existing window forward again after the message box returns.
                if (ActiveBulkDownloadWindow.WindowState != System.Windows.WindowState.Maximized)
                    ActiveBulkDownloadWindow.WindowState = System.Windows.WindowState.Normal;
                ActiveBulkDownloadWindow.Activate();
                return;
            }

            if (Environment.IsOffline)
            {
                GALVETIX.Common.Base.MessageBox.ShowMessage(Resources.txtOfflineMapDoesNotSupportDownloading, Downloader_Loca.Title, EnumMsgIcons.msg_error, EnumMessageDialogMode.OkOnly, EnumMsgBtns.OK, this);
                return;
            }

            if (!(geoPoint1.IsDefined && geoPoint2.IsDefined))
            {
                GALVETIX.Common.Base.MessageBox.ShowMessage(Downloader_Loca.WrongRegion, Downloader_Loca.Title, EnumMsgIcons.msg_information, EnumMessageDialogMode.OkOnly, EnumMsgBtns.OK, this);
                return;
            }

            if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
            {
                GALVETIX.Common.Base.MessageBox.ShowMessage(Resources.txtDownloadProcessAlreadyRunning, Downloader_Loca.Title, EnumMsgIcons.msg_error, EnumMessageDialogMode.OkOnly, EnumMsgBtns.OK, this);
                return;
            }
            
            var wnd = new BulkDownloaderWindow(MapControl.Map, geoPoint1.Longitude, geoPoint2.Longitude, geoPoint1.Latitude, geoPoint2.Latitude);
            ActiveBulkDownloadWindow = wnd;
            BulkDownloadStartCounter++;
            // GetParentWindow returns null when the control has no Window ancestor, which leaves
            // the window unowned.
            wnd.Owner = GetParentWindow(MapControl);
            wnd.Show();
        }

        

        /// <summary>
        /// The GPS group list is cleared before every pass, so custom content rebuilds it while
        /// drawing. Each item's exception is caught and drawn, so one failing item does not stop
        /// the others.
        /// </summary>
        private void drawCustom(DrawingContext drawingContext, DependencyObject mapWgt)
        {
            GpsMonitoring.Groupper.Groups.Clear();
            foreach (var custom in CustomContents)
            {
                try
                {
                    custom.Draw(this, drawingContext, mapWgt);
                }
                catch (Exception ex)
                {
                    drawException(drawingContext, ex);
                }
            }
        }



        /// <summary>
        /// Reports the exception through onException, then writes its message in red at (1,1),
        /// wrapped to the control width. If drawing is not a DrawingContext, the cast throws, and
        /// the empty catch swallows that exception and any other.
        /// </summary>
        protected override void drawException(Object drawing, Exception exception)
        {
            try
            {
                onException(exception);
                var formattedExceptionText = new FormattedText
                    (
                    exception.Message,
                    System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface("Verdana"),
                    16,
                    Brushes.Red
                    );
                formattedExceptionText.MaxTextWidth = Centre.ControlWidth;
                ((DrawingContext)drawing).DrawText( formattedExceptionText, new Point(1, 1));
            }
            catch
            {

            }
        }
        public void DrawException(Object drawing, Exception exception)
        {
            drawException(drawing, exception);
        }



        /// <summary>
        /// x and y are tile offsets from the central tile. Example: tileSize 256 and x = -1 put the
        /// rect 256 px left of CentralTilePosX and request tile GlobalTileNumX-1. While the zoom is
        /// changing, files are read synchronously unless Flags.ReadFilesAsynch forces asynchronous
        /// reads.
        /// </summary>
        protected override TileImageBase drawTile (Object drawing, int x, int y, int tileSize)
        {
            Rect rc = new Rect(Centre.CentralTilePosX + (tileSize * x), Centre.CentralTilePosY + (tileSize * y), tileSize, tileSize);
            bool readFileAsynch = true;
            if (m_zoomChanging is true)
                readFileAsynch = false;

            if (Flags.ReadFilesAsynch)
                readFileAsynch = true;

            var drawingContext = drawing as DrawingContext;

            return drawTile (drawingContext, rc, Centre.Zoom, Centre.GlobalTileNumX + x, Centre.GlobalTileNumY + y, readFileAsynch);
        }

        /// <summary>
        /// Only the row number is range-checked here: rows outside 0..maxTileNum-1 return null
        /// without drawing. A tile with a stored exception is drawn as a white box with the error
        /// text; either way m_imagePainted is set, which suppresses the no-data text. The tile is
        /// returned even when it has no bitmap yet.
        /// </summary>
        private TileImage drawTile(DrawingContext drawingContext, Rect rect, int zoom, int tileNumX, int tileNumY, bool readFileAsynch)
        {

            int maxTileNum = TilesCalculator.GetMaxTileNum(zoom);

            if (tileNumY < 0 || tileNumY >= maxTileNum)
                return null;

            if (getTile( zoom, tileNumX, tileNumY, readFileAsynch) is TileImage t)
            {

                var bmpSource = t.GetImage();
                if (bmpSource != null)
                {
                    if (t.HasException)
                    {
                        var formattedExceptionText = new FormattedText
                            (
                            t.LastException.Message,
                            System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight,
                            new Typeface("Verdana"),
                            12,
                            Brushes.Red
                            );
                        formattedExceptionText.MaxTextWidth = rect.Width;
                        drawingContext.DrawRectangle(Brushes.White, null, rect);
                        drawingContext.DrawText(formattedExceptionText, new Point(rect.X, rect.Y));
                    }
                    else
                    {
                        drawingContext.DrawImage(bmpSource, rect);
                    }

                    if (Flags.ShowDebug)
                    {
                        drawingContext.DrawRectangle(Brushes.Transparent, m_debugTilePen, rect);
                    }
                    m_imagePainted = true;
                }

                return t;
            }

            return null;
        }

        public override TileParametersBase CreateileParameters(MapEnvironment environment, int zoom, int tileX, int tileY)
        {
            return new TileParameters(environment, zoom, tileX, tileY);
        }

        /// <summary>
        /// Paints a tile from another zoom level as background, shifted by a fraction of a tile.
        /// Example: tileSize 256 and divisorX 0.5 shift it 128 px left. The (int) cast truncates
        /// toward zero. Files are always read synchronously here.
        /// </summary>
        protected override void drawTileZoom(Object drawing, int zoom, int x, int y, int tileSize, int centralTileNumX, int centralTileNumY, double divisorX, double divisorY)
        {
            var drawingContext = (DrawingContext)drawing;
            int angle = tileSize;
            Rect rc = new Rect(Centre.CentralTilePosX + (tileSize * x) - (int)(tileSize * divisorX), Centre.CentralTilePosY + (tileSize * y) - (int)(tileSize * divisorY), angle, angle);
            drawTile(drawingContext, rc, zoom, centralTileNumX + x, centralTileNumY + y, false);
        }

        /// <summary>
        /// Draws red vertical lines at the world's left and right edges and shades the areas beyond
        /// them between the top and bottom borders.
        /// </summary>
        private void drawBorder(DrawingContext drawingContext)
        {
            if (!Centre.BorderIsVisible) return;

            drawingContext.DrawLine(BorderPen, new Point(Centre.LeftBorderX, Centre.TopBorderY), new Point(Centre.LeftBorderX, Centre.BottomBorderY));
            drawingContext.DrawLine(BorderPen, new Point(Centre.RightBorderX, Centre.TopBorderY), new Point(Centre.RightBorderX, Centre.BottomBorderY));

            drawingContext.DrawRectangle(BorderBrush, m_transparentPen, new Rect(0, Centre.TopBorderY, Centre.LeftBorderX, Centre.BottomBorderY - Centre.TopBorderY));
            drawingContext.DrawRectangle(BorderBrush, m_transparentPen, new Rect(Centre.RightBorderX, Centre.TopBorderY, Centre.ControlWidth - Centre.RightBorderX, Centre.BottomBorderY - Centre.TopBorderY));
        }

        /// <summary>
        /// Draws the prime meridian, the 180° meridian and the equator, each only when it falls
        /// strictly inside the control; x is reused for the equator's y position.
        /// </summary>
        private void drawGlobeGrid(DrawingContext drawingContext)
        {
            double x;

            x = Centre.LongitudeToX(0);
            if (x > 0 && x < Centre.ControlWidth)
            {
                drawingContext.DrawLine(GlobeGridPen, new Point(x, Centre.TopBorderY), new Point(x, Centre.BottomBorderY));
            }
            x = Centre.LongitudeToX(180);
            if (x > 0 && x < Centre.ControlWidth)
            {
                drawingContext.DrawLine(GlobeGridPen, new Point(x, Centre.TopBorderY), new Point(x, Centre.BottomBorderY));
            }
            x = Centre.LatitudeToY(0);
            if (x > 0 && x < Centre.ControlHeight)
            {
                drawingContext.DrawLine(GlobeGridPen, new Point(0, x), new Point(Centre.ControlWidth, x));
            }
        }

        /// <summary>
        /// Same thread marshalling as TilesEngine_TileUpdated: invalidates directly on the UI
        /// thread, otherwise queues a call to itself. A null MapControl does nothing.
        /// </summary>
        public override void Invalidate()
        {
            try
            {
                if (MapControl is null)
                {
                    return;
                }

                if (MapControl.Dispatcher.Thread == Thread.CurrentThread)
                {
                    MapControl.InvalidateVisual();
                    return;
                }

                MapControl.Dispatcher.BeginInvoke(new System.Action(() => { this.Invalidate(); }));
            }
            catch (Exception ex)
            {
                onException(ex);
            }
        }

        /// <summary>
        /// Truncates the WPF coordinates to whole pixels before converting.
        /// </summary>
        public GeoPoint PointToGeo(Point point)
        {
            return PointToGeo((int)point.X, (int)point.Y);
        }


        /// <summary>
        /// Draws nothing when the embedded image failed to load; drawing errors are shown as text
        /// through drawException.
        /// </summary>
        protected override void drawWorldBackgroundImage(Object drawing, int x, int y, int width, int height)
        {
            try
            {
                if (m_worldBackgroundImage == null)
                    return;

                Rect rc = new Rect(x, y, width, height);

                ((DrawingContext)drawing).DrawImage(m_worldBackgroundImage, rc);

            }
            catch (Exception ex)
            {
                drawException(drawing, ex);
            }
        }

        /// <summary>
        /// Expects x2 &gt;= x1 and y2 &gt;= y1, because Rect throws on a negative width or height.
        /// </summary>
        protected override void drawBoundingBox(Object drawing, int x1, int y1, int x2, int y2)
        {
            var drawingContext = drawing as DrawingContext;
            Rect rc = new Rect(x1, y1, x2 - x1, y2 - y1);
            drawingContext.DrawRectangle(Brushes.Transparent, BoundingBoxPen, rc);
        }

        /// <summary>
        /// Yellow cross through the control centre, drawn only when Flags.ShowDebug is set.
        /// </summary>
        private void drawDebug(DrawingContext drawingContext)
        {
            drawingContext.DrawLine(m_debugCenterPen, new Point(Centre.ControlCentreX, 0), new Point(Centre.ControlCentreX, Centre.ControlHeight));
            drawingContext.DrawLine(m_debugCenterPen, new Point(0, Centre.ControlCentreY), new Point(Centre.ControlWidth, Centre.ControlCentreY));
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the first Window ancestor, or null at
        /// the root.
        /// </summary>
        public static Window GetParentWindow(DependencyObject child)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            if (parent == null)
                return null;

            Window result = parent as Window;
            if (result != null)
                return result;

            return GetParentWindow(parent);
        }

        internal void OnException(Exception ex)
        {
            this.onException(ex);
        }
    }
}
