namespace GALVETIX.Watch.Objects.Auth.Accounts
{
    /// <summary>
    /// Stored as a byte; Unban is 0, so a default value means unban, not ban.
    /// </summary>
    public enum AccountOp : byte
    {
        Unban = 0,
        Ban = 1,
        /// <summary>
        /// A block of the account until an expiry, with an optional reason.
        /// </summary>
        Block = 2,
        Unknown = 0xFF
    }
}
