/*
 * Numbers the kinds of status event, starting from Unknown at 0. Members without an initializer
 * take the previous value plus one, and the explicit values 12, 18, 19 and 20 pin the members that
 * carry them, leaving 11 and 17 with no name. Every member carries a LocalizableDescription key.
 * Most keys repeat the member name, but FreeSpaceInTheDatabaseChanged and MemoryUsageChanged use
 * different ones.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
    public enum StatusEventTypesEnum
    {
        /// <summary>
        /// Unknown is 0, so it is what a new field or default(StatusEventTypesEnum) holds.
        /// </summary>
        [LocalizableDescription("Enum_StatusEventTypesEnum_Unknown", typeof(Resources))]
        Unknown = 0,

        #region Watch -> ExecutionManager
        // SecurityModule
        [LocalizableDescription("Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword", typeof(Resources))]
        TryingToLogInWithWrongPassword = 1,

        [LocalizableDescription("Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded", typeof(Resources))]
        LoginAttemptLimitExceeded,

        [LocalizableDescription("Enum_StatusEventTypesEnum_BlockedUserTriesToLogin", typeof(Resources))]
        BlockedUserTriesToLogin,

        [LocalizableDescription("Enum_StatusEventTypesEnum_UserCreatedWithAdminRights", typeof(Resources))]
        UserCreatedWithAdminRights,

        [LocalizableDescription("Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase", typeof(Resources))]
        LongtermLossOfConnectionWithTheBase,

        // ExecutionManager
        [LocalizableDescription("Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow", typeof(Resources))]
        DatabaseWriteQueueOverflow,

        [LocalizableDescription("Enum_StatusEventTypesEnum_FreeSpaceInTheDatabase", typeof(Resources))]
        FreeSpaceInTheDatabaseChanged,

        [LocalizableDescription("Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost", typeof(Resources))]
        ConnectionToEquipmentEstablishedOrLost,

        [LocalizableDescription("Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged", typeof(Resources))]
        TheStateEquipmentHasChanged,

        // ChannelStat
        [LocalizableDescription("Enum_StatusEventTypesEnum_ChannelsAreBusy", typeof(Resources))]
        ChannelsAreBusy,

        /// <summary>
        /// ChannelsAreBusy counts up to 10, so 12 skips 11. Inserting two members above here would
        /// make ChannelsAreBusy 12 as well, and the compiler accepts that duplicate value.
        /// </summary>
        [LocalizableDescription("Enum_StatusEventTypesEnum_RDACEvensHappened", typeof(Resources))]
        RDACEvensHappened = 12,

        [LocalizableDescription("Enum_StatusEventTypesEnum_RDACStateActive", typeof(Resources))]
        RDACStateActive,

        [LocalizableDescription("Enum_StatusEventTypesEnum_DiskSpaceChanged", typeof(Resources))]
        DiskSpaceChanged,

        // SystemInfo
        [LocalizableDescription("Enum_StatusEventTypesEnum_HighMemoryUsage", typeof(Resources))]
        MemoryUsageChanged,

        [LocalizableDescription("Enum_StatusEventTypesEnum_HighCPUUsage", typeof(Resources))]
        HighCPUUsage,

        /// <summary>
        /// HighCPUUsage reaches 16 by counting, so the explicit 18 leaves 17 unused.
        /// </summary>
        [LocalizableDescription("Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase", typeof(Resources))]
        FrequentLossOfConnectionWithTheBase = 18,

        // SwiftAgentInputOutputChanged
        [LocalizableDescription("Enum_StatusEventTypesEnum_InputOutputChanged", typeof(Resources))]
        InputOutputChanged = 19,
        #endregion

        /// <summary>
        /// Placed outside the region but numbered 20, right after InputOutputChanged at 19.
        /// </summary>
        [LocalizableDescription("Enum_StatusEventTypesEnum_MaintenanceModeChanged", typeof(Resources))]
        MaintenanceModeChanged = 20,
    }
}
