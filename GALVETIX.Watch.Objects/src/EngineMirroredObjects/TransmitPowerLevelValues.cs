/*
 * Transmit power levels as ushort: LOW is 0, HIGH is 3, and Unset is 0xFFFF, the largest ushort.
 * The description keys use nameof, so they follow the Resources property names.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum TransmitPowerLevelValues : ushort
    {
        [LocalizableDescription(nameof(Resources.Enum_TransmitPowerLevelValues_PWR_LVL_LOW), typeof(Resources))]
        PWR_LVL_LOW = 0x00,
        [LocalizableDescription(nameof(Resources.Enum_TransmitPowerLevelValues_PWR_LVL_HIGH), typeof(Resources))]
        PWR_LVL_HIGH = 0x03,
        Unset = 0xFFFF,
    }
}
