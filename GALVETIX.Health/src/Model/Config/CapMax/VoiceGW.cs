namespace GALVETIX.Health.Model.Config.CapMax
{
    /// <summary>
    /// CapMax element endpoint; Port and Used are absent (null) in the older message versions.
    /// </summary>
    public class VoiceGW
    {
        public string Name;
        public string HostName;
        public int? Port;
        public bool? Used;

        public VoiceGW(Transport.Network.Messages.Config.CapMax.VoiceGW src)
        {
            Name = src.Name;
            HostName = src.HostName;
            Port = src.Port;
            Used = src.Used;
        }
    }
}
