/*
 * Dump message formats listed as supported; implicit values run from KTERM 0 to UData 9.
 */
namespace GALVETIX.Watch.Objects.Commands.DebugMessageParse
{
    public enum SupportedDumpMessageType
    {
        KTERM,
        SPRITE,
        FS5000,
        SWIFT_TRACKER,
        SWIFT_TRACKER_GSM,
        ExtendedTextMessages,
        NOVOX,
        ZEBRA,
        G4S,
        UData
    }
}
