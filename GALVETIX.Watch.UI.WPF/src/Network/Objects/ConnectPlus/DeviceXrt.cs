namespace GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus
{
    /// <summary>
    /// Adds no members beyond MonitoringObject.
    /// </summary>
    public class DeviceXrt : MonitoringObject
    {
        /// <summary>
        /// The visitors have no overload for this type, so nothing is visited.
        /// </summary>
        public override void Accept(System.Func<Visitors.IMonObjectVisitor> factory)
        {
        }
    }
}
