/*
 * Repeater alarm states as bytes: Released 0 and Detected 1.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum RepeaterAlarmStates : byte
    {
        Released = 0x00,
        Detected = 0x01
    }
}
