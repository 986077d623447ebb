/*
 * Client device kinds; value 2 is unused, so Unset is 3.
 */
namespace GALVETIX.Watch.Objects.Auth
{
    public enum DeviceType
    {
        PC = 0,
        Mobile = 1,
        Unset = 3
    }
}
