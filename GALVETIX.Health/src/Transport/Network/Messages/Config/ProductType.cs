namespace GALVETIX.Health.Transport.Network.Messages.Config;

/// <summary>
/// Product code of the config response on the wire.
/// </summary>
public enum ProductType
{
    Unknown = 0,
    Server = 1,
    Agent = 2,
    Watch = 3
}
