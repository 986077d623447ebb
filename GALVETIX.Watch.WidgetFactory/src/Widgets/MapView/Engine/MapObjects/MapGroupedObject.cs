/*
 * Groups several map objects into one marker drawn at their shared centre. Objects are added
 * either one at a time, which recomputes the centre after each add, or between BeginInit and
 * EndInit, which recomputes it once at the end. Any change to the member list or to the group
 * glyph size sets the inherited Changed flag. The next draw then rebuilds the viewbox and
 * re-renders the bitmap. Equality and hashing depend on the ordered member list, so two groups
 * with the same members in the same order compare equal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Wpf;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects
{
    public class MapGroupedObject<TDataObject> : MapRenderableObject<TDataObject>, IMapGroupedObject<TDataObject>
    {
        /// <summary>
        /// Builds a new list on every call, so changing the result does not affect the group;
        /// ToString, Equals and GetHashCode all go through this copy.
        /// </summary>
        public IList<IMapRenderableObject<TDataObject>> Objects => m_objects.ToList();

        private ObservableCollection<IMapRenderableObject<TDataObject>> m_objects =
            new ObservableCollection<IMapRenderableObject<TDataObject>>();

        private Viewbox m_viewbox;
        /// <summary>
        /// While true, AddObject only appends and leaves Point unchanged; EndInit clears it and
        /// recomputes Point once.
        /// </summary>
        private bool m_freezed;
        private GeoPoint m_geo;
        private UIElement m_toolTip;

        /// <summary>
        /// Unlike the base setter, this one also clears EditingGeoPoint, so assigning a position
        /// discards any pending editing override.
        /// </summary>
        public override GeoPoint Geo
        {
            get { return EditingGeoPoint ?? m_geo; }

            set
            {
                EditingGeoPoint = null;
                m_geo = value;
            }
        }

        public override TilePointInt Point { get; protected set; }

        public MapGroupedObject(MapConfig mapConfig) : base(mapConfig)
        {
            // Setting Changed here makes GetContent build a new viewbox sized from GroupGlyphSize
            // on the next render; the base constructor separately listens to GlyphSize.
            PropertyChangedEventManager.AddHandler(MapConfig, (sender, args) =>
            {
                if (args.PropertyName.Equals(nameof(MapConfig.GroupGlyphSize)))
                {
                    if (m_viewbox != null)
                    {
                        var size = MapConfig.GlyphSize.ToSize();
                        m_viewbox.Width = size.Width;
                        m_viewbox.Height = size.Height;
                    }

                    Changed = true;
                }
            }, nameof(MapConfig.GroupGlyphSize));
            // Every add, remove or reset of the members forces a re-render on the next draw.
            m_objects.CollectionChanged += (sender, args) => { Changed = true; };
        }

        /// <summary>
        /// Averages the points the caller derives from each member, for example (0,0) and (10,20)
        /// give (5,10).
        /// </summary>
        public Point GetPoint(Func<IMapRenderableObject<TDataObject>, Point> getPoint)
        {
            double x = 0;
            double y = 0;

            foreach (var obj in m_objects)
            {
                var point = getPoint(obj);
                x += point.X;
                y += point.Y;
            }

            return new Point(x / m_objects.Count, y / m_objects.Count);
        }

        public void BeginInit()
        {
            m_freezed = true;
        }

        public void AddObject(IMapRenderableObject<TDataObject> obj)
        {
            m_objects.Add(obj);

            // After Add the count is at least one, so the division in UpdatePoint cannot be by
            // zero here.
            if (!m_freezed)
            {
                UpdatePoint();
            }
        }

        /// <summary>
        /// EndInit does nothing unless BeginInit was called; it clears the frozen flag so later
        /// AddObject calls recompute the centre again.
        /// </summary>
        public void EndInit()
        {
            if (m_freezed)
            {
                m_freezed = false;
                UpdatePoint();
                Changed = true;
            }
        }

        /// <summary>
        /// Integer averaging truncates toward zero, for example member points (3,4) and (4,5) sum
        /// to (7,9) and give (3,4).
        /// </summary>
        private void UpdatePoint()
        {
            int x = 0;
            int y = 0;

            foreach (var obj in m_objects)
            {
                x += obj.Point.X;
                y += obj.Point.Y;
            }

            Point = new TilePointInt(x / m_objects.Count, y / m_objects.Count);
        }

        public override UIElement GetToolTip(FrameworkElement fe, out double horizontalOffset, out double verticalOffset)
        {
            // The tooltip is built once with this group as its content, so later calls reuse it
            // and only recompute the offsets.
            if (m_toolTip == null)
            {
                m_toolTip = new ContentControl
                {
                    Content = this,
                    ContentTemplate = fe.FindResource("MapGroupedObjectTooltipTemplate") as DataTemplate
                };
            }

            UpdateToolTipLocation(out horizontalOffset, out verticalOffset);

            return m_toolTip;
        }

        public override void UpdateToolTipLocation(out double horizontalOffset, out double verticalOffset)
        {
            // Anchors the tooltip at the bottom centre of the last drawn rectangle, for example
            // Rect (100,50,40,20) gives offsets 120 and 70.
            horizontalOffset = Rect.X + Rect.Width / 2;
            verticalOffset = Rect.Y + Rect.Height;
        }

        public override ContextMenu GetContextMenu(FrameworkElement fe)
        {
            return null;
        }

        protected override FrameworkElement GetContent()
        {
            // Unlike the base, which builds its viewbox once, this rebuilds it whenever Changed is
            // set, so a new group glyph size takes effect.
            if (m_viewbox == null || Changed)
            {
                var size = MapConfig.GroupGlyphSize.ToSize();
                m_viewbox = new Viewbox
                {
                    Width = size.Width,
                    Height = size.Height,
                    Child = new ContentControl
                    {
                        Content = this,
                        ContentTemplate = Application.Current.Resources["MapGroupedObjectTemplate"] as DataTemplate
                    }
                };
            }

            return m_viewbox;
        }

        public override string ToString()
        {
            return $"{nameof(MapGroupedObject<TDataObject>)}" + $"({Objects.Count})";
        }

        public override bool Equals(object obj)
        {
            // Compares members in order, so groups holding the same objects in a different order
            // are not equal.
            return obj is MapGroupedObject<TDataObject> other && other.Objects.SequenceEqual(Objects);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash depends on order to match SequenceEqual, for example two members with
                // hashes a and b give (27*23+a)*23+b.
                var hashCode = 27;
                if (Objects != null)
                {
                    foreach (var element in Objects)
                    {
                        hashCode = hashCode * 23 + element.GetHashCode();
                    }
                }

                return hashCode;
            }
        }
    }
}
