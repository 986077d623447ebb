/*
 * Adapts a Polygon to the point-set interface used by editing. Points exposes the polygon's own
 * list, so changes to it change the polygon. Copy wraps a new Polygon built from this one, and
 * Save does nothing.
 */
using System.Collections.Generic;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.GpsMonitoring;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	/// <summary>
	/// Интерфейс для точечных объектов - прямоугольников, полигонов, мультиполигонов, полилиний (json-файлы)
	/// </summary>
	internal class MapPolygonPointSet : IPointSet
	{
		#region fields and properties

		private Polygon m_polygon;

		public List<MapPoint> Points
		{
			get
			{
				return m_polygon.Points;
			}
		}

		#endregion

		public IPointSet Copy()
		{
			return new MapPolygonPointSet(new Polygon(m_polygon));
		}

		public void Update(IPointSet other)
		{
			if (other is MapPolygonPointSet polyMap)
			{
				// Updates only from another polygon set; any other kind of set is ignored.
				m_polygon.Update(polyMap.m_polygon);
			}
		}

		public void Save()
		{
		}

		public MapPolygonPointSet(Polygon polygon)
		{
			m_polygon = polygon;
		}
	}
}
