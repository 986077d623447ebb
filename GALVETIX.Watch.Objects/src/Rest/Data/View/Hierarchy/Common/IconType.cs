/*
 * Icon kinds for hierarchy entries, with Unset as the default zero value.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public enum IconType
    {
        Unset,
        DefaultFolder,
        UserFolder
    }
}
