/*
 * One bit per member, so statuses combine; for example MinorAlarm | MajorAlarm is 6.
 */
using System;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
    [Flags]
    public enum RepeaterAlarmStatus
    {
        Unset = 0,
        AllOK = 1,
        MinorAlarm = 2,
        MajorAlarm = 4,
        NotApplicable = 8,
        InformationAlarm = 16
    }
}
