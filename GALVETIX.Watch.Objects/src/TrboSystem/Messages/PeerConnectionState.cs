/*
 * Byte values Unknown 0, Connected 1, Disconnected 2, Heartbeat 3, which differ from the
 * Diagnostics enum.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Messages
{
    public enum PeerConnectionState : byte
    {
        Unknown = 0,
        Connected,
        Disconnected,
        Heartbeat
    }
}
