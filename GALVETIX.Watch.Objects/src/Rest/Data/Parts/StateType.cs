/*
 * Explicit values: Unset 0, Released 1, Detected 2.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public enum StateType
    {
        Unset = 0,
        Released = 1,
        Detected = 2,
    }
}
