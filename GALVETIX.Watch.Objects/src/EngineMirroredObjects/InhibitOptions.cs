/*
 * Byte-coded transmit inhibit options, with sequential values from Disabled 0 to OnColorCode 3
 * rather than flags.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum InhibitOptions : byte
    {
        Disabled = 0x00,
        OnWrongPL = 0x01,
        OnBusyCarrier = 0x02,
        OnColorCode = 0x03
    }
}
