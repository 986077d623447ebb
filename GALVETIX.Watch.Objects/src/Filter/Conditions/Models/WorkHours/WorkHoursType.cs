/*
 * Names the ways a work-hours condition can be set; explicit values 0 to 3 fix each stored number.
 */
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours
{
    /// <summary>
    /// Default is 0; TwentyFourXSeven is 1.
    /// </summary>
    public enum WorkHoursType
    {
        Default = 0,
        TwentyFourXSeven = 1,
        SameEachDay = 2,
        VaryByDay = 3,
    }
}
