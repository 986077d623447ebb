/*
 * Names four detector kinds valued 0 to 3; CounterDetector is 0, so an unset field holds it.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM.Detection
{
    [Flags]
    public enum DetectorType
    {
        CounterDetector = 0,
        DurationDetector = 1,
        TresholdBaseDetector = 2,
        EventDetector = 3
    }
}
