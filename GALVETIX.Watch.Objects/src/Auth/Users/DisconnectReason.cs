/*
 * Byte-sized disconnect causes; value 2 is unassigned between AuthTimeout and ConnectionLost.
 */
namespace GALVETIX.Watch.Objects.Auth.Users
{
    public enum DisconnectReason : byte
    {
        Banned = 0,
        AuthTimeout = 1,
        ConnectionLost = 3,
        MaxConnectionsExceeded = 4
    }
}
