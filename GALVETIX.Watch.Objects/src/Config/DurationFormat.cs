/*
 * Duration display formats, numbered by position from None 0 to Milliseconds2 6.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config
{
    public enum DurationFormat
    {
        None = 0,
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds1,
        Milliseconds2
    }
}
