/*
 * Level kinds to filter by: RssiLevel 0, which is the default, and AcVoltage 1.
 */
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel
{
    public enum FilterLevelType
    {
        RssiLevel = 0,
        AcVoltage
    }
}
