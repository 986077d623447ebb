/*
 * Four incident categories valued 0 to 3, each with a description key; Unknown is 0, so an unset
 * field holds it. The binary literals are plain integers: 0b0011 is 3.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM
{
    [Flags]
    public enum IncidentCategory
    {
        [LocalizableDescription("Enum_IncidentCategory_Unknown", typeof(Resources))]
        Unknown = 0b0000,
        [LocalizableDescription("Enum_IncidentCategory_Security", typeof(Resources))]
        Security = 0b0001,
        [LocalizableDescription("Enum_IncidentCategory_Application", typeof(Resources))]
        Application = 0b0010,
        [LocalizableDescription("Enum_IncidentCategory_RadioSystems", typeof(Resources))]
        RadioSystems = 0b0011,
    }
}
