/*
 * Explicit, sparse IDs: TC 0, VoiceGW 4, DataGW 7.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum AppTypeId
    {
        TC = 0,
        VoiceGW = 4,
        DataGW = 7
    }
}
