/*
 * Copies the name, host, port and used flag of a CapMax data gateway from its transport message
 * into the model, one field at a time.
 */
namespace GALVETIX.Health.Model.Config.CapMax
{
    /// <summary>
    /// CapMax data gateway endpoint.
    /// </summary>
    public class DataGW
    {
        public string Name;
        public string HostName;
        public int Port;
        public bool Used;

        public DataGW(Transport.Network.Messages.Config.CapMax.DataGW src)
        {
            Name = src.Name;
            HostName = src.HostName;
            Port = src.Port;
            Used = src.Used;
        }
    }
}
