/*
 * Explicit values 0 to 4, including a RESERVED slot at 3.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum SiteType
    {
        RepeaterSites = 0,
        DataGWSite = 1,
        VoiceGWSite = 2,
        RESERVED = 3,
        Replicator = 4
    }
}
