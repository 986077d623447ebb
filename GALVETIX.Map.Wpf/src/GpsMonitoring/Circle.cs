/*
 * Circle map object defined by a centre point and a radius, with colour and fill settings for
 * drawing. RecalculateBounds turns the radius into degree offsets around the centre and stores the
 * box that Bounds returns. Bounds therefore stays at its default until RecalculateBounds is
 * called, and must be recalculated after the centre or radius changes. Editing passes the caller's
 * save check to the editor without a point set.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using System.Drawing;
using GALVETIX.Shared;
using GALVETIX.Shared.Common;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class Circle : BaseGpsMapObject
    {
        private const int C_VERSION = 1;
        
        /// <summary>
        /// Limits and default for Radius, in metres, the unit in which Radius is passed to the
        /// GPSUtils metre-to-degree conversions.
        /// </summary>
        public const double MinRadius = 10;
        public const double MaxRadius = 10000;
        public const double DefaultRadius = 1000;

        /// <summary>
        /// Radius of circle
        /// </summary>
        public double Radius { get; set; } = DefaultRadius;

        private System.Collections.Generic.List<MapPoint> m_points = new List<MapPoint>();
        /// <summary>
        /// Update copies only latitude, longitude and name. Radius, centre, colour and fill
        /// settings are copied here.
        /// </summary>
        public Circle(Circle mapPolygon)
        {
            Update(mapPolygon);
            Radius = mapPolygon.Radius;
            // The centre is rebuilt as a new MapPoint, so the copy and the source do not share one
            // centre object. m_center is declared further down, but its initializer has already
            // run before this constructor body.
            m_center = new MapPoint(mapPolygon.m_center.Latitude, mapPolygon.m_center.Longitude);
            m_color = mapPolygon.m_color;
            m_fillRegion = mapPolygon.m_fillRegion;
            m_fillTransparency = mapPolygon.m_fillTransparency;
        }
        public Circle()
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

        public override ObjectType ObjectType => ObjectType.SMapCircle;

        public void GetPolygonCenter(out double latitude, out double longitude)
        {
            latitude = m_center.Latitude;
            longitude = m_center.Longitude;
        }

        #endregion

        public static Color C_DEFAULT_COLOR { get { return Color.Blue; } }
        private Color m_color = C_DEFAULT_COLOR;
        public MapPoint Center { get { return m_center; } set { m_center = value; } }
        public Color Color { get { return m_color; } set { m_color = value; } }

        private bool m_fillRegion = true;
        public bool FillRegion { get { return m_fillRegion; } set { m_fillRegion = value; } }

        private byte m_fillTransparency = 90;
        public byte FillTransparency { get { return m_fillTransparency; } set { m_fillTransparency = value; } }

        public override void RecalculateBounds()
        {
            // Both offsets are computed at the centre's latitude, because the number of degrees
            // per metre east-west depends on latitude. The box spans the centre plus or minus the
            // converted radius on each axis: a centre at latitude 50 gives 50 - d to 50 + d, where
            // d is the radius in degrees of latitude.
            double maxLatitude = m_center.Latitude + GPSUtils.MetersToDegreesLat(m_center.Latitude, Radius);
            double maxLongitude = m_center.Longitude + GPSUtils.MetersToDegreesLon(m_center.Latitude, Radius);

            double minLatitude = m_center.Latitude - GPSUtils.MetersToDegreesLat(m_center.Latitude, Radius);
            double minLongitude = m_center.Longitude - GPSUtils.MetersToDegreesLon(m_center.Latitude, Radius);

            // Any points in m_points can only widen the circle's box, never shrink it.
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

        private BoundingBox m_bounds = new BoundingBox();
        public override BoundingBox Bounds
        {
            get { return m_bounds; }
        }

        private MapPoint m_center = new MapPoint();
        public override void EditObject(IEditable editable, Func<bool> beforeSave, Action cancelEditing)
        {
            // The caller's beforeSave is passed straight through, and the point set is null
            // because a circle has no vertices to edit. If AddToRenderer returns null, nothing is
            // invoked.
            editable.CreateEditingObject(beforeSave, cancelEditing, null);
            editable.AddToRenderer()?.Invoke();
        }
    }
}
