/*
 * A map region that adds an integer Radius to IRegion.
 */
namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public interface ICircleRegion : IRegion
    {
        int Radius { get; set; }
    }
}
