/*
 * Keeps the map points of a measured line in the order they were added and sums, through
 * TilesCalculator, the distance between each consecutive pair. Text formats that length in the
 * render's measurement system, and Reset clears the points and asks the render to repaint.
 */
using System.Collections.Generic;
using System.Globalization;

using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Измерение длины ломаной по точкам, поставленным на карте.
    /// </summary>
    public class MapOdometerBase
    {
        protected readonly MapRenderBase m_mapRender;
        /// <summary>
        /// Points in the order AddPoint received them; each consecutive pair is one segment of the
        /// line.
        /// </summary>
        protected readonly List<GeoPoint> m_points = new List<GeoPoint>();

        public MapOdometerBase(MapRenderBase mapRender)
        {
            m_mapRender = mapRender;
        }

        /// <summary>
        /// Длина ломаной в метрах.
        /// </summary>
        public double Distance
        {
            get
            {
                double distance = 0;
                // Starting at 1 pairs each point with the one before it, so fewer than two points
                // gives 0.
                for (int i = 1; i < m_points.Count; i++)
                {
                    distance += TilesCalculator.CalculateDistance(m_points[i - 1].Latitude, m_points[i - 1].Longitude,
                                                                  m_points[i].Latitude, m_points[i].Longitude);
                }
                return distance;
            }
        }

        /// <summary>
        /// Длина в единицах системы измерения карты.
        /// </summary>
        public string Text
        {
            get
            {
                double distance = Distance;
                switch (m_mapRender.Flags.MeasurementSystem)
                {
                    case MeasurementSystemsEnum.Imperial:
                        // Metres to statute miles, e.g. 3218.688 m gives "2 mi".
                        return (distance / 1609.344).ToString("0.###", CultureInfo.CurrentCulture) + " mi";
                    case MeasurementSystemsEnum.Nautical:
                        return (distance / 1852).ToString("0.###", CultureInfo.CurrentCulture) + " NM";
                    default:
                        // Below 1000 m whole metres are shown, e.g. 950.4 m gives "950 m"; from
                        // 1000 m on the length is shown in kilometres.
                        if (distance < 1000)
                            return distance.ToString("0", CultureInfo.CurrentCulture) + " m";
                        return MapCentre.MetersToKilometers(distance).ToString("0.###", CultureInfo.CurrentCulture) + " km";
                }
            }
        }

        /// <summary>
        /// Adds a point; a point off the map is ignored.
        /// </summary>
        public void AddPoint(GeoPoint point)
        {
            if (point == null || !point.IsDefined)
                return;
            m_points.Add(point);
        }

        public void Reset()
        {
            m_points.Clear();
            // Asks the render to repaint once the points are gone.
            m_mapRender.Invalidate();
        }
    }
}
