/*
 * Holds a list of map points that can be copied, updated from another set, and saved.
 */
using GALVETIX.Map.Objects;
using System.Collections.Generic;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    public interface IPointSet
    {
        List<MapPoint> Points { get; }

        void Update(IPointSet other);
        IPointSet Copy();
        void Save();
    }
}
