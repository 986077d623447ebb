/*
 * Lists the built-in detection rules as the integers 1 to 18, one per member in declaration order,
 * written as binary literals. Each member carries a LocalizableDescription attribute that pairs a
 * resource key with the Resources class. Every key is the prefix Enum_DefaultDetectionRuleType_
 * followed by the member's own name.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM.Detection
{
    /// <summary>
    /// Flags only changes how Enum.ToString, Enum.Parse and similar calls treat values. Any value
    /// that has its own member, such as 3, still prints as that member's name.
    /// </summary>
    [Flags]
    public enum DefaultDetectionRuleType
    {
        // Неудачная попытка входа в систему
        [LocalizableDescription("Enum_DefaultDetectionRuleType_FailedLoginAttempt", typeof(Resources))]
        FailedLoginAttempt = 0b1,

        // Множественная авторизация с одного логина
        [LocalizableDescription("Enum_DefaultDetectionRuleType_MultipleLoginsBlocked", typeof(Resources))]
        MultipleLoginsBlocked = 0b10,

        // Попытка авторизации заблокированного пользователя
        [LocalizableDescription("Enum_DefaultDetectionRuleType_BlockedUserLogin", typeof(Resources))]
        BlockedUserLogin = 0b11,

        // Создание пользователя с правами администратора
        [LocalizableDescription("Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights", typeof(Resources))]
        UserCreatedWithAdminRights = 0b100,

        /// <summary>
        /// 0b101 is 5, one above UserCreatedWithAdminRights at 0b100.
        /// </summary>
        [LocalizableDescription("Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase", typeof(Resources))]
        LongtermLossOfConnectionWithTheBase = 0b101,

        [LocalizableDescription("Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable", typeof(Resources))]
        ConnectionToDatabaseServerIsNotStable = 0b110,

        // Потеря связи с БД
        [LocalizableDescription("Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed", typeof(Resources))]
        ConnectionToDatabaseFailed = 0b111,

        // Заканчивается место в БД
        [LocalizableDescription("Enum_DefaultDetectionRuleType_DatabaseAlmostFull", typeof(Resources))]
        DatabaseAlmostFull = 0b1000,

        /// <summary>
        /// 0b1001 is 9. Binary literals read as ordinary integers, so the next value, 0b1010, is
        /// 10.
        /// </summary>
        [LocalizableDescription("Enum_DefaultDetectionRuleType_DatabaseFull", typeof(Resources))]
        DatabaseFull = 0b1001,

        //Исчерпание места на диске
        [LocalizableDescription("Enum_DefaultDetectionRuleType_DiskAlmostFull", typeof(Resources))]
        DiskAlmostFull = 0b1010,

        // High RAM usage
        [LocalizableDescription("Enum_DefaultDetectionRuleType_HighRAMUsage", typeof(Resources))]
        HighRAMUsage = 0b1011,

        // High CPU usage
        [LocalizableDescription("Enum_DefaultDetectionRuleType_HighCPUUsage", typeof(Resources))]
        HighCPUUsage = 0b1100,

        // Нестабильное подключение к системам связи
        [LocalizableDescription("Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems", typeof(Resources))]
        NotStableConnectionToRadioSystems = 0b1101,

        /// <summary>
        /// 0b1110 is 14; RDACHardwareFailure follows at 15 and RDACEquipmentWorksUnstable at 16
        /// (0b10000).
        /// </summary>
        [LocalizableDescription("Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems", typeof(Resources))]
        ImproveConnectionToRadioSystems = 0b1110,

        // RDAC hardware failure
        [LocalizableDescription("Enum_DefaultDetectionRuleType_RDACHardwareFailure", typeof(Resources))]
        RDACHardwareFailure = 0b1111,

        // RDAC Equipment Works Unstable
        [LocalizableDescription("Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable", typeof(Resources))]
        RDACEquipmentWorksUnstable = 0b10000,

        [LocalizableDescription("Enum_DefaultDetectionRuleType_RDACACLongFailure", typeof(Resources))]
        RDACACLongFailure = 0b10001,

        /// <summary>
        /// ConnectionLost, 0b10010, is 18 and the highest value. Renaming any member leaves its
        /// resource key string as it is unless that string is edited to match.
        /// </summary>
        [LocalizableDescription("Enum_DefaultDetectionRuleType_ConnectionLost", typeof(Resources))]
        ConnectionLost = 0b10010
    }
}
