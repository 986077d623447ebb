/*
 * Four statuses valued 0 to 3 in the order New, InWork, Pending, Closed. New is 0, so a field that
 * is never assigned reads as New.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM
{
    [Flags]
    public enum IncidentStatus
    {
        [LocalizableDescription("Enum_IncidentStatus_New", typeof(Resources))]
        New = 0,
        [LocalizableDescription("Enum_IncidentStatus_InWork", typeof(Resources))]
        InWork = 1,
        [LocalizableDescription("Enum_IncidentStatus_Pending", typeof(Resources))]
        Pending = 2,
        [LocalizableDescription("Enum_IncidentStatus_Closed", typeof(Resources))]
        Closed = 3
    }
}
