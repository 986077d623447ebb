/*
 * Byte personality codes; 0x06 is skipped and Unset is 0xFF, so a zero-initialised value reads as
 * Analog, not Unset.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum PersonalityTypes : byte
    {
        Analog = 0x00,
        Digital = 0x01,
        CapacityPlusSystem = 0x02,
        CapacityPlusVoice = 0x03,
        CapacityPlusData = 0x04,
        DynamicMixedMode = 0x05,
        LinkedCapacityPlusVoice = 0x07,
        LinkedCapacityPlusData = 0x08,
        Unset = 0xFF
    }
}
