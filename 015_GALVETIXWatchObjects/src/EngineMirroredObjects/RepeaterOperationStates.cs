using System;
using NS.Common.Interfaces;
using NS.Monitoring.Objects.MVVM.Attribute;
using NS.Monitoring.Objects.MVVM.Enum;
using NS.Monitoring.Objects.MVVM.TypeIndicator.SumTypes;
using NS.Shared.Serialization;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Utils;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    /// <summary>
    /// Flags: states combine, e.g. Repeat | Unlocked = 0x06; Unset (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum RepeaterOperationStates : ushort
    {
        Unset = 0x00,
        Disabled = 0x01,
        Repeat = 0x02,
        Unlocked = 0x04,
        Hibernate = 0x08
    }
}
