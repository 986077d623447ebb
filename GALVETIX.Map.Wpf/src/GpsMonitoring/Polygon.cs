/*
 * Area map object built from a list of MapPoint vertices, with colour and fill settings.
 * RecalculateBounds scans the vertices for their extreme latitudes and longitudes and caches the
 * box that Bounds returns, so it must be called again after Points changes. GetPolygonCenter uses
 * the same scan and returns the middle of that box. Editing wraps the polygon in a
 * MapPolygonPointSet so the editor can work on its vertices.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Common;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;
using System.Drawing;
using GALVETIX.Shared.Common;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class Polygon : BaseGpsMapObject
    {
        private System.Collections.Generic.List<MapPoint> m_points = new List<MapPoint>();
        private Color m_color = Color.Blue;
        private bool m_fillRegion = true;
        private byte m_fillTransparency = 90;
        private GALVETIX.Map.Objects.BoundingBox m_bounds = new BoundingBox();

        public Polygon(Polygon mapPolygon)
        {
            // Update copies only latitude, longitude and name, so the copy starts with an empty
            // point list and the default colour and fill.
            Update(mapPolygon);
        }
        public Polygon()
        {
        }

        #region MapObject default overrides
        public override bool IsWayOrPolygon
        {
            get
            {
                return true;
            }
        }

        public override ObjectType ObjectType
        {
            get
            {
                return ObjectType.SMapAreaPoint;
            }
        }

        /// <summary>
        /// Returns the centre of the bounding box, not a centroid. Points (10, 20), (12, 26) and
        /// (11, 21) give latitude (12 + 10) / 2 = 11 and longitude (26 + 20) / 2 = 23. An empty
        /// list gives (0, 0), and a single point gives that point.
        /// </summary>
        public void GetPolygonCenter(out double latitude, out double longitude)
        {
            if (Points.Count == 0)
            {
                latitude = 0;
                longitude = 0;
                return;
            }

            if (Points.Count < 2)
            {
                latitude = Points[0].Latitude;
                longitude = Points[0].Longitude;
                return;
            }

            // Starting each bound at the opposite extreme makes the first point set both the
            // minimum and the maximum.
            double maxLatitude = Double.MinValue;
            double minLatitude = Double.MaxValue;

            double maxLongitude = Double.MinValue;
            double minLongitude = Double.MaxValue;

            foreach (MapPoint point in Points)
            {
                if (point.Latitude > maxLatitude)
                    maxLatitude = point.Latitude;

                if (point.Latitude < minLatitude)
                    minLatitude = point.Latitude;

                if (point.Longitude > maxLongitude)
                    maxLongitude = point.Longitude;

                if (point.Longitude < minLongitude)
                    minLongitude = point.Longitude;
            }

            latitude = (maxLatitude + minLatitude) / 2;
            longitude = (maxLongitude + minLongitude) / 2;
        }

        #endregion

        /// <summary>
        /// The setter replaces the list reference, and Bounds keeps its old value until
        /// RecalculateBounds runs.
        /// </summary>
        public System.Collections.Generic.List<MapPoint> Points { get { return m_points; } set { m_points = value; } }
        public Color Color { get { return m_color; } set { m_color = value; } }
        public bool FillRegion { get { return m_fillRegion; } set { m_fillRegion = value; } }
        public byte FillTransparency { get { return m_fillTransparency; } set { m_fillTransparency = value; } }

        public override void RecalculateBounds()
        {
            // With no points the loop never runs, so the box keeps min at Double.MaxValue and max
            // at Double.MinValue, and each minimum is greater than its maximum.
            double maxLatitude = Double.MinValue;
            double maxLongitude = Double.MinValue;

            double minLatitude = Double.MaxValue;
            double minLongitude = Double.MaxValue;

            for (int i = 0; i < m_points.Count; ++i)
            {
                MapPoint point = m_points[i];
                if (point.Latitude > maxLatitude)
                    maxLatitude = point.Latitude;

                if (point.Latitude < minLatitude)
                    minLatitude = point.Latitude;

                if (point.Longitude > maxLongitude)
                    maxLongitude = point.Longitude;

                if (point.Longitude < minLongitude)
                    minLongitude = point.Longitude;
            }
            m_bounds = new BoundingBox(minLatitude, minLongitude, maxLatitude, maxLongitude);
        }

        public override BoundingBox Bounds
        {
            get { return m_bounds; }
        }

        public override void EditObject(IEditable editable, Func<bool> beforeSave, Action cancelEditing)
        {
            var pointSet = new MapPolygonPointSet(this);
            // The save check always passes, and the point set gives the editor this polygon's
            // vertices.
            editable.CreateEditingObject(() => true, cancelEditing, pointSet);
            editable.AddToRenderer()?.Invoke();
        }
    }
}
