/*
 * Explicit values 0 to 9 on every member, so reordering members leaves their numbers unchanged.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum State
    {
        invalid = 0,
        available = 1,
        keyed = 2,
        available_cwid_end = 3,
        available_fcc_cleared = 4,
        unavailable_cwid = 5,
        unavailable_fcc1 = 6,
        unavailable_fcc2 = 7,
        mass_rnd_access_detected = 8,
        mass_rnd_access_cleared = 9
    }
}
