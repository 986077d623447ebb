/*
 * Explicitly numbered states from Added = 0 to MovedNode = 9, with no gaps or shared values.
 */
namespace GALVETIX.Watch.Objects.Rest.Config
{
    public enum ConfigViewState
    {
        Added = 0,
        Removed = 1,
        Modified = 2,
        DisabledInDraft = 3,
        EnabledInDraft = 4,
        DisabledInActual = 5,
        Locked = 6,
        Virgin = 7,
        MarkedAsDeleted = 8,
        MovedNode = 9,
    }
}
