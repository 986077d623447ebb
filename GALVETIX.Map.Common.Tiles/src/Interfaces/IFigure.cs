using System.Collections.Generic;

using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Common.Interfaces
{
    /// <summary>
    /// Фигура маршрута: its points in order.
    /// </summary>
    public interface IFigure
    {
        /// <summary>
        /// Имя фигуры, unique among the figures of a map.
        /// </summary>
        string Name { get; }

        List<GeoPoint> GetPoints();
    }
}
