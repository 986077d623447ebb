/*
 * Repeater call states as bytes, with Unknown as zero.
 */
namespace GALVETIX.Watch.Objects.EngineMirroredObjects.Rcm
{
    public enum RCMCallStates : byte
    {
        Unknown = 0,
        Repeat = 1,
        Idle = 2,
        Disabled = 3,
        ReEnabled = 4
    }
}
