/*
 * Explicit values: Free 0, Voice 1, Data 2.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Usage
{
    public enum UsageStatus
    {
        Free = 0,
        Voice = 1,
        Data = 2
    }
}
