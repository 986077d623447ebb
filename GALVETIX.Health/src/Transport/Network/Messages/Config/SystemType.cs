namespace GALVETIX.Health.Transport.Network.Messages.Config;

/// <summary>
/// Type code of a system entry on the wire (written as an int).
/// </summary>
public enum SystemType
{
    Unknown = 0,
    GALDEZO = 1,
    CP = 2,
    LCP = 3,
    ERDM = 4,
    CapMax = 5,
    Swift = 6
}
