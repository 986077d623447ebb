/*
 * Bit flags for account changes that combine in one value, e.g. PasswordChanged|RoleChanged is 3.
 */
using System;

namespace GALVETIX.Watch.Objects.Auth.Accounts
{
    [Flags]
    public enum AccountUpdateOptions
    {
        None = 0,
        PasswordChanged = 1,
        RoleChanged = 2,
        MultiplicityChanged = 4,
        AccountFrozen = 8,
        Banned = 16,
        EmailChanged = 32,
        IsDeleted = 64
    }
}
