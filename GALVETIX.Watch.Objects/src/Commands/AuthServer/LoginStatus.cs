/*
 * Byte-sized sign-in outcomes; Success is 1, so a default zero value reads as InternalError rather
 * than success.
 */
namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public enum LoginStatus : byte
    {
        InternalError = 0,
        Success = 1,
        WrongLoginPassPair = 2,
        InvalidLicense = 3,
        Banned = 4,
        LoginAttemptLimitExceeded = 5,
        MultiplicityExceeded = 6,
        NoSuchUser = 7,
        AuthTimeout = 8
    }
}
