/*
 * Squelch types as bytes: CSQ 0, TPL 1 and DPL 2.
 */
namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum SquelchTypes : byte
    {
        CSQ = 0x00, TPL = 0x01, DPL = 0x02
    }
}
