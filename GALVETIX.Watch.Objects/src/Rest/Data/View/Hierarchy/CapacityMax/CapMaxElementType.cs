/*
 * Element kinds for a hierarchy view, with Unset as the default zero value.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.CapacityMax
{
    public enum CapMaxElementType
    {
        Unset,
        CapMaxTc,
        CapMaxDgw,
        CapMaxVgw
    }
}
