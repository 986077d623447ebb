/*
 * Combinable repeater state bits in a ushort; Repeat together with Unlocked is 0x06, and Unset
 * 0x00 means no bit is set.
 */
using System;
using GALVETIX.Common.Interfaces;
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    [Flags]
    public enum RepeaterOperationStates : ushort
    {
        Unset = 0x00,
        Disabled = 0x01,
        Repeat = 0x02,
        Unlocked = 0x04,
        Hibernate = 0x08,
        PingError = 0x10
    }
}
