/*
 * Time parameter kinds; value 3 is unused, so Presets is 4 and RealTimePresets is 5.
 */
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time
{
    public enum TimeParamsType
    {
        Default = 0,
        AllTime = 1,
        DateRange = 2,
        Presets = 4,
        RealTimePresets = 5,
    }
}
