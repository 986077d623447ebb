/*
 * Unsigned command result codes; the default zero reads as UnsupportedCode.
 */
namespace GALVETIX.Watch.Objects.Commands
{
    public enum ServerResultCodes : uint
    {
        UnsupportedCode = 0,
        SuccessCode = 1,
        CancelledCode = 2,
        ServerErrorCode = 3,
        ExceptionOccured = 4
    }
}
