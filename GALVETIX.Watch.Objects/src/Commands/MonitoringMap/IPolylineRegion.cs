using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    /// <summary>
    /// Points are (latitude, longitude) tuples.
    /// </summary>
    public interface IPolylineRegion : IRegion
    {
        List<(double Latitude, double Longitude)> Points { get; set; }
    }
}
