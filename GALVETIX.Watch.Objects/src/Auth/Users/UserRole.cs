/*
 * Flag roles; the 0x1000 bit, which is IncidentManager's value, is also set in Standard,
 * Administrator and System.
 */
using System;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    [Flags]
    public enum UserRole
    {
        Unset = 0,
        Standard = 0x1001,
        Administrator = 0x1002,
        System = 0x1004,
        IncidentManager = 0x1000
    }
}
