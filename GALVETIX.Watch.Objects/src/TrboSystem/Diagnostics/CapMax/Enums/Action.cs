/*
 * Unassigned members follow the previous value: accepted is 1, queued 4, rejected 5, grant_update
 * 6.
 */
using System;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum Action
    {
        invalid = 0,
        accepted,
        success = 2,
        granted = 3,
        queued,
        rejected,
        grant_update
    }
}
