/*
 * Emphasis modes as bytes; BothEmphasis 3 equals DeEmphasis 1 OR PreEmphasis 2 numerically.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum EmphasisModes : byte
    {
        None = 0,
        DeEmphasis = 1,
        PreEmphasis = 2,
        BothEmphasis = 3
    }
}
