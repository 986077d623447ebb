/*
 * Numbers the incident kinds. Only Unset is given a value, 0, and every later member is the
 * previous value plus one, so LowBattery is 21 and VehicleMalfunction is 23. Inserting or
 * reordering a member shifts every value after it. Many names match members of
 * StatusEventTypesEnum, yet the numbers differ: ChannelsAreBusy is 12 here and 10 there, so
 * converting by integer cast does not keep the meaning.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM
{
    [Flags]
    public enum IncidentType
    {
        [LocalizableDescription("Enum_IncidentType_Unset", typeof(Resources))]
        Unset = 0b0000,
        
        #region Watch -> ExecutionManager
        [LocalizableDescription("Enum_IncidentType_TryingToLogInWithWrongPassword", typeof(Resources))]
        TryingToLogInWithWrongPassword,

        [LocalizableDescription("Enum_IncidentType_LoginAttemptLimitExceeded", typeof(Resources))]
        LoginAttemptLimitExceeded,

        [LocalizableDescription("Enum_IncidentType_BlockedUserTriesToLogin", typeof(Resources))]
        BlockedUserTriesToLogin,

        [LocalizableDescription("Enum_IncidentType_UserCreatedWithAdminRights", typeof(Resources))]
        UserCreatedWithAdminRights,
        
        [LocalizableDescription("Enum_IncidentType_LongtermLossOfConnectionWithTheBase", typeof(Resources))]
        LongtermLossOfConnectionWithTheBase,

        [LocalizableDescription("Enum_IncidentType_FrequentLossOfConnectionWithTheBase", typeof(Resources))]
        FrequentLossOfConnectionWithTheBase,

        [LocalizableDescription("Enum_IncidentType_DatabaseWriteQueueOverflow", typeof(Resources))]
        DatabaseWriteQueueOverflow,

        /// <summary>
        /// FreeSpaceInTheDatabaseIsRunningout is 8 and FreeSpaceInTheDatabaseHasRunout is 9. Their
        /// keys end in Warning and Error rather than in the member names.
        /// </summary>
        [LocalizableDescription("Enum_IncidentType_FreeSpaceInTheDatabaseWarning", typeof(Resources))]
        FreeSpaceInTheDatabaseIsRunningout,

        [LocalizableDescription("Enum_IncidentType_FreeSpaceInTheDatabaseError", typeof(Resources))]
        FreeSpaceInTheDatabaseHasRunout,

        [LocalizableDescription("Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost", typeof(Resources))]
        ConnectionToEquipmentEstablishedOrLost,

        /// <summary>
        /// StateOfEquipmentChanged is 11; its key uses TheStateEquipmentHasChanged rather than the
        /// member name.
        /// </summary>
        [LocalizableDescription("Enum_IncidentType_TheStateEquipmentHasChanged", typeof(Resources))]
        StateOfEquipmentChanged,

        [LocalizableDescription("Enum_IncidentType_ChannelsAreBusy", typeof(Resources))]
        ChannelsAreBusy,

        /// <summary>
        /// RDACHardwareFailure (13) and RDACSelectedEventsHappened (14) share the key
        /// Enum_IncidentType_RDACEvensHappened with the same resource type, so both get the same
        /// description.
        /// </summary>
        [LocalizableDescription("Enum_IncidentType_RDACEvensHappened", typeof(Resources))]
        RDACHardwareFailure,

        [LocalizableDescription("Enum_IncidentType_RDACEvensHappened", typeof(Resources))]
        RDACSelectedEventsHappened,

        [LocalizableDescription("Enum_IncidentType_RDACStateActive", typeof(Resources))]
        RDACStateActive,

        [LocalizableDescription("Enum_IncidentType_DiskSpaceIsRunningout", typeof(Resources))]
        DiskSpaceIsRunningout,

        [LocalizableDescription("Enum_IncidentType_HighMemoryUsage", typeof(Resources))]
        HighMemoryUsage,

        [LocalizableDescription("Enum_IncidentType_HighCPUUsage", typeof(Resources))]
        HighCPUUsage,

        [LocalizableDescription("Enum_IncidentType_EquipmentDisconnectLongTime", typeof(Resources))]
        EquipmentDisconnectLongTime,

        [LocalizableDescription("Enum_IncidentType_SwiftAgentInputOutputChanged", typeof(Resources))]
        SwiftAgentInputOutputChanged,
        #endregion

        /// <summary>
        /// LowBattery, LowBatteryInTracker and VehicleMalfunction sit outside the region and carry
        /// no LocalizableDescription attribute.
        /// </summary>
        LowBattery,
        LowBatteryInTracker,
        VehicleMalfunction
    }
}
