/*
 * Kinds of filter model item, numbered by position from Unset 0 to OwnerUsers 17; inserting a
 * member renumbers all later ones.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    public enum ModelItemType
    {
        Unset = 0,
        Messages,
        OptionsCallSource,
        Quantity,
        StructureV2,
        Subscribers,
        Time,
        TimeSpan,
        WorkHours,
        Composite,
        RuleOptions,
        ShowRcm,
        CategoriesIM,
        StatusEvents,
        StatusIM,
        RssiLevel,
        Priorities,
        OwnerUsers
    }
}
