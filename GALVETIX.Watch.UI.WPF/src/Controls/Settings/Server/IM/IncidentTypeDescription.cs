/*
 * Incident kinds marked with the Flags attribute, holding the consecutive values 1 to 20 after
 * Unset.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    [System.Flags]
    public enum IncidentTypeDescription
    {
        /// <summary>
        /// Zero is the default value for an unassigned field.
        /// </summary>
        Unset = 0,

        /// <summary>
        /// Each value is set explicitly, so reordering the members does not change their numbers.
        /// </summary>
        TryingToLogInWithWrongPassword = 1,
        LoginAttemptLimitExceeded = 2,
        BlockedUserTriesToLogin = 3,
        UserCreatedWithAdminRights = 4,
        LongtermLossOfConnectionWithTheBase = 5,
        FrequentLossOfConnectionWithTheBase = 6,
        DatabaseWriteQueueOverflow = 7,
        FreeSpaceInTheDatabaseIsRunningout = 8,
        FreeSpaceInTheDatabaseHasRunout = 9,
        ConnectionToEquipmentEstablishedOrLost = 10,
        StateOfEquipmentChanged = 11,
        ChannelsAreBusy = 12,
        RDACHardwareFailure = 13,
        RDACSelectedEventsHappened = 14,
        RDACStateActive = 15,
        DiskSpaceIsRunningout = 16,
        HighMemoryUsage = 17,
        HighCPUUsage = 18,
        EquipmentDisconnectLongTime = 19,
        SwiftAgentInputOutputChanged = 20
    }
}
