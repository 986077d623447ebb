namespace GALVETIX.Health.Model.Config
{
    /// <summary>
    /// Kind of a configured system: the radio systems a health server reports, and the Watch and
    /// Health servers themselves.
    /// </summary>
    public enum SystemType
    {
        Unknown,
        GALDEZO,
        CP,
        LCP,
        ERDM,
        CapMax,
        Swift,
        Watch,
        Health
    }
}
