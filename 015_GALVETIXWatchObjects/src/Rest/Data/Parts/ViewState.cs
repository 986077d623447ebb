namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    /// <summary>
    /// Unlike most enums here, Unset is last at 21 and 0 is Unlicensed, so a default value means
    /// Unlicensed.
    /// </summary>
    public enum ViewState
    {
        Unlicensed = 0,
        Major = 1,
        RedundancyActive = 2,
        Minor = 3,
        Locked = 4,
        KnockedDown = 5,
        Disabled = 6,
        Info = 7,
        RdacOrange = 8,
        PmOnly = 9,
        Connected = 10,
        RedundancyStandby = 11,
        MaintenanceMode = 12,
        Shutdown = 13,
        Booting = 14,
        Connecting = 15,
        Disconnected = 16,
        NotOnServer = 17,
        PrimaryInactive = 18,
        SecondaryInactive = 19,
        SecondaryActive = 20,
        Unset = 21
    }
}
