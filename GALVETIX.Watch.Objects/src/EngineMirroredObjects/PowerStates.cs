/*
 * Power states as bytes: Low is 0, the default, and High is 1.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum PowerStates : byte
    {
        Low = 0x00,
        High = 0x01
    }
}
