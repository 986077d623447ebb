/*
 * Subscriber roles to filter: Unset 0, Source 1 and Target 2.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers
{
    public enum ApplicationType
    {
        Unset = 0,
        Source,
        Target
    }
}
