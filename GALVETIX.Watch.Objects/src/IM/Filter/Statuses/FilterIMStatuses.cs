/*
 * Filter choices, each a single distinct bit, so several can be OR-ed into one value and tested
 * separately. None is 0.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM.Filter.Statuses
{
    [Flags]
    public enum FilterIMStatuses
    {
        /// <summary>
        /// HasFlag(None) is true for every value, since x &amp; 0 equals 0.
        /// </summary>
        None = 0,
        // Все инциденты
        All = 0b1,
        MyOpenIncidents = 0b10,
        PendingAssignment = 0b000100,
        PendingFirstReaction = 0b001000,
        PendingResolution = 0b010000,
        Deferred = 0b0100000,
        Closed = 0b01000000,

        // Уровень обслуживания
        SLAAll = 0b10000000,
        SLAtRisk = 0b100000000,
        SLABreached = 0b1000000000,
        SLAInProgress = 0b10000000000,
        SLASuccess = 0b100000000000,

        New = 0b1000000000000,
        InWork = 0b10000000000000,
        Archived = 0b100000000000000,
        /// <summary>
        /// 1 &lt;&lt; 15 is 32768. Bit 16 is not used, so SlaClosed is 1 &lt;&lt; 17, and bits 20
        /// to 22 are skipped before ValueChange.
        /// </summary>
        SlaOpen = 1 << 15,
        SlaClosed = 1 << 17,
        SlaFixed = 1 << 18,
        SlaCompleted = 1 << 19,
        ValueChange = 1 << 23,
        Annotated = 1 << 24,
        OpenStatus = 1 << 25,
        VA = 1 << 26
    }
}
