/*
 * Base map marker that renders a WPF element into a cached bitmap and draws it centred on a screen
 * point. A bitmap is rendered when none exists yet or when the Changed flag is set. Hiding,
 * selecting and glyph-size changes set that flag. Each draw first records the drawn position in
 * Point and the bounds in Rect, then paints the bitmap into Rect. Geo reads EditingGeoPoint when
 * it is set, so an in-progress edit can override the stored position without losing it. Subclasses
 * replace GetContent, the tooltip and the context menu to change what is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
    public class MapRenderableObject<TDataObject> : IMapRenderableObject<TDataObject>
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, because only the constructor
        /// taking a config assigns it and subscribes to glyph size changes.
        /// </summary>
        protected readonly MapConfig MapConfig;
        private Viewbox m_viewbox;
        private CroppedBitmap m_bitmap;
        /// <summary>
        /// Draw and GetRectForPoint write this field directly after rendering, so clearing the
        /// dirty state raises no PropertyChanged, while setting it through Changed does.
        /// </summary>
        private bool m_changed;
        private TDataObject m_object;
        /// <summary>
        /// When non-null, it takes precedence over m_geo in the Geo getter; the base Geo setter
        /// leaves it untouched.
        /// </summary>
        public GeoPoint EditingGeoPoint;
        private GeoPoint m_geo;
        private bool m_isHidden;
        private bool m_isSelected;
        private Rect m_rect;

        public bool Changed
        {
            get { return m_changed; }
            // Raises PropertyChanged only when the value actually changes, so setting it to true
            // repeatedly notifies once.
            protected set
            {
                if (m_changed != value)
                {
                    m_changed = value;
                    OnPropertyChanged();
                }
            }
        }

        public TDataObject Object
        {
            get { return m_object; }
            set { m_object = value; }
        }

        object ISelectableObject.Object => Object;

        public virtual TilePointInt Point { get; protected set; }

        public Rect Rect
        {
            get { return m_rect; }
            // Keeps RectArea in step with the rectangle, for example a 40 by 20 rectangle gives an
            // area of 800.
            set
            {
                m_rect = value;
                RectArea = m_rect.Width * m_rect.Height;
            }
        }

        public double RectArea { get; internal set; }

        public virtual GeoPoint Geo
        {
            get { return EditingGeoPoint ?? m_geo; }

            set { m_geo = value; }
        }

        public bool IsHidden
        {
            get => m_isHidden;
            set
            {
                // Notifies for IsHidden itself and then through Changed, so listeners see two
                // notifications when the flag was clear before.
                if (m_isHidden != value)
                {
                    m_isHidden = value;
                    OnPropertyChanged();
                    Changed = true;
                }
            }
        }

        public bool IsSelected
        {
            get => m_isSelected;
            set
            {
                // As with IsHidden, this forces the bitmap to be re-rendered on the next draw.
                if (m_isSelected != value)
                {
                    m_isSelected = value;
                    OnPropertyChanged();
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// When both values are positive, GetRectForPoint sizes the rectangle from them without
        /// rendering; Draw then resyncs them to the real bitmap size.
        /// </summary>
        protected virtual int PredefinedWidth { get; set; }
        protected virtual int PredefinedHeight { get; set; }

        protected MapRenderableObject()
        {
        }

        protected MapRenderableObject(MapConfig mapConfig)
        {
            MapConfig = mapConfig;
            // The handler is held weakly, so MapConfig does not keep this object alive.
            PropertyChangedEventManager.AddHandler(MapConfig, OnGlyphSizeChanged, nameof(MapConfig.GlyphSize));
        }

        public MapRenderableObject(TDataObject obj, GeoPoint geo, MapConfig mapConfig) : this(mapConfig)
        {
            Object = obj;
            Geo = geo;
        }

        protected virtual void OnGlyphSizeChanged(object sender, PropertyChangedEventArgs args)
        {
            // Resizes the existing viewbox in place rather than rebuilding it, and marks the
            // object changed so the bitmap is re-rendered at the new size.
            if (m_viewbox != null)
            {
                var size = MapConfig.GlyphSize.ToSize();
                m_viewbox.Width = size.Width;
                m_viewbox.Height = size.Height;
            }

            Changed = true;
        }

        public virtual UIElement GetToolTip(FrameworkElement fe, out double horizontalOffset, out double verticalOffset)
        {
            // The base supplies no tooltip but still fills the offsets, which stay zero unless
            // UpdateToolTipLocation is overridden.
            UpdateToolTipLocation(out horizontalOffset, out verticalOffset);

            return null;
        }

        public virtual void UpdateToolTipLocation(out double horizontalOffset, out double verticalOffset)
        {
            horizontalOffset = 0d;
            verticalOffset = 0d;
        }

        public virtual ContextMenu GetContextMenu(FrameworkElement fe)
        {
            return null;
        }

        void IMapRenderableObject.Draw(DrawingContext drawingContext, TilePointInt point, DpiScale dpi)
        {
            // Records Point and Rect first, which may already render the bitmap and clear the
            // dirty flag when no predefined size is set.
            UpdateRect(new Point
                {
                    X = point.X,
                    Y = point.Y
                },
                dpi);

            // With a predefined size, GetRectForPoint skips rendering, so this is where the bitmap
            // is produced in that case.
            if (m_bitmap == null || Changed)
            {
                m_bitmap = Renderer.GetBitmapCached(GetContent(), dpi);
                m_changed = false;
            }

            drawingContext.DrawImage(m_bitmap, Rect);

            // Only takes effect when both sizes are already positive; zero in either one leaves
            // sizing to the rendered bitmap.
            if (PredefinedWidth > 0 && PredefinedHeight > 0)
            {
                if (m_bitmap.Width != PredefinedWidth || m_bitmap.Height != PredefinedHeight)
                {
                    PredefinedWidth = (int)m_bitmap.Width;
                    PredefinedHeight = (int)m_bitmap.Height;
                }
            }
        }

        /// <summary>
        /// Centres a rectangle on the draw point, for example a 32 by 24 bitmap at (100,100) gives
        /// a rectangle from (84,88) of size 32 by 24.
        /// </summary>
        public virtual Rect GetRectForPoint(Point drawPoint, DpiScale dpi)
        {
            if (PredefinedWidth > 0 && PredefinedHeight > 0)
            {
                return new Rect(new Point(drawPoint.X - PredefinedWidth / 2d, drawPoint.Y - PredefinedHeight / 2d),
                    new Size(PredefinedWidth, PredefinedHeight));
            }

            if (m_bitmap == null || Changed)
            {
                m_bitmap = Renderer.GetBitmapCached(GetContent(), dpi);
                m_changed = false;
            }


            return new Rect(new Point(drawPoint.X - m_bitmap.Width / 2, drawPoint.Y - m_bitmap.Height / 2),
                new Size(m_bitmap.Width, m_bitmap.Height));
        }

        public virtual void UpdateRect(Point drawPoint, DpiScale dpi)
        {
            // The int cast truncates the fractional part, so Point can differ from the exact draw
            // point by up to one unit.
            Point = new TilePointInt((int)drawPoint.X, (int)drawPoint.Y);
            Rect = GetRectForPoint(drawPoint, dpi);
        }

        protected virtual FrameworkElement GetContent()
        {
            // Built only once with the data object as content; later glyph size changes resize it
            // through OnGlyphSizeChanged.
            if (m_viewbox == null)
            {
                var size = MapConfig.GlyphSize.ToSize();
                m_viewbox = new Viewbox
                {
                    Width = size.Width,
                    Height = size.Height,
                    Child = new ContentControl
                        { Content = Object },
                };
            }

            return m_viewbox;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false and raises nothing when the new value equals the old one under the
            // default comparer for the type.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public override string ToString()
        {
            return $"{nameof(MapRenderableObject<TDataObject>)} {Object}";
        }
    }
}
