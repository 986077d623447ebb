namespace GALVETIX.Health.Model.Config
{
    /// <summary>
    /// Product that a health server runs in. The health protocol carries the first four; the rest
    /// are the products that the monitoring server reports for its peers.
    /// </summary>
    public enum ProductType
    {
        Unknown,
        Server,
        Agent,
        Watch,
        TWCapMax,
        LicenseKeyServer,
        MaxVedaGateway,
        TENT,
        TENT_Web,
        NG_Watch
    }
}
