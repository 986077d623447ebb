/*
 * Date granularity steps ordered from coarse to fine, Week 0 to Minute 9, so larger values mean
 * smaller intervals.
 */
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils
{
    public enum DatePart
    {
        Week = 0,
        Day = 1,
        Hours4 = 2,
        Hours2 = 3,
        Hour = 4,
        Minutes45 = 5,
        Minutes30 = 6,
        Minutes15 = 7,
        Minutes5 = 8,
        Minute = 9,
    }
}
