/*
 * Push notification provider kinds, with Unknown as the zero default.
 */
namespace GALVETIX.Watch.Objects.Auth
{
    public enum PushProviderType
    {
        Unknown = 0,
        FCM = 1,
        ADM = 2,
        APNS = 3,
        WNS = 4
    }
}
