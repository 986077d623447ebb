/*
 * Forms the common base for map layers that draw onto a map render. Draw calls the subclass's
 * OnDraw and then clears the dirty flag, while setting HasChanges raises NeedRedrawEventHandler to
 * ask for a repaint. Static helpers translate the visible part of the map into pixel and
 * geographic rectangles. Other helpers snapshot a WPF element into a frozen bitmap, using either a
 * fresh render target or render targets cached per pixel size.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
    using GALVETIX.Map.Common.Tiles;
    using GALVETIX.Map.Wpf.Engine;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Renderer base class.
    /// </summary>
    public abstract class Renderer : IRenderer, IMapCustomContent, INotifyPropertyChanged
    {
        /// <summary>
        /// Render targets reused by GetBitmapCached, keyed by integer pixel width and height and
        /// shared by every Renderer; entries are only ever added, so one target stays alive per
        /// distinct size.
        /// </summary>
        private static readonly Dictionary<(int Width, int Height), RenderTargetBitmap> c_renderers = new Dictionary<(int Width, int Height), RenderTargetBitmap>();

        private bool m_hasChanges;

        /// <summary>
        /// Initializes a new instance of the <see cref="Renderer"/> class.
        /// </summary>
        protected Renderer()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether map needs to be refreshed.
        /// </summary>
        public bool HasChanges
        {
            get => m_hasChanges;
            // Raises NeedRedrawEventHandler only on a false-to-true change, so repeated requests
            // before the next Draw coalesce into one event; setting false never raises it.
            set
            {
                if (m_hasChanges != value)
                {
                    m_hasChanges = value;
                    if (m_hasChanges)
                    {
                        NeedRedrawEventHandler?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler NeedRedrawEventHandler;

        /// <summary>
        /// Draw.
        /// </summary>
        /// <param name="mapRender">Map render.</param>
        /// <param name="drawingContext">Drawing Context.</param>
        /// <param name="obj">Object.</param>
        public void Draw(MapRender mapRender, DrawingContext drawingContext, object obj = null)
        {
            OnDraw(mapRender, drawingContext, obj);
            // Reset after OnDraw so the next HasChanges = true raises a redraw again; a request
            // made during OnDraw still raises its event, but its flag is cleared here.
            HasChanges = false;
        }

        /// <summary>
        /// On draw.
        /// </summary>
        /// <param name="mapRender">Map render.</param>
        /// <param name="drawingContext">Drawing Context.</param>
        /// <param name="obj">Object.</param>
        public abstract void OnDraw(MapRender mapRender, DrawingContext drawingContext, object obj = null);

        /// <summary>
        /// Get Visible Geo Rectangles.
        /// </summary>
        /// <param name="mapRender">Map render.</param>
        /// <returns>List of Rectangle.</returns>
        protected static List<Rect> GetVisibleGeoRects(MapRender mapRender)
        {
            // Splits the visible area into geographic rectangles that don't cross the prime
            // meridian, the antimeridian or the equator; longitudes and latitudes are collected as
            // consecutive pairs, each pair one interval, and every latitude interval is combined
            // with every longitude interval.
            List<Rect> rects = new List<Rect>();
            List<double> xGeos = new List<double>();
            List<double> yGeos = new List<double>();

            double totalWidth = mapRender.MapControl.ActualWidth;
            double totalHeight = mapRender.MapControl.ActualHeight;

            // Pixel bounds of the visible map, clamped to the control: a border inside the control
            // is moved one pixel inward, otherwise the control edge is used.
            double x0 = mapRender.Centre.LeftBorderX > 0 ? mapRender.Centre.LeftBorderX + 1 : 0;
            double y0 = mapRender.Centre.TopBorderY > 0 ? mapRender.Centre.TopBorderY + 1 : 0;

            double x1 = mapRender.Centre.RightBorderX < totalWidth ? mapRender.Centre.RightBorderX - 1 : totalWidth;
            double y1 = mapRender.Centre.BottomBorderY < totalHeight ? mapRender.Centre.BottomBorderY - 1 : totalHeight;

            Map.Common.Geometric.GeoPoint geoP0 = mapRender.PointToGeo(x0, y0);
            Map.Common.Geometric.GeoPoint geoP1 = mapRender.PointToGeo(x1, y1);

            xGeos.Add(geoP0.Longitude);

            // check xs crossed 0, 180
            Map.Common.Geometric.TilePointInt point0 = mapRender.GeoToPoint(0, 0);
            Map.Common.Geometric.TilePointInt point180 = mapRender.GeoToPoint(0, 180);

            // A meridian counts as crossed only when its pixel X lies strictly between the bounds.
            bool isZeroVisibleX = x0 < point0.X && point0.X < x1;
            bool isAntimeridianVisibleX = x0 < point180.X && point180.X < x1;

            // Each split ends one interval and starts the next: 0 then 0 at the prime meridian,
            // 180 then -180 at the antimeridian.
            if (isZeroVisibleX && !isAntimeridianVisibleX)
            {
                xGeos.Add(0);
                xGeos.Add(0);
            }

            if (isZeroVisibleX & isAntimeridianVisibleX)
            {
                // Example: bounds 0 to 800 px with the prime meridian at 300 and the antimeridian
                // at 700 give [lon0, 0, 0, 180, -180, lon1], i.e. intervals lon0..0, 0..180 and
                // -180..lon1; the else branch orders the splits the other way round.
                if (point0.X < point180.X)
                {
                    xGeos.Add(0);
                    xGeos.Add(0);

                    xGeos.Add(180);
                    xGeos.Add(-180);
                }
                else
                {
                    xGeos.Add(180);
                    xGeos.Add(-180);

                    xGeos.Add(0);
                    xGeos.Add(0);
                }
            }

            if (!isZeroVisibleX & isAntimeridianVisibleX)
            {
                xGeos.Add(180);
                xGeos.Add(-180);
            }

            xGeos.Add(geoP1.Longitude);

            // check y crossed 0
            yGeos.Add(geoP0.Latitude);
            Map.Common.Geometric.TilePointInt pointY0 = mapRender.GeoToPoint(0, 0);
            // The equator split works the same way: [lat0, 0, 0, lat1] gives two latitude
            // intervals when the equator's pixel Y lies strictly inside the bounds.
            if (y0 < pointY0.Y && pointY0.Y < y1)
            {
                yGeos.Add(0);
                yGeos.Add(0);
            }

            yGeos.Add(geoP1.Latitude);

            // Outer loop over latitude pairs, inner over longitude pairs, so the example above
            // with the equator visible yields six rectangles row by row; X holds longitude, Y
            // latitude, and Rect orders each pair so the size is non-negative.
            for (int yIndex = 0; yIndex < yGeos.Count; yIndex += 2)
            {
                for (int xIndex = 0; xIndex < xGeos.Count; xIndex += 2)
                {
                    Rect rect = new Rect(new Point(xGeos[xIndex + 0], yGeos[yIndex + 0]), new Point(xGeos[xIndex + 1], yGeos[yIndex + 1]));
                    rects.Add(rect);
                }
            }

            return rects;
        }

        /// <summary>
        /// Get Visible Rect.
        /// </summary>
        /// <param name="mapRenderer">Map Render.</param>
        /// <returns>Rectangle.</returns>
        protected static Rect GetVisibleRect(MapRender mapRenderer)
        {
            // Unlike GetVisibleGeoRects, the Centre borders are used as they are, without clamping
            // or the one-pixel inset.
            return new Rect(
                new Point(mapRenderer.Centre.LeftBorderX, mapRenderer.Centre.TopBorderY),
                new Point(mapRenderer.Centre.RightBorderX, mapRenderer.Centre.BottomBorderY));
        }

        /// <summary>
        /// Get Bitmap.
        /// </summary>
        /// <param name="cc">Canvas.</param>
        /// <param name="dpi">Dot.</param>
        /// <returns>Bitmap.</returns>
        internal static CroppedBitmap GetBitmap(FrameworkElement cc, DpiScale dpi)
        {
            // Side Effect
            cc.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Measuring with unlimited space and arranging at the desired size gives the element
            // an actual size even outside a visual tree, and changes its layout as a side effect.
            cc.Arrange(new Rect(0, 0, cc.DesiredSize.Width, cc.DesiredSize.Height));

            // Sizes are truncated to whole pixels, so an element less than one pixel wide or high
            // returns null.
            int actualWidth = (int)cc.ActualWidth;
            int actualHeight = (int)cc.ActualHeight;

            if (actualWidth == 0 || actualHeight == 0)
            {
                return null;
            }

            var renderer = new RenderTargetBitmap(actualWidth, actualHeight, dpi.DpiScaleX, dpi.DpiScaleY, PixelFormats.Default);
            renderer.Render(cc);

            var result = new CroppedBitmap(renderer, new Int32Rect(0, 0, actualWidth, actualHeight));
            result.Freeze();

            return result;
        }

        /// <summary>
        /// Get Bitmap Cached.
        /// </summary>
        /// <param name="cc">Canvas.</param>
        /// <param name="dpi">Dot.</param>
        /// <returns>Bitmap.</returns>
        internal static CroppedBitmap GetBitmapCached(FrameworkElement cc, DpiScale dpi)
        {
            // Side Effect
            cc.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            cc.Arrange(new Rect(0, 0, cc.DesiredSize.Width, cc.DesiredSize.Height));

            int actualWidth = (int)cc.ActualWidth;
            int actualHeight = (int)cc.ActualHeight;

            if (actualWidth == 0 || actualHeight == 0)
            {
                return null;
            }

            // A target of the same size is cleared before reuse so content from the previous call
            // doesn't remain under the new render.
            if (!c_renderers.ContainsKey((actualWidth, actualHeight)))
            {
                c_renderers.Add((actualWidth, actualHeight), new RenderTargetBitmap(actualWidth, actualHeight, dpi.DpiScaleX, dpi.DpiScaleY, PixelFormats.Default));
            }
            else
            {
                c_renderers[(actualWidth, actualHeight)].Clear();
            }

            c_renderers[(actualWidth, actualHeight)].Render(cc);

            // The pixels are copied out because the shared target is cleared and redrawn by the
            // next call of the same size; the returned bitmap keeps its own buffer.
            var result = Copy(new CroppedBitmap(c_renderers[(actualWidth, actualHeight)], new Int32Rect(0, 0, actualWidth, actualHeight)));
            result.Freeze();

            return result;
        }

        private static CroppedBitmap Copy(BitmapSource source)
        {
            // Stride is bytes per row: for a 32-bit format 100 pixels wide, 100 * 4 = 400 bytes,
            // and the buffer holds that for every row.
            int sourceStride = source.PixelWidth * (source.Format.BitsPerPixel / 8);
            byte[] pixels = new byte[sourceStride * source.PixelHeight];
            source.CopyPixels(pixels, sourceStride, 0);

            var wb = new WriteableBitmap(source.PixelWidth, source.PixelHeight, source.DpiX, source.DpiY, source.Format, null);
            wb.WritePixels(new Int32Rect(0, 0, source.PixelWidth, source.PixelHeight), pixels, sourceStride, 0);
            return new CroppedBitmap(wb, new Int32Rect(0, 0, source.PixelWidth, source.PixelHeight));
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// On property changed.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Set Field.
        /// </summary>
        /// <param name="field">Field.</param>
        /// <param name="value">Value.</param>
        /// <param name="propertyName">Property name.</param>
        /// <typeparam name="T">Type.</typeparam>
        /// <returns>Set field.</returns>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false and raises nothing when the default equality comparer finds the value
            // unchanged; otherwise stores it and notifies with the calling property's name.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
