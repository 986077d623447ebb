namespace GALVETIX.Watch.Objects.Auth.Accounts
{
    /// <summary>
    /// Stored as a byte; Unban is 0, so a default value means unban, not ban.
    /// </summary>
    public enum AccountOp : byte
    {
        Unban = 0,
        Ban = 1,
        Unknown = 0xFF
    }
}
