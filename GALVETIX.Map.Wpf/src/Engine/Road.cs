using System.Collections.Generic;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Interfaces;

namespace GALVETIX.Map.Wpf.Engine
{
    /// <summary>
    /// Маршрут: a named figure through its points in order.
    /// </summary>
    public class Road : IFigure
    {
        private List<GeoPoint> m_points = new List<GeoPoint>();

        public string Name { get; set; }

        /// <summary>
        /// The route keeps the given list itself.
        /// </summary>
        public void Set(List<GeoPoint> points)
        {
            m_points = points;
        }

        public List<GeoPoint> GetPoints()
        {
            return m_points;
        }
    }
}
