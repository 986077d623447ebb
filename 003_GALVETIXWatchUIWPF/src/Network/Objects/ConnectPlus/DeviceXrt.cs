namespace GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus
{
    /// <summary>
    /// Adds no members beyond MonitoringObject.
    /// </summary>
    public class DeviceXrt : MonitoringObject
    {
    }
}
