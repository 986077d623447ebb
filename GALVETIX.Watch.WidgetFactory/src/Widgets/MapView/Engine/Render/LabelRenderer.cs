/*
 * Draws a text label in a rounded, shadowed box under each object that the wrapped labeled
 * renderer last drew, and keeps each box with its object so later hit tests can map a point back
 * to that object. OnDraw reads the objects from that renderer, puts selected ones first and then
 * sorts by top edge, measures each label and centres it below its object. Depending on
 * HideOverlappingLabels, colliding labels are then either dropped or pushed downward within limits
 * before drawing. Colours come lazily from the light theme unless a setter replaces them.
 */
#region

using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Map.Wpf.Engine;

#endregion

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render
{
    public class LabelRenderer : Renderer, IElectiveObjectsRenderer, IRenderPerfMon
    {
        /// <summary>
        /// Supplies the objects to label; its LastDrawnMapObjects is read on every draw, so labels
        /// follow whatever it drew last.
        /// </summary>
        private readonly ILabeledRenderer m_objRenderer;
        /// <summary>
        /// Gap between the bottom of an object and the top of its label text.
        /// </summary>
        private int m_labelMargin = 5;
        private FontFamily m_openSans;
        private bool m_enabled = true;
        /// <summary>
        /// Label boxes paired with their objects from the most recent OnDraw, used for hit testing
        /// and the debug count; cleared whenever a draw shows no labels.
        /// </summary>
        private List<(ILabeledObject, Rect)> m_lastDrawedObjects;

        public LabelRenderer(ILabeledRenderer objRenderer)
        {
            m_objRenderer = objRenderer;
            // Read once at construction, so Application.Current must exist when the renderer is
            // built.
            m_openSans = (FontFamily) Application.Current.Resources["OpenSans"];
            m_lastDrawedObjects = new List<(ILabeledObject, Rect)>();
        }
        private Brush m_backgroundBrush;
        public Brush BackgroundBrush
        {
            get
            {
                // Taken from the light theme on first read and frozen; a brush given to the setter
                // replaces it and is not reloaded.
                if (m_backgroundBrush is null)
                {
                    m_backgroundBrush = (Brush)GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.LandmarkTheme_MapMarkerTextBackgroundBrush.ToString()];
                    m_backgroundBrush.Freeze();
                }
                return m_backgroundBrush;
            }
            set
            {
                if (!Equals(m_backgroundBrush, value))
                {
                    m_backgroundBrush = value;
                    // Supplied values are frozen only when they allow it, while the theme defaults
                    // in the getters are frozen unconditionally.
                    if (m_backgroundBrush.CanFreeze)
                        m_backgroundBrush.Freeze();
                    HasChanges = true;
                    OnPropertyChanged(nameof(BackgroundBrush));
                }
            }
        }

        private Pen m_borderPen;
        public Pen BorderPen
        {
            get
            {
                if (m_borderPen is null)
                {
                    m_borderPen = new Pen((Brush)GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.LandmarkTheme_MapMarkerTextBorderBrush.ToString()], 1);
                    m_borderPen.Freeze();
                }
                return m_borderPen;
            }
            set
            {
                if (!Equals(m_borderPen, value))
                {
                    m_borderPen = value;
                    if (m_borderPen.CanFreeze)
                        m_borderPen.Freeze();
                    HasChanges = true;
                    OnPropertyChanged(nameof(BorderPen));
                }
            }
        }
        
        private Brush m_foreground;
        public Brush Foreground
        {
            get
            {
                if (m_foreground is null)
                {
                    m_foreground = (Brush)GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.LandmarkTheme_MapMarkerTextForeground.ToString()];
                    m_foreground.Freeze();
                }
                return m_foreground;
            }
            set
            {
                if (!Equals(m_foreground, value))
                {
                    m_foreground = value;
                    if (m_foreground.CanFreeze)
                        m_foreground.Freeze();
                    HasChanges = true;
                    OnPropertyChanged(nameof(Foreground));
                }
            }
        }

        private Pen m_borderShadowPen;
        public Pen BorderShadowPen
        {
            get
            {
                if (m_borderShadowPen is null)
                {
                    // Partly transparent grey one-unit pen used for the drop shadow outline under
                    // each label box.
                    m_borderShadowPen = new Pen(new SolidColorBrush(new Color { A = 0x88, B = 171, G = 171, R = 171 }), 1);
                    m_borderShadowPen.Freeze();
                }
                return m_borderShadowPen;
            }
            set
            {
                if (!Equals(m_borderShadowPen, value))
                {
                    m_borderShadowPen = value;
                    if (m_borderShadowPen.CanFreeze)
                        m_borderShadowPen.Freeze();
                    HasChanges = true;
                    OnPropertyChanged(nameof(BorderShadowPen));
                }
            }
        }

        public IEnumerable MapObjects { get; } = new List<object>();

        public int LabelMargin
        {
            get => m_labelMargin;
            set
            {
                if (m_labelMargin != value)
                {
                    m_labelMargin = value;
                    HasChanges = true;
                    OnPropertyChanged(nameof(LabelMargin));
                }
            }
        }

        public bool Enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    HasChanges = true;
                    OnPropertyChanged(nameof(Enabled));
                }
            }
        }

        private bool m_hideOverlappingLabels;
        /// <summary>
        /// Chooses in OnDraw between dropping colliding labels and moving them downward.
        /// </summary>
        public bool HideOverlappingLabels
        {
            get => m_hideOverlappingLabels;
            set
            {
                if (m_hideOverlappingLabels != value)
                {
                    m_hideOverlappingLabels = value;
                    HasChanges = true;
                    OnPropertyChanged(nameof(HideOverlappingLabels));
                }
            }
        }

        /// <summary>
        /// Cap on placed labels, applied only by AvoidIntersections.
        /// </summary>
        private int m_maxDrawCount = 50;
        public  int MaxDrawCount
        {
            get => m_maxDrawCount;
            set => SetField(ref m_maxDrawCount, value);
        }

        /// <summary>
        /// How far, in multiples of the object's height, a label may be pushed below its object;
        /// with 1.5 and a 20-high object the limit is 30.
        /// </summary>
        private double m_maxDistanceFromObjectInObjectSize = 1.5;
        public double MaxDistanceFromObjectInObjectSize
        {
            get => m_maxDistanceFromObjectInObjectSize;
            set => SetField(ref m_maxDistanceFromObjectInObjectSize, value);
        }

        public object Selected { get; set; }

        public override void OnDraw(MapRender mapRender, DrawingContext drawingContext, object wgt = null)
        {
            // Clearing here stops hit tests from finding labels that are no longer drawn.
            if (!Enabled)
            {
                m_lastDrawedObjects.Clear();
                return;
            }

            // OrderBy on !IsSelected sorts false first, so selected objects lead, then the rest
            // top to bottom; this order decides which label wins in both collision methods.
            var labeledObjects = m_objRenderer
                                .LastDrawnMapObjects
                                .OrderBy(x=>!x.IsSelected)
                                .ThenBy(x => x.Rect.Y)
                                .ToList();

            if (labeledObjects.Count <= 0)
            {
                m_lastDrawedObjects.Clear();
                return;
            }

            DpiScale dpiScale;
            // Uses the widget's real DPI when available; otherwise 96 dpi, giving PixelsPerDip of
            // 1.
            if(wgt is AppFramework.UICore.Widget widget)
                dpiScale = VisualTreeHelper.GetDpi(widget);
            else
                dpiScale = new DpiScale(96, 96);


            var rectToDraw = new List<(Rect RectBounds, Rect BaseRectBounds , ILabeledObject Object, FormattedText FormattedText, Point Location, Brush Background, Pen Border)>();
            foreach (var labeledObject in labeledObjects)
            {
                // A null label becomes empty text, so its box is still drawn with only padding.
                var formattedText = new FormattedText(labeledObject.Label ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Open Sans"),
                    13, Foreground, dpiScale.PixelsPerDip);
                formattedText.SetFontFamily(m_openSans);

                // Centres the text under the object: X=100, Width=20 and text width 40 give
                // 100+10-20=90; Y=50, Height=20 and margin 5 give 75.
                var locationX = labeledObject.Rect.X + labeledObject.Rect.Width / 2 - formattedText.Width / 2;
                var locationY = labeledObject.Rect.Y + labeledObject.Rect.Height + LabelMargin;

                // Adds 7 units of padding on each side plus the border thickness; with thickness 1
                // the example box is X=82, Y=74, width 56. The renderer's BorderPen sets this size
                // even when the object brings its own pen.
                var textBounds = new Rect(
                    locationX - 7 - BorderPen.Thickness,
                    locationY - BorderPen.Thickness,
                    formattedText.Width + 14 + BorderPen.Thickness * 2,
                    formattedText.Height + BorderPen.Thickness * 2);

                // Per-object background and pen override the renderer defaults.
                rectToDraw.Add((textBounds, labeledObject.Rect, labeledObject, formattedText, new Point(locationX, locationY),
                    labeledObject.Background ?? BackgroundBrush,
                    labeledObject.BorderPen ?? BorderPen));
            }

            if (HideOverlappingLabels)
            {
                HideIntersections(rectToDraw);
            }
            else
            {
                // Only the height of this control rectangle is used, to stop labels being pushed
                // past the bottom.
                AvoidIntersections(rectToDraw, new Rect(new Size(mapRender.Centre.ControlWidth, mapRender.Centre.ControlHeight)));
            }

            m_lastDrawedObjects.Clear();
            foreach (var drawItem in rectToDraw)
            {
                // Shadow box is one unit lower and two narrower, drawn first so the main box
                // covers all but its lower edge.
                var r = new Rect(drawItem.RectBounds.X, drawItem.RectBounds.Y + 1, drawItem.RectBounds.Width - 2, drawItem.RectBounds.Height);
                drawingContext.DrawRoundedRectangle(null, BorderShadowPen, r, 2, 2);
                drawingContext.DrawRoundedRectangle(drawItem.Background, drawItem.Border, drawItem.RectBounds, 2, 2);
                drawingContext.DrawText(drawItem.FormattedText, drawItem.Location);
                m_lastDrawedObjects.Add((drawItem.Object, drawItem.RectBounds));
            }
        }

        /// <summary>
        /// Draws a 150 by 30 panel with the type name, the number of source objects and the number
        /// of labels drawn; the returned rect starts 20 units below the given point, which is a
        /// copy, so the caller's point is unchanged.
        /// </summary>
        public Rect DrawDebug(DrawingContext dc, Point point, Brush background, Brush foreground, Typeface font, double dpi)
        {
            dc.DrawRectangle(background, null, new Rect(point.X, point.Y, 150, 30));
            dc.DrawText(new FormattedText("   " + GetType().Name, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, font, 10, foreground, dpi), point);
            point.Y += 10;
            dc.DrawText(new FormattedText(string.Format("Objects: {0,16}", m_objRenderer.LastDrawnMapObjects.Count()), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, font, 10, foreground, dpi), point);
            point.Y += 10;
            dc.DrawText(new FormattedText(string.Format("Drawn: {0,18}", m_lastDrawedObjects.Count), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, font, 10, foreground, dpi), point);

            return new Rect(point.X, point.Y, 150, 30);
        }

        IEnumerable IObjectsRenderer.GetObjectsUnderPoint(Point point)
        {
            return GetObjectsUnderPoint(point);

        }

        /// <summary>
        /// Deferred: the list is read only when the result is enumerated, and every label box
        /// containing the point is yielded in drawing order.
        /// </summary>
        public IEnumerable<ILabeledObject> GetObjectsUnderPoint(Point point)
        {
            if (m_lastDrawedObjects != null)
                foreach (var drawObj in m_lastDrawedObjects)
                {
                    var objBoundBuffer = drawObj.Item2;
                    if (objBoundBuffer.Contains(point))
                        yield return drawObj.Item1;
                }
        }

        /// <summary>
        /// Labels keep their sorted order, so this never brings anything forward.
        /// </summary>
        public bool BringToFront(object obj)
        {
            return false;
        }

        /// <summary>
        /// Each pass removes the last label that touches another label's box or any object's
        /// bounds, then rescans from the end. Pass count is capped at n squared. Because selected
        /// labels sort first, earlier labels are the ones more often left standing when two collide.
        /// </summary>
        private void HideIntersections(List<(Rect RectBounds, Rect ObjectBounds, ILabeledObject Object, FormattedText FormattedText, Point Location, Brush Background, Pen Border)> rectToDraw)
        {
            var ok = false;
            // Each failing pass removes one entry, so at most n+1 passes are needed and the n
            // squared cap only bounds the loop.
            for (var j = (int)Math.Pow(rectToDraw.Count, 2); !ok && j > 0; j--)
            {
                ok = true;
                for (var i = rectToDraw.Count - 1; i >= 0; i--)
                {
                    // Tuple inequality compares field by field; since each entry owns its own
                    // FormattedText, only the entry itself is skipped. Its own object's bounds are
                    // skipped with it, and once a label is removed its object no longer blocks
                    // others.
                    if (rectToDraw.Any(x =>
                        x != rectToDraw[i] && (x.RectBounds.IntersectsWith(rectToDraw[i].RectBounds) || x.ObjectBounds.IntersectsWith(rectToDraw[i].RectBounds))))
                    {
                        // Breaking restarts the scan from the end against the shortened list.
                        rectToDraw.RemoveAt(i);
                        ok = false;
                        break;
                    }
                }
            }
        }

        private void AvoidIntersections(List<(Rect RectBounds, Rect BaseRectBounds, ILabeledObject Object, FormattedText FormattedText, Point Location, Brush Background, Pen Border)> rectToDraw, Rect mapRect)
        {
            // Holds every object's bounds first, then each placed label box, so at most twice the
            // label count.
            var measureRectToDraw = new List<Rect>(rectToDraw.Count * 2);

            measureRectToDraw.AddRange(rectToDraw.Select(x => x.BaseRectBounds));
            var hideItems = new List<(Rect RectBounds, Rect BaseRectBounds, ILabeledObject Object, FormattedText FormattedText, Point Location, Brush Background, Pen Border)>();

            var count = 0;
            var i = 0;
            for (; i < rectToDraw.Count; i++)
            {
                // FindLastIndex returns the most recently added obstacle, normally the lowest
                // placed label, so the box jumps below it rather than below an earlier one.
                var lastIndex = measureRectToDraw.FindLastIndex(x => x.IntersectsWith(rectToDraw[i].RectBounds));
                if (lastIndex == -1)
                {
                    measureRectToDraw.Add(rectToDraw[i].RectBounds);
                    count++;
                }
                else
                {
                    // Example: obstacle bottom at 90 gives newY 91; an object with bottom 70 and
                    // height 20 is 21 away, within 30, so the label moves.
                    var newY = measureRectToDraw[lastIndex].Y + measureRectToDraw[lastIndex].Height + 1;

                    var distance = newY - rectToDraw[i].BaseRectBounds.Bottom;
                    var distanceAbs = rectToDraw[i].BaseRectBounds.Height * MaxDistanceFromObjectInObjectSize;

                    // && binds tighter than ||, so a selected object's label moves regardless of
                    // map height or distance.
                    if (newY < mapRect.Height && distance <= distanceAbs || rectToDraw[i].Object.IsSelected)
                    {
                        var location = new Point(rectToDraw[i].Location.X, rectToDraw[i].Location.Y + newY - rectToDraw[i].RectBounds.Y);
                        rectToDraw[i] = (
                            new Rect(rectToDraw[i].RectBounds.X, newY, rectToDraw[i].RectBounds.Width, rectToDraw[i].RectBounds.Height),
                            rectToDraw[i].BaseRectBounds, 
                            rectToDraw[i].Object,
                            rectToDraw[i].FormattedText, 
                            location, 
                            rectToDraw[i].Background,
                            rectToDraw[i].Border
                        );
                        
                        // Repeats the same index so the moved box is checked again against every
                        // obstacle.
                        i--;
                        continue;
                    }

                    // Hidden labels are not counted toward MaxDrawCount.
                    hideItems.Add(rectToDraw[i]);
                }

                // Once MaxDrawCount labels are placed, every later label in sort order is hidden.
                if (count >= MaxDrawCount && i + 1 < rectToDraw.Count)
                {
                    for (var y = i + 1; y < rectToDraw.Count; y++)
                        hideItems.Add(rectToDraw[y]);
                    break;
                }
            }

            // Removal waits until the loop ends because the loop indexes into the list; Remove
            // matches by tuple value, and each entry is unique through its FormattedText.
            foreach (var hideItem in hideItems)
            {
                rectToDraw.Remove(hideItem);
            }
        }
    }
}
