/*
 * Implicitly numbered from Unknown = 0 to VirtualId = 6.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum RadioType
    {
        Unknown = 0,
        Radio,
        DataGW,
        WaveDevice,
        Application,
        CMBProxyRadio,
        VirtualId
    }
}
