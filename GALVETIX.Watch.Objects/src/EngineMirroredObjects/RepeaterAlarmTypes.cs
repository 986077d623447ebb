/*
 * Repeater alarm severities as bytes: Minor 0, Major 1 and Information 2.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum RepeaterAlarmTypes : byte
    {
        Minor = 0x00,
        Major = 0x01,
        Information = 0x02
    }
}
