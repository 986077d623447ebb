/*
 * Disconnected is 0 here but 2 in the Messages enum of the same name.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
    public enum PeerConnectionState
    {
        Disconnected = 0,
        Connected,
        Connecting
    }
}
