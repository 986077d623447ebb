namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    /// <summary>
    /// Region made of other regions.
    /// </summary>
    public interface IUnionRegion : IRegion
    {
    }
}
