/*
 * Quantity model modes: Unset 0, Default 1 and DesiredFrames 2.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity
{
    public enum ApplicationType
    {
        Unset = 0,
        Default,
        DesiredFrames
    }
}
