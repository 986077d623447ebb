/*
 * Builds one process-wide table that maps each IncidentType to the rule for detecting it. A rule
 * holds the status event types that feed it, its category and subcategory, its detector kind,
 * whether equipment must be chosen, and its event group. The static constructor fills MainList
 * once, before the type is first used, by adding one initialized DetectionRuleType per incident,
 * and each entry's Type equals its key. Some rules read the same status event, so going from one
 * status event back to incidents can give more than one rule. For example,
 * FreeSpaceInTheDatabaseChanged feeds two database rules.
 */
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.IM.Detection
{
    /// <summary>
    /// Each rule is a mutable property bag. The instances stored in MainList are shared objects, so
    /// changing a property of a looked-up rule changes it for every later lookup.
    /// </summary>
    public class DetectionRuleType
    {
        #region fields

        /// <summary>
        /// Registry keyed by incident type, created and filled by the static constructor. The
        /// indexer throws KeyNotFoundException for a type that was never added, so TryGetValue
        /// suits lookups of arbitrary types. Because the property has a public setter, assigning a
        /// new dictionary replaces all the built-in entries below.
        /// </summary>
        public static Dictionary<IncidentType, DetectionRuleType> MainList { get; set; }

        #endregion

        #region prop

        /// <summary>
        /// быстрый доступ к данным, из класса DetectionRuleType, для рассчета инцидента
        /// </summary>
        public IncidentType Type { get; set; }

        /// <summary>
        /// список StatusEventTypesEnum по которым делается расчет инцидента
        /// </summary>
        public List<StatusEventTypesEnum> StatusEventTypesList { get; set; }

        /// <summary>
        /// категория инцидента
        /// </summary>
        public IncidentCategory Category { get; set; }

        /// <summary>
        /// субкатегория инцидента
        /// </summary>
        public IncidentSubCategory SubCategory { get; set; }

        /// <summary>
        /// тип детектора: Треш детектор, Счетчик детектор, Продолжительноть детектор, Событие детектор
        /// </summary>
        public DetectorType DetectorType { get; set; }

        /// <summary>
        /// можно ли к правилу детектора привязать оборудования ?
        /// Если true - обязательно нужно выбрать и выбор доступен, если false - выбор не доступен
        /// </summary>
        public Boolean UseEquipment { get; set; }

        /// <summary>
        /// группа событий, к которой привязывается детектор; null - без привязки к группе
        /// </summary>
        public WatchEventType? StatusEventTypeGroup { get; set; }

        #endregion

        /// <summary>
        /// Gives every rule an empty list, so StatusEventTypesList is not null after plain
        /// construction.
        /// </summary>
        public DetectionRuleType()
        {
            // In the static table, each object initializer runs after this constructor and
            // replaces this list with its own.
            StatusEventTypesList = new List<StatusEventTypesEnum>();
        }

        /// <summary>
        /// Runs once, before MainList or any other static member is first touched. Dictionary.Add
        /// throws ArgumentException on a repeated key, so adding one IncidentType twice here would
        /// make the type initializer fail and leave DetectionRuleType unusable. Each key therefore
        /// appears once.
        /// </summary>
        static DetectionRuleType()
        {
            // The dictionary must exist before any of the Add calls below.
            MainList = new Dictionary<IncidentType, DetectionRuleType>();

            #region Security

            // Counter rule over one status event for failed logins. UseEquipment false means no
            // equipment is tied to the rule, and with no group given, StatusEventTypeGroup stays
            // null, as in all the Security and Application rules.
            MainList.Add(IncidentType.TryingToLogInWithWrongPassword,
                         new DetectionRuleType
                         {
                             Type = IncidentType.TryingToLogInWithWrongPassword,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.TryingToLogInWithWrongPassword
                             },
                             Category = IncidentCategory.Security,
                             SubCategory = IncidentSubCategory.FailedLogin,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = false
                         });

            // Same counter shape as the failed-login rule, but filed under the Accounts
            // subcategory.
            MainList.Add(IncidentType.LoginAttemptLimitExceeded,
                         new DetectionRuleType
                         {
                             Type = IncidentType.LoginAttemptLimitExceeded,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.LoginAttemptLimitExceeded
                             },
                             Category = IncidentCategory.Security,
                             SubCategory = IncidentSubCategory.Accounts,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = false
                         });

            // Another Accounts counter with its own status event, so blocked-user attempts are
            // counted apart from attempt-limit events.
            MainList.Add(IncidentType.BlockedUserTriesToLogin,
                         new DetectionRuleType
                         {
                             Type = IncidentType.BlockedUserTriesToLogin,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.BlockedUserTriesToLogin
                             },
                             Category = IncidentCategory.Security,
                             SubCategory = IncidentSubCategory.Accounts,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = false
                         });

            // The only Security rule that uses the event detector kind instead of a counter.
            MainList.Add(IncidentType.UserCreatedWithAdminRights,
                         new DetectionRuleType
                         {
                             Type = IncidentType.UserCreatedWithAdminRights,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.UserCreatedWithAdminRights
                             },
                             Category = IncidentCategory.Security,
                             SubCategory = IncidentSubCategory.Accounts,
                             DetectorType = DetectorType.EventDetector,
                             UseEquipment = false
                         });

            #endregion

            #region Application

            // UseEquipment is not set here, so it keeps the bool default false, like the other
            // Application rules. This is the one Application rule that uses the duration detector
            // kind.
            MainList.Add(IncidentType.LongtermLossOfConnectionWithTheBase,
                         new DetectionRuleType
                         {
                             Type = IncidentType.LongtermLossOfConnectionWithTheBase,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.LongtermLossOfConnectionWithTheBase
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Database,
                             DetectorType = DetectorType.DurationDetector
                         });

            // Uses a separate status event from the long-term loss rule above, so the two database
            // connection rules do not share input. One counts occurrences and the other uses a
            // duration detector.
            MainList.Add(IncidentType.FrequentLossOfConnectionWithTheBase,
                         new DetectionRuleType
                         {
                             Type = IncidentType.FrequentLossOfConnectionWithTheBase,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.FrequentLossOfConnectionWithTheBase
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Database,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = false
                         });

            // Event detector over the write-queue overflow event, in the Database subcategory.
            MainList.Add(IncidentType.DatabaseWriteQueueOverflow,
                         new DetectionRuleType
                         {
                             Type = IncidentType.DatabaseWriteQueueOverflow,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.DatabaseWriteQueueOverflow
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Database,
                             DetectorType = DetectorType.EventDetector,
                             UseEquipment = false
                         });

            // Threshold rule over FreeSpaceInTheDatabaseChanged. The next rule reads the same
            // status event, so one free-space change is input to both the running-out and the
            // has-run-out incidents, each through its own threshold detector.
            MainList.Add(IncidentType.FreeSpaceInTheDatabaseIsRunningout,
                         new DetectionRuleType
                         {
                             Type = IncidentType.FreeSpaceInTheDatabaseIsRunningout,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.FreeSpaceInTheDatabaseChanged
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Database,
                             DetectorType = DetectorType.TresholdBaseDetector,
                             UseEquipment = false
                         });

            // Second rule over FreeSpaceInTheDatabaseChanged. Only its key and Type differ from
            // the previous entry.
            MainList.Add(IncidentType.FreeSpaceInTheDatabaseHasRunout,
                         new DetectionRuleType
                         {
                             Type = IncidentType.FreeSpaceInTheDatabaseHasRunout,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.FreeSpaceInTheDatabaseChanged
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Database,
                             DetectorType = DetectorType.TresholdBaseDetector,
                             UseEquipment = false
                         });
            // Threshold rule over the disk-space change event, filed under Health instead of
            // Database.
            MainList.Add(IncidentType.DiskSpaceIsRunningout,
                         new DetectionRuleType
                         {
                             Type = IncidentType.DiskSpaceIsRunningout,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.DiskSpaceChanged
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Health,
                             DetectorType = DetectorType.TresholdBaseDetector,
                             UseEquipment = false
                         });

            // Threshold rule over MemoryUsageChanged, also under Health.
            MainList.Add(IncidentType.HighMemoryUsage,
                         new DetectionRuleType
                         {
                             Type = IncidentType.HighMemoryUsage,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.MemoryUsageChanged
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Health,
                             DetectorType = DetectorType.TresholdBaseDetector,
                             UseEquipment = false
                         });

            // Unlike the memory and disk rules, CPU load uses an event detector fed by a
            // HighCPUUsage status event, not a threshold over a changed-value event.
            MainList.Add(IncidentType.HighCPUUsage,
                         new DetectionRuleType
                         {
                             Type = IncidentType.HighCPUUsage,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.HighCPUUsage
                             },
                             Category = IncidentCategory.Application,
                             SubCategory = IncidentSubCategory.Health,
                             DetectorType = DetectorType.EventDetector,
                             UseEquipment = false
                         });

            #endregion

            #region RadioSystems

            #region Connection

            // First of the radio-system rules, each of which sets UseEquipment true and names an
            // event group. This counter counts established-or-lost connection events in the Common
            // group.
            MainList.Add(IncidentType.ConnectionToEquipmentEstablishedOrLost,
                         new DetectionRuleType
                         {
                             Type = IncidentType.ConnectionToEquipmentEstablishedOrLost,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.ConnectionToEquipmentEstablishedOrLost
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.Connection,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.Common
                         });

            // Reads the same ConnectionToEquipmentEstablishedOrLost event as the previous rule,
            // but through a duration detector. One status event therefore feeds both a count
            // incident and a duration incident.
            MainList.Add(IncidentType.EquipmentDisconnectLongTime,
                         new DetectionRuleType
                         {
                             Type = IncidentType.EquipmentDisconnectLongTime,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.ConnectionToEquipmentEstablishedOrLost
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.Connection,
                             DetectorType = DetectorType.DurationDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.Common
                         });

            #endregion

            #region EquipmentCondition

            // Counter over equipment state changes in the EquipmentCondition group, under the
            // Usage subcategory.
            MainList.Add(IncidentType.StateOfEquipmentChanged,
                         new DetectionRuleType
                         {
                             Type = IncidentType.StateOfEquipmentChanged,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.TheStateEquipmentHasChanged
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.Usage,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.EquipmentCondition
                         });

            #endregion

            #region RDAC

            // RDACEvensHappened feeds both this event-detector rule and the counter rule that
            // follows, and both are in the RDAC group.
            MainList.Add(IncidentType.RDACHardwareFailure,
                         new DetectionRuleType
                         {
                             Type = IncidentType.RDACHardwareFailure,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.RDACEvensHappened
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.Rdac,
                             DetectorType = DetectorType.EventDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.RDAC
                         });

            // Counter over the same RDAC events. The RDACStateActive rule is added by a second Add
            // that starts on this call's closing line; it uses a duration detector over its own
            // status event.
            MainList.Add(IncidentType.RDACSelectedEventsHappened,
                         new DetectionRuleType
                         {
                             Type = IncidentType.RDACSelectedEventsHappened,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.RDACEvensHappened
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.Rdac,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.RDAC
                         }); MainList.Add(IncidentType.RDACStateActive,
                                        new DetectionRuleType
                                        {
                                            Type = IncidentType.RDACStateActive,
                                            StatusEventTypesList = new List<StatusEventTypesEnum>
                                            {
                                                StatusEventTypesEnum.RDACStateActive
                                            },
                                            Category = IncidentCategory.RadioSystems,
                                            SubCategory = IncidentSubCategory.Rdac,
                                            DetectorType = DetectorType.DurationDetector,
                                            UseEquipment = true,
                                            StatusEventTypeGroup = WatchEventType.RDAC
                                        });
            #endregion

            #region Common

            // Input/output changes form a counter rule in the Pins event group, with category
            // RadioSystems and subcategory InputOutput.
            MainList.Add(IncidentType.SwiftAgentInputOutputChanged,
                         new DetectionRuleType
                         {
                             Type = IncidentType.SwiftAgentInputOutputChanged,
                             StatusEventTypesList = new List<StatusEventTypesEnum>
                             {
                                 StatusEventTypesEnum.InputOutputChanged
                             },
                             Category = IncidentCategory.RadioSystems,
                             SubCategory = IncidentSubCategory.InputOutput,
                             DetectorType = DetectorType.CounterDetector,
                             UseEquipment = true,
                             StatusEventTypeGroup = WatchEventType.Pins
                         });

            #endregion

            #endregion
        }
    }
}
