/*
 * Date range kinds with explicit values 0 to 3; Between is zero, so an unset DateRangeType reads
 * as Between.
 */
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange
{
    public enum DateRangeType
    {
        Between = 0,
        Before = 1,
        Since = 2,
        Day = 3,
    }
}
