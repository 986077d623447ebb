/*
 * Kinds of map region, with Unknown as the zero default.
 */
namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public enum RegionType
    {
        Unknown = 0,
        Polyline = 1,
        Circle = 2,
        Union = 3
    }
}
