/*
 * Distinct bits from 1 through 32768, with 16 unused; without a Flags attribute, ToString of a
 * combined value prints a number.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public enum ConnectionStatus
    {
        Unset = 0,
        Disconnected = 1,
        Disconnecting = 2,
        Connecting = 4,
        Connected = 8,
        NotOnServer = 32,
        Soft = 64,
        Missed = 128,
        DisabledRepeater = 256,
        DataItem = 512,
        NoLicense = 1024,
        CsStandby = 2048,
        Error = 4096,
        Authorized = 8192,
        Unavailable = 16384,
        AttentionRequired = 32768,
    }
}
