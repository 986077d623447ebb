namespace GALVETIX.Health.Model.Config.CapMax
{
    /// <summary>
    /// CapMax element endpoint; Port and Used are absent (null) in the older message versions.
    /// </summary>
    public class TC
    {
        public string Name;
        public string HostName;
        public int? Port;
        public bool? Used;

        public TC(Transport.Network.Messages.Config.CapMax.TC src)
        {
            Name = src.Name;
            HostName = src.HostName;
            Port = src.Port;
            Used = src.Used;
        }
    }
}
