using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    /// <summary>
    /// Points are (double, double) tuples; the order of the two parts is set by the implementing
    /// class.
    /// </summary>
    public interface IPolylineRegion : IRegion
    {
        List<(double, double)> Points { get; set; }
    }
}
