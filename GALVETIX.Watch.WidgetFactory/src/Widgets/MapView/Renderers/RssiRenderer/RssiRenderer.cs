/*
 * Draws RSSI measurement cells from a set of RssiRectCollection objects as filled squares on a WPF
 * map, and keeps what it drew for hit testing. Callers register collections with Add and Remove.
 * OnDraw then takes the set's lock, picks a symbol size for the current zoom, and keeps only cells
 * inside the visible geo regions. It collapses cells that share a position and colour, then paints
 * each one either with an RSSI-driven alpha or with a colour from a range set. The minimum
 * on-screen cell side comes from the virtual screen area and the rect count limit, and changing
 * that limit resets the per-zoom cache and the collection caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Common.Helpers;
using GALVETIX.Lock;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
    /// <summary>
    /// State is split between the registered collections in m_data and the results of the last
    /// OnDraw. Hit testing and the rect queries read those results without laying the cells out
    /// again.
    /// </summary>
    public class RssiRenderer : Renderer, IObjectsRenderer<IMonitoringObject, RssiRectCollection>, IObjectsRenderer, IRenderPerfMon
    {
        #region Dependency properties

        /// <summary>
        /// Smallest on-screen cell side in pixels, set by CalcMinRectSize. FindSymbolSizeForCentre
        /// turns this many pixels into a ground distance to pick the symbol size.
        /// </summary>
        private int m_minRectSize;

        #endregion

        #region Private fields

        /// <summary>
        /// Registered collections. Reads and writes go through m_data.Lock(), except MapObjects
        /// (and so HasData and HasNotLoadedObjects) and the two debug methods.
        /// </summary>
        private HashSet<RssiRectCollection> m_data = new HashSet<RssiRectCollection>();

        /// <summary>
        /// Cells painted by the last OnDraw, one per position and colour. Each draw replaces this
        /// with a new list, which hit testing and GetCurrentRects read.
        /// </summary>
        private List<(RssiRect rect, RssiRectCollection obj)> m_lastDrawn = new List<(RssiRect rect, RssiRectCollection obj)>();
        /// <summary>
        /// Every visible cell the last OnDraw considered before collapsing (only intersecting cells
        /// in intersection mode). Null until the first enabled draw.
        /// </summary>
        private List<(RssiRect rect, RssiRectCollection obj)> m_lastPseudoVisible;

        /// <summary>
        /// Frozen brushes for the old-style path, keyed by the final colour including its fixed
        /// alpha, so each range colour is built once.
        /// </summary>
        private Dictionary<Color, Brush> m_oldStyleRssiBrushesCache = new Dictionary<Color, Brush>();

        /// <summary>
        /// Number of cells painted by the last OnDraw; zero while the renderer is disabled. The
        /// perf overlay shows it.
        /// </summary>
        private int m_lastDrawnCount;


        /// <summary>
        /// Read by the instance field initialiser, so changing it affects only instances created
        /// afterwards.
        /// </summary>
        public static int RectsCountLimitDefault = 10000;
        /// <summary>
        /// Target count of visible cells. The setter may lower it so that the minimum cell side
        /// stays at or above MinRectSizeLimit.
        /// </summary>
        private int m_visibleRectsCountLimit = RectsCountLimitDefault;

        /// <summary>
        /// Smallest allowed on-screen cell side in pixels. CalcMinRectSize clamps to it.
        /// </summary>
        private int m_minRectSizeLimit = 5;

        /// <summary>
        /// Colour ranges for old-style rendering, starting from the default RSSI range set.
        /// </summary>
        private RangeSetVm m_rangeSet = new RangeSetVm(global::GALVETIX.Watch.Objects.Config.Ranges.RangeSet.GetDefaultRssiRangeSet());

        /// <summary>
        /// Symbol size per zoom level, filled lazily by FindSymbolSizeForCurrentZoom and cleared
        /// when the count limit changes.
        /// </summary>
        private Dictionary<int, int> m_symbolSizeFromZoomCache = new Dictionary<int, int>();

        private bool m_enabled;

        private bool m_showOnlyIntersections;

        private bool m_oldStyleRender;

        #endregion


        #region Public properties

        public bool HasData
        {
            // True when any registered collection is loaded. It is evaluated on the snapshot that
            // MapObjects returns.
            get { return MapObjects.Any(x => x.Loaded); }
        }

        public bool HasNotLoadedObjects
        {
            get { return MapObjects.Any(x => x.Show && !x.Loaded); }
        }

        public IEnumerable<RssiRectCollection> MapObjects
        {
            // Copies the set into a new list without taking its lock and wraps it read-only, so
            // the returned sequence does not change when Add or Remove run later.
            get { return m_data.ToList().AsReadOnly(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                // Equal values return early, so HasChanges and the notification fire only on a
                // real change.
                if (value == m_enabled) { return; }

                m_enabled = value;
                HasChanges = true;

                OnPropertyChanged();
            }
        }

        public bool ShowOnlyIntersections
        {
            get { return m_showOnlyIntersections; }
            set
            {
                if (value == m_showOnlyIntersections) { return; }

                m_showOnlyIntersections = value;
                HasChanges = true;

                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Максимальное количество отрисовываемых прямоугольников
        /// </summary>
        public int RectsCountLimit
        {
            get => m_visibleRectsCountLimit;
            set
            {
                if (m_visibleRectsCountLimit != value)
                {
                    m_visibleRectsCountLimit = value;

                    // Сбрасываем кэш для пересчета зон видимости
                    m_symbolSizeFromZoomCache.Clear();
                    // Collection caches are cleared under the same lock OnDraw takes, so the reset
                    // and a draw do not interleave.
                    using (m_data.Lock())
                    {
                        foreach (var rectCollection in m_data)
                        {
                            rectCollection.ClearCache();
                        }
                    }

                    // The field is passed by ref, so CalcMinRectSize may overwrite the value just
                    // stored with a smaller count. RectsCountLimit can then read back less than
                    // was set: on a 1920×1080 virtual screen, setting 100000 stores 41472.
                    m_minRectSize = CalcMinRectSize(ref m_visibleRectsCountLimit);
                    
                    OnPropertyChanged();
                    HasChanges = true;
                }
            }
        }

        public int MinRectSizeLimit
        {
            get => m_minRectSizeLimit;
            set
            {
                if (m_minRectSizeLimit != value)
                {
                    m_minRectSizeLimit = value;

                    var systemLimit = RectsCountLimit;
                    // Zeroing the backing field makes RectsCountLimit's equality check see a
                    // change. The setter below then reruns CalcMinRectSize with the new minimum
                    // and clears the caches, even though the count itself is unchanged.
                    m_visibleRectsCountLimit = 0;
                    RectsCountLimit = systemLimit;

                    OnPropertyChanged();
                }
            }
        }

        public RangeSetVm RangeSet
        {
            get => m_rangeSet;
            set
            {
                // HasChanges is raised only when SetField reports true.
                if (SetField(ref m_rangeSet, value))
                {
                    HasChanges = true;
                }
            }
        }

        public bool OldStyleRender
        {
            get => m_oldStyleRender;
            set
            {
                if (SetField(ref m_oldStyleRender, value))
                {
                    HasChanges = true;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A collection already in the set returns false and its subscriptions are left alone. A
        /// null entry can be added, since HashSet accepts null, but it gets no subscriptions.
        /// </summary>
        public bool Add(RssiRectCollection obj)
        {
            using (m_data.Lock())
            {
                var result = m_data.Add(obj);

                if (result)
                {
                    if (obj != null)
                    {
                        // The handler is removed before it is added, so a collection never holds
                        // it twice.
                        obj.PropertyChanged -= ObjOnPropertyChanged;
                        obj.PropertyChanged += ObjOnPropertyChanged;
                    }

                    // The collection's monitoring object state is watched as well, so a state
                    // change also marks the renderer dirty.
                    if (obj?.Object?.State != null)
                    {
                        obj.Object.State.PropertyChanged -= ObjOnPropertyChanged;
                        obj.Object.State.PropertyChanged += ObjOnPropertyChanged;
                    }
                }

                return result;
            }
        }

        private void ObjOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            HasChanges = true;
        }

        public bool BringToFront(object obj)
        {
            return BringToFront(obj as RssiRectCollection);
        }

        /// <summary>
        /// Handlers are detached even when the collection is not in the set. The return value says
        /// whether it was actually removed.
        /// </summary>
        public bool Remove(RssiRectCollection obj)
        {
            using (m_data.Lock())
            {
                if (obj != null)
                {
                    obj.PropertyChanged -= ObjOnPropertyChanged;
                }

                if (obj?.Object?.State != null)
                {
                    obj.Object.State.PropertyChanged -= ObjOnPropertyChanged;
                }
                return m_data.Remove(obj);
            }
        }

        /// <summary>
        /// Always returns false; z-order is never changed.
        /// </summary>
        public bool BringToFront(RssiRectCollection obj)
        {
            return false;
        }

        /// <summary>
        /// Untyped hit test. It yields the (rect, collection) tuples whose last screen rect
        /// contains the point, not the collections, so one collection can appear several times.
        /// </summary>
        IEnumerable IObjectsRenderer.GetObjectsUnderPoint(Point point)
        {
            return m_lastDrawn.Where(x => x.rect.HasLastRect && x.rect.LastRect().Contains(point));
        }

        /// <summary>
        /// Typed hit test over the cells of the last OnDraw, reduced to distinct collections. It
        /// reflects the previous frame until the next draw.
        /// </summary>
        public IEnumerable<RssiRectCollection> GetObjectsUnderPoint(Point point)
        {
            return m_lastDrawn.Where(x => x.rect.HasLastRect && x.rect.LastRect().Contains(point)).Select(x => x.obj).Distinct();
        }

        public RssiRectCollection GetObjectWithData(IMonitoringObject monObj)
        {
            using (m_data.Lock())
            {
                // Returns the first collection whose Object equals monObj, or null when none does.
                return m_data.FirstOrDefault(x => x.Object == monObj);
            }
        }

        public IEnumerable<(RssiRectCollection obj, RssiRect rect)> GetCurrentRects()
        {
            // Reorders each tuple to (collection, rect).
            return m_lastDrawn.Select(x => (x.obj, x.rect));
        }

        /// <summary>
        /// Returns every visible cell from the last draw, including those GroupByColor collapsed
        /// away. Each undrawn cell first gets the screen rect of a drawn cell at the same position,
        /// so it hit-tests the same way; this mutates the cells.
        /// </summary>
        public IEnumerable<(RssiRectCollection obj, RssiRect rect)> GetPseudoVisibleRects()
        {
            if (m_lastPseudoVisible == null)
            {
                return Enumerable.Empty<(RssiRectCollection obj, RssiRect rect)>();
            }

            // Groups by exact position. The dictionary copy gives each group a list that is
            // searched and then updated.
            foreach (var group in m_lastPseudoVisible.GroupBy(x => (x.rect.Latitude, x.rect.Longitude)).ToDictionary(k => k.Key, v => v.ToList()))
            {
                (RssiRect rect, RssiRectCollection obj) drawnRect = group.Value.FirstOrDefault(x => x.rect.HasLastRect);
                //no any drawn rect for current region
                if (drawnRect.rect == null && drawnRect.obj == null)
                {
                    // FirstOrDefault on a value tuple yields (null, null) when no cell in the
                    // group was drawn; such a position gets no hit rects.
                    continue;
                }

                //set lastRect for all pseudovisible rects
                group.Value.Where(x => !x.rect.HasLastRect).ToList().ForEach(x => x.rect.SetLastRect(drawnRect.rect.LastRect()));
            }

            return m_lastPseudoVisible.Select(x => (x.obj, x.rect));
        }

        #endregion

        #region Private methods

        public void RaiseHasDataChanged()
        {
            // HasData is computed and has no setter, so callers raise its notification here after
            // loading state changes.
            OnPropertyChanged(nameof(HasData));
        }

        #region Draw rects functions

        /// <summary>
        /// The size is computed once per zoom level from whichever centre is current on the first
        /// call at that zoom. Later calls at that zoom reuse it, whatever the centre, until
        /// RectsCountLimit clears the cache.
        /// </summary>
        public int FindSymbolSizeForCurrentZoom(MapRender mapRender)
        {
          
            if (!m_symbolSizeFromZoomCache.ContainsKey(mapRender.Zoom))
            {
                m_symbolSizeFromZoomCache[mapRender.Zoom] = FindSymbolSizeForCentre(mapRender.Centre);
            }

            return m_symbolSizeFromZoomCache[mapRender.Zoom];
        }

        /// <summary>
        /// Converts m_minRectSize pixels at the control centre into a distance. The centre and a
        /// point m_minRectSize pixels to its right become geo points, and only their longitudes go
        /// to GeoHelper.CalcDelta, with zero as the other two arguments. The result is rounded,
        /// with 2 as the floor.
        /// </summary>
        public int FindSymbolSizeForCentre(MapCentre centre)
        {
          
            var zeroRadiusPoint = 0;
            var rssiPoint = (centre.ControlCentreX, centre.ControlCentreY);
            var wideRadiusPoint = centre.ControlCentreX + m_minRectSize;

            var rssiGeo = PointToGeo(centre, rssiPoint.ControlCentreX, rssiPoint.ControlCentreY);
            var wideRadiusGeo = PointToGeo(centre, wideRadiusPoint, rssiPoint.ControlCentreY);

            // For example, a delta of 0.0153 scales to 15.3 and rounds to a size of 15.
            var rssiWideRadiusDistance = GeoHelper.CalcDelta(zeroRadiusPoint, rssiGeo.Longitude, zeroRadiusPoint, wideRadiusGeo.Longitude) * 1000;//в метрах
            // The negated comparison also sends a NaN distance to the floor of 2.
            if (!(rssiWideRadiusDistance > 2))
                return 2;

            return (int)Math.Round(rssiWideRadiusDistance);
        }

        /// <summary>
        /// Returns a default GeoPoint instead of null when either coordinate cannot be resolved.
        /// </summary>
        private GeoPoint PointToGeo(MapCentre centre, double x, double y)
        {
            double? lat = centre.LatitudeFromY(y);
            if (lat == null)
                return new GeoPoint();

            double? longt = centre.LongitudeFromX(x);
            if (longt == null)
                return new GeoPoint();

            return new GeoPoint(lat.Value, longt.Value);
        }


        /// <summary>
        /// Picks a side length so that twice the requested count of squares would tile the whole
        /// virtual screen. For 1920×1080 and a limit of 10000: sqrt(2073600 / 20000) ≈ 10.18,
        /// giving 10 px with the limit unchanged.
        /// </summary>
        private int CalcMinRectSize(ref int limit)
        {
            var systemWidth = SystemParameters.VirtualScreenWidth;
            var systemHeight = SystemParameters.VirtualScreenHeight;

            var minSize = Math.Sqrt(systemWidth * systemHeight / (2 * limit)); // площадь системы делим на количество квадратиков увеличенное в два раза, квадратный корень из этого число - минимальная сторона квадратика
            if (minSize < MinRectSizeLimit) // если квадрат меньше 5 px, берем 5 px
            {
                minSize = MinRectSizeLimit; 
                // The reduced count reaches the caller through the ref parameter.
                limit = (int)(systemWidth * systemHeight / (2.0 * minSize * minSize)); // пересчитываем ограничение количества 
            }

            // Truncated, not rounded.
            return (int)minSize;
        }

        /// <summary>
        /// Projects a geo rect's corners to screen points. The bottom-right corner is shifted by -1
        /// on X and +1 on Y, and the two-point Rect constructor normalises corner order.
        /// </summary>
        private static Rect GeoToRect(Rect r, MapRender render)
        {
            var topLeftGeo = render.GeoToPoint(r.TopLeft.X, r.TopLeft.Y);
            var topLeft = new Point(topLeftGeo.X, topLeftGeo.Y);
            var bottomRightGeo = render.GeoToPoint(r.BottomRight.X, r.BottomRight.Y);
            var bottomRight = new Point(bottomRightGeo.X - 1, bottomRightGeo.Y + 1);
            return new Rect(topLeft, bottomRight);
        }

        /// <summary>
        /// Filters and collapses in one pass. A cell is kept only if its (longitude, latitude)
        /// falls inside one of the visible geo rects, and every kept cell goes to pseudoVisible.
        /// Per position, one cell per colour survives, while cells of different colours at the same
        /// position all survive.
        /// </summary>
        private List<(RssiRect rect, RssiRectCollection obj)> GroupByColor(IEnumerable<RssiRectCollection> data, int symbolSize, List<Rect> mapRect, out List<(RssiRect, RssiRectCollection)> pseudoVisible)
        {
            var tmp = new Dictionary<(double lat, double lon), Dictionary<Color, (RssiRectCollection obj, RssiRect rect)>>();
            pseudoVisible = new List<(RssiRect, RssiRectCollection)>();

            foreach (var rssiRectCollection in data)
            {
                var rects = rssiRectCollection.GetRectsForSymbolSize(symbolSize);

                foreach (var rect in rects)
                {
                    // Contains takes longitude as X and latitude as Y.
                    var within = mapRect.Any(x => x.Contains(rect.Longitude, rect.Latitude));
                    if (!within)
                        continue;
                    
                    // Added before collapsing, so pseudoVisible holds every visible cell,
                    // including those the colour rule discards.
                    pseudoVisible.Add((rect, rssiRectCollection));

                    if (tmp.TryGetValue((rect.Latitude, rect.Longitude), out var colors))
                    {
                        if (colors.ContainsKey(rssiRectCollection.Color))
                        {
                            //rect with same geo position and same color already exists, calc percent value and store 100% aplha rect
                            var oldPercent = RssiAlphaConverter.GetRssiPercent(colors[rssiRectCollection.Color].rect.AvgRssi, rssiRectCollection.MinRssi, rssiRectCollection.MaxRssi);
                            var newPercent = RssiAlphaConverter.GetRssiPercent(rect.AvgRssi, rssiRectCollection.MinRssi, rssiRectCollection.MaxRssi);

                            // Both percents use the incoming collection's MinRssi and MaxRssi. The
                            // incoming cell wins only on a strictly higher percent: 30 held
                            // against 55 incoming replaces it, while a tie keeps the first cell
                            // seen.
                            if (oldPercent < newPercent)
                                colors[rssiRectCollection.Color] = (rssiRectCollection, rect);
                        }
                        else
                        {
                            //rect with same geo position but another color, just update
                            colors[rssiRectCollection.Color] = (rssiRectCollection, rect);
                        }
                    }
                    else
                    {
                        //no rect with same geo position, just add
                        tmp[(rect.Latitude, rect.Longitude)] = new Dictionary<Color, (RssiRectCollection, RssiRect)>()
                        {
                            [rssiRectCollection.Color] = (rssiRectCollection, rect),
                        };
                    }
                }
            }
            
            // Flattens to one entry per (position, colour).
            return tmp.Values.SelectMany(x => x.Values.Select(y => (y.rect, y.obj))).ToList();
        }

        /// <summary>
        /// Applies the same collapsing rule as the overload above to already filtered intersection
        /// cells, without building a pseudo-visible list.
        /// </summary>
        private List<(RssiRect rect, RssiRectCollection obj)> GroupByColor(IEnumerable<(RssiRectCollection obj, RssiRect rect)> intersections)
        {
            var tmp = new Dictionary<(double lat, double lon), Dictionary<Color, (RssiRectCollection obj, RssiRect rect)>>();
            foreach (var intersection in intersections)
            {
                var key = (intersection.rect.Latitude, intersection.rect.Longitude);
                if (tmp.TryGetValue(key, out var colors))
                {
                    if (colors.ContainsKey(intersection.obj.Color))
                    {
                        //rect with same geo position and same color already exists, calc percent value and store 100% aplha rect
                        var oldPercent = RssiAlphaConverter.GetRssiPercent(colors[intersection.obj.Color].rect.AvgRssi, intersection.obj.MinRssi, intersection.obj.MaxRssi);
                        var newPercent = RssiAlphaConverter.GetRssiPercent(intersection.rect.AvgRssi, intersection.obj.MinRssi, intersection.obj.MaxRssi);

                        if (oldPercent < newPercent)
                            colors[intersection.obj.Color] = intersection;
                    }
                    else
                    {
                        //rect with same geo position but another color, just update
                        colors[intersection.obj.Color] = intersection;
                    }
                }
                else
                {
                    //no rect with same geo position, just add
                    tmp[key] = new Dictionary<Color, (RssiRectCollection, RssiRect)>()
                    {
                        [intersection.obj.Color] = intersection,
                    };
                }
            }

            return tmp.Values.SelectMany(x => x.Values.Select(y => (y.rect, y.obj))).ToList();
        }

        /// <summary>
        /// Buckets visible cells by exact (latitude, longitude) and yields only buckets holding two
        /// or more cells. The result is lazy, so OnDraw materialises it once with ToList before
        /// using it twice.
        /// </summary>
        private IEnumerable<(RssiRectCollection obj, RssiRect rect)> FindIntersections(IEnumerable<RssiRectCollection> data, int symbolSize, List<Rect> mapRect)
        {
            var tmp = new Dictionary<(double lat, double lon), List<(RssiRectCollection obj, RssiRect rect)>>();
            foreach (var rssiRectCollection in data)
            {
                var rects = rssiRectCollection.GetRectsForSymbolSize(symbolSize);

                foreach (var rect in rects)
                {
                    var within = mapRect.Any(x => x.Contains(rect.Longitude, rect.Latitude));
                    if (!within) { continue; }

                    var key = (rect.Latitude, rect.Longitude);
                    if (!tmp.ContainsKey(key))
                    {
                        tmp[key] = new List<(RssiRectCollection, RssiRect)>();
                    }

                    tmp[key].Add((rssiRectCollection, rect));
                }
            }

            return tmp.Where(x => x.Value.Count > 1).SelectMany(x => x.Value);
        }

        /// <summary>
        /// Fills one cell in its collection's colour, with an alpha set by where AvgRssi lies
        /// between minRssi and maxRssi, so each cell gets its own new frozen brush. The size comes
        /// from the per-zoom cache, the same size OnDraw used to select the cells.
        /// </summary>
        private void DrawRectWithAlpha(RssiRect rect, Color color, double minRssi, double maxRssi, MapRender mapRender, DrawingContext drawingContext)
        {
            var symbolSize = FindSymbolSizeForCurrentZoom(mapRender);

            var r = GeoToRect(rect.GetGeoRegion(symbolSize), mapRender);

            color = RssiAlphaConverter.GetColorWithAlpha(color, rect.AvgRssi, minRssi, maxRssi);

            var brush = new SolidColorBrush(color);
            brush.Freeze();

            // The fill is one pixel wider and taller than r, while the stored last rect used for
            // hit testing is r itself.
            var drawRect = new Rect(r.TopLeft, new Size(r.Width + 1, r.Height + 1));
            drawingContext.DrawRectangle(brush, null, drawRect);

            rect.SetLastRect(r);
        }

        /// <summary>
        /// Colours the cell from the range set by AvgRssi, with alpha forced to 127. The
        /// collection's own colour and RSSI bounds are not used.
        /// </summary>
        private void DrawRectOldStyle(RssiRect rect, RangeSetVm range, MapRender mapRender, DrawingContext drawingContext)
        {
            var r = GeoToRect(rect.GetGeoRegion(FindSymbolSizeForCurrentZoom(mapRender)), mapRender);


            var color = range.GetColor(rect.AvgRssi);
            color.A = 127;

            Brush brush;
            // Brushes are reused per final colour. A frozen brush cannot be modified afterwards,
            // so one instance serves many cells.
            if (!m_oldStyleRssiBrushesCache.TryGetValue(color, out brush))
            {
                brush = new SolidColorBrush(color);
                brush.Freeze();

                m_oldStyleRssiBrushesCache.Add(color, brush);
            }

            var drawRect = new Rect(r.TopLeft, new Size(r.Width + 1, r.Height + 1));
            drawingContext.DrawRectangle(brush, null, drawRect);

            rect.SetLastRect(r);
        }

        /// <summary>
        /// Puts a symbol-size label near the top left and a line of counts at the bottom right of
        /// the map control. Drawn is the count passed in; visible counts every collection's cells
        /// inside the geo regions; selected counts cells of shown and loaded collections; total
        /// counts all cells.
        /// </summary>
        private void DrawDebug(DrawingContext drawingContext, MapRender mapRender, int symbolSize, int rssiRectsCount, List<Rect> mapRect)
        {
            var color = Colors.Red;
            color.A = 128;
            var brush = new SolidColorBrush(color);
            var penU = new Pen(brush, 0);
            var textRectPosU = new Point(50, 5);
            var rU = new FormattedText($"SymbolSize: {symbolSize}", CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface("Verdana"), 10, Brushes.Black);
            drawingContext.DrawRoundedRectangle(brush, penU, new Rect(textRectPosU.X - 2.5, textRectPosU.Y - 2.5, rU.Width + 5, rU.Height + 5), 5, 5);
            drawingContext.DrawText(rU, textRectPosU);

            var drawnRectsCount = m_data.Where(x => x.ShowForCurrentViewType  && x.Loaded).Sum(x => x.RssiRects.Count);
            var rectsCount = m_data.Sum(x => x.RssiRects.Count);
            var visibleCountInGeoRegion = m_data.SelectMany(x => x.RssiRects).Count(x => mapRect.Any(y => y.Contains(x.Longitude, x.Latitude)));

            var rrrr = new FormattedText($"RssiRects: drawn {rssiRectsCount}, visible {visibleCountInGeoRegion}, selected {drawnRectsCount}, total {rectsCount}",
                CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface("Verdana"), 10, Brushes.Black);
            var textRectPosRr = new Point(mapRender.MapControl.ActualWidth - rrrr.Width - 100, mapRender.MapControl.ActualHeight - rrrr.Height - 5);
            drawingContext.DrawRoundedRectangle(brush, penU, new Rect(textRectPosRr.X - 2.5, textRectPosRr.Y - 2.5, rrrr.Width + 5, rrrr.Height + 5), 5, 5);
            drawingContext.DrawText(rrrr, textRectPosRr);
        }

        #endregion

        /// <summary>
        /// Computes the initial minimum size from the default limit. Assigning the possibly reduced
        /// limit back goes through the setter, which reruns the calculation and cache reset only
        /// when the count changed.
        /// </summary>
        public RssiRenderer()
        {
            var limit = RectsCountLimit;
            m_minRectSize = CalcMinRectSize(ref limit);
            RectsCountLimit = limit;
        }

        public override void OnDraw(MapRender mapRender, DrawingContext drawingContext, object obj = null)
        {
            // Reset before the Enabled check, so a disabled renderer reports zero drawn cells
            // while m_lastDrawn and m_lastPseudoVisible keep their previous contents.
            m_lastDrawnCount = 0;
            if (!Enabled) { return; }

            // Visible geo regions are computed outside the lock; everything that reads m_data
            // happens inside it.
            var geoRegion = GetVisibleGeoRects(mapRender);
            var drawnRectCount = 0;

            using (m_data.Lock())
            {
                // The same cached size drives cell selection here and each cell's geometry in the
                // draw methods.
                var currentSymbolSize = FindSymbolSizeForCurrentZoom(mapRender);
                // Only collections shown for the current view type take part.
                IEnumerable<RssiRectCollection> data = m_data.Where(x => x.ShowForCurrentViewType);
                if (ShowOnlyIntersections)
                {
                    // Materialised once because it feeds both the draw list and the pseudo-visible
                    // list. In this mode, positions holding a single cell are neither drawn nor
                    // pseudo-visible.
                    var intersections = FindIntersections(data, currentSymbolSize, geoRegion).ToList();

                    m_lastDrawn = GroupByColor(intersections);
                    m_lastPseudoVisible = intersections.Select(x => (x.rect, x.obj)).ToList();
                }
                else
                {
                    // The out argument writes the pseudo-visible list straight into the field.
                    m_lastDrawn = GroupByColor(data, currentSymbolSize, geoRegion, out m_lastPseudoVisible);
                }

                foreach (var drawn in m_lastDrawn)
                {
                    // The style flag is read again for every cell.
                    if (OldStyleRender)
                    {
                        DrawRectOldStyle(drawn.rect, RangeSet, mapRender, drawingContext);
                    }
                    else
                    {
                        DrawRectWithAlpha(drawn.rect, drawn.obj.Color, drawn.obj.MinRssi, drawn.obj.MaxRssi, mapRender, drawingContext);
                    }

                    drawnRectCount++;
                }
            }

            m_lastDrawnCount = drawnRectCount;
        }

        public Rect DrawDebug(DrawingContext dc, Point point, Brush background, Brush foreground, Typeface font, double dpi)
        {
            dc.DrawRectangle(background, null, new Rect(point.X, point.Y, 150, 70));

            dc.DrawText(new FormattedText("   " + GetType().Name, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            point.Y += 10;
            dc.DrawText(new FormattedText($"Collections: {m_data.Count,12}", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            point.Y += 10;
            dc.DrawText(new FormattedText($"Collections shown: {m_data.Count(x => x.ShowForCurrentViewType),6}", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            point.Y += 10;
            dc.DrawText(new FormattedText($"Loaded rects: {m_data.Sum(x => x.RssiRects.Count),11}", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            point.Y += 10;
            // Selected counts cells of collections that are both shown and loaded, as the other
            // overlay does.
            dc.DrawText(new FormattedText($"Selected rects: {m_data.Where(x => x.ShowForCurrentViewType && x.Loaded).Sum(x=>x.RssiRects.Count),9}", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            point.Y += 10;
            dc.DrawText(new FormattedText($"Drawn rects: {m_lastDrawnCount,12}", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                font, 10, foreground, dpi), point);

            return new Rect(point.X, point.Y, 150, 70);
        }

        #endregion
    }
}
