/*
 * RSSI level scale choices, numbered from All 0 to BadAndGood 4.
 */
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel
{
    public enum FilterLevelScale
    {
        All = 0,
        OnlyBad,
        Range,
        OnlyGood,
        BadAndGood
    }
}
