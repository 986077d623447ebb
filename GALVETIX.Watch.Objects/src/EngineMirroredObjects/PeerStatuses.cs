/*
 * Peer statuses as bytes, numbered 0 to 3, with Disabled as the zero default.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum PeerStatuses : byte
    {
        Disabled = 0,
        Enabled = 1,
        KnockedDown = 2,
        Locked = 3
    }
}
