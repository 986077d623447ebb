/*
 * Four priorities whose values rise from Critical at 0 to Low at 3. Ordering by value therefore
 * puts Critical first, and an unset field holds Critical.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM
{
    [Flags]
    public enum IncidentPriority
    {
        [LocalizableDescription("Enum_IncidentPriority_Critical", typeof(Resources))]
        Critical = 0,
        [LocalizableDescription("Enum_IncidentPriority_High", typeof(Resources))]
        High = 1,
        [LocalizableDescription("Enum_IncidentPriority_Moderate", typeof(Resources))]
        Moderate = 2,
        [LocalizableDescription("Enum_IncidentPriority_Low", typeof(Resources))]
        Low = 3,
    }
}
