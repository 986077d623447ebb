/*
 * Three RSSI level filter modes, numbered 0 to 2 in declaration order.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel
{
    public enum RssiLevelType
    {
        All = 0,
        OnlyBad,
        Range,
    }
}
