/*
 * Serves the texts of the generated Resources class from an external language file first and from
 * the assembly's embedded resources second, and keeps a notifying object of text properties. RM, a
 * ResourceManager, asks a LocalizationReader for a key made of the resource base name plus the
 * entry name. It falls back to the embedded resources when the reader returns null or when no
 * reader was supplied. LocalizationReader forwards to static LocalizationStorage calls, so all
 * readers share one chosen language file. Resources_DO keeps one string per text and raises
 * PropertyChanged from each shown setter, so bound views refresh when a text is reassigned.
 */
namespace GALVETIX.Watch.Objects.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    public partial class Resources {
        /// <summary>
        /// Resource manager for the Resources base name that puts the external language file ahead
        /// of the embedded resources. Both overrides ask the reader on every call. A language
        /// switch made through the reader therefore shows up on the next lookup without creating a
        /// new manager.
        /// </summary>
        private class RM : global::System.Resources.ResourceManager
        {
            /// <summary>
            /// Binds the manager to this assembly's embedded resource set under the same base name
            /// that the overrides use as the key prefix. A null reader is accepted and turns both
            /// overrides into plain pass-throughs to the base class.
            /// </summary>
            public RM(LocalizationReader reader) : base("GALVETIX.Watch.Objects.Properties.Resources", typeof(Resources).Assembly)
            {
                Reader = reader;
            }
            
            /// <summary>
            /// The shown code assigns this only in the constructor, so whether the language file is
            /// consulted is fixed for the lifetime of the manager. Both overrides read it on each
            /// lookup to choose between the file-first chain and the plain base behaviour.
            /// </summary>
            public LocalizationReader Reader { get; private set; }

            /// <summary>
            /// Returns the text for name as an object. With a reader attached, the language file
            /// answer wins, and otherwise the embedded string for the requested culture is used.
            /// The fallback calls base.GetString rather than base.GetObject, so with a reader
            /// attached this override yields only string values. Unlike GetString, it returns null
            /// when neither source knows the name.
            /// </summary>
            public override object GetObject(string name, global::System.Globalization.CultureInfo culture)
            {
                // Without a reader, the full base behaviour applies, including resources that are
                // not strings.
                if(Reader == null)
                    return base.GetObject(name, culture);
                // Keys in the language file are the full resource base name plus the entry name.
                // For example, the entry Notif_Locked is looked up as
                // "GALVETIX.Watch.Objects.Properties.Resources.Notif_Locked". Renaming the
                // namespace or the resource file without also updating the language files makes
                // every lookup fall back to the built-in texts.
                var s = Reader.GetLocalizationString("GALVETIX.Watch.Objects.Properties.Resources." + name);
                // Only null counts as missing, so any non-null text from the language file is
                // returned unchanged. The culture argument is never passed to the reader. A file
                // entry therefore overrides the embedded text for every culture.
                if(s == null)
                    s = base.GetString(name, culture);
                return s;
            }

            /// <summary>
            /// Three-step lookup: language file, then embedded resources for the given culture,
            /// then a fixed marker string. For example, if the language file lacks the key for
            /// Notif_Locked but the embedded resources contain Notif_Locked, the embedded text is
            /// returned. If both lack it, the marker is returned, so callers get a visible text
            /// instead of null.
            /// </summary>
            public override string GetString(string name, global::System.Globalization.CultureInfo culture)
            {
                // This early return skips the marker step, so without a reader a missing name
                // still yields whatever the base class returns, which can be null.
                if(Reader == null)
                    return base.GetString(name, culture);
                // Uses the same key format as GetObject; the culture parameter only affects the
                // embedded fallback below.
                var s = Reader.GetLocalizationString("GALVETIX.Watch.Objects.Properties.Resources." + name);
                // A null from the language file, including the case where the file has no such
                // key, sends the lookup to the embedded resources for the caller's culture.
                if(s == null)
                    s = base.GetString(name, culture);
				// Reached only when both sources miss. The marker is a constant rather than a
				// lookup, so it is identical whatever language file is selected.
				if(s == null)
                    return "??? ?? ????";
                // Here the result is the file text, the embedded text or the marker, so this path
                // never returns null.
                return s;
            }
        }
		
		/// <summary>
		/// Thin wrapper over LocalizationStorage that holds no state of its own. Every instance
		/// reads and changes the same selection through static calls, so the reader handed to RM
		/// and any other instance see identical texts.
		/// </summary>
		internal class LocalizationReader {
            /// <summary>
            /// Creating a reader selects the English file again. Constructing a new instance after
            /// ChangeLocalizationSourceFile therefore undoes that switch for every reader.
            /// </summary>
            internal LocalizationReader() {
                // The English file is chosen unconditionally here; any other language must be
                // selected afterwards with ChangeLocalizationSourceFile.
                GALVETIX.Localization.LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
            }
			
			/// <summary>
			/// Switches the shared language file. Because RM queries the reader on each call, texts
			/// fetched after this call come from the new file. Strings a caller already stored keep
			/// their old values until they are fetched again.
			/// </summary>
			internal void ChangeLocalizationSourceFile(string localizationFileName) {
				// The name is forwarded unchanged; how a missing or unreadable file is handled is
				// decided by LocalizationStorage, not by this wrapper.
				GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName);
			}
			
			/// <summary>
			/// Returns whatever the storage reports for the full key. RM takes null to mean the key
			/// is absent and falls back to the embedded resources in that case.
			/// </summary>
			internal string GetLocalizationString(string resourceName) {
				// No caching or key rewriting happens here. The caller must pass the full key,
				// which RM builds by prefixing the resource base name to the entry name.
				return GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName);
			}
		}
		
		private partial class Resources_DO :  GALVETIX.Watch.Objects.Properties.IResources_DO, global::System.ComponentModel.INotifyPropertyChanged {
			/// <summary>
			/// Each private field backs one text and starts as null until something assigns it. A
			/// getter read before that returns null; it never substitutes the embedded or file text
			/// the way RM.GetString does.
			/// </summary>
			private string _NotifyChannelNumberChanged;
			
			/// <summary>
			/// Fields ending in _desc pair with the field of the same stem. They hold a second text
			/// for the same notification, which is stored and announced independently of the first.
			/// </summary>
			private string _NotifyChannelNumberChanged_desc;
			
			private string _NotifyIPSiteActive;
			
			private string _NotifyIPSiteActive_desc;
			
			private string _NotifyIPSiteDown;
			
			private string _NotifyIPSiteDown_desc;
			
			private string _NotifyIPSiteMonitorFailed;
			
			private string _NotifyIPSiteMonitorFailed_desc;
			
			private string _NotifyIPSiteMonitorStarted;
			
			private string _NotifyIPSiteMonitorStarted_desc;
			
			private string _NotifyPeerConnected;
			
			private string _NotifyPeerConnected_desc;
			
			private string _NotifyPeerDisconnected;
			
			private string _NotifyPeerDisconnected_desc;
			
			private string _NotifyRepeaterStateChanged;
			
			private string _NotifyRepeaterStateChanged_desc;
			
			private string _NotifyTransmitPowerLevelChanged;
			
			private string _NotifyTransmitPowerLevelChanged_desc;
			
			private string _Notif_ConnectedPeers;
			
			private string _Notif_Disabled;
			
			private string _Notif_DisconnectedPeers;
			
			private string _Notif_Enabled;
			
			private string _Notif_Hardware;
			
			private string _Notif_Hibernate;
			
			private string _Notif_Knockdown;
			
			private string _Notif_Locked;
			
			private string _Notif_Software;
			
			private string _Notif_TPL_High;
			
			private string _Notif_TPL_Low;
			
			private string _Notif_Unknown;
			
			private string _WatchServerTimeStamp;
			
			private string _AllRadios_text;
			
			private string _Enum_TransmitPowerLevelValues_PWR_LVL_HIGH;
			
			private string _Enum_TransmitPowerLevelValues_PWR_LVL_LOW;
			
			private string _Notify_BlackoutBody;
			
			private string _Notify_BlackoutSubj;
			
			private string _Agent_Analog;
			
			private string _Agent_ChannelNo;
			
			private string _Agent_Digital;
			
			private string _Agent_firmwareVer;
			
			private string _Agent_IP;
			
			private string _Agent_ModelNumber;
			
			private string _Agent_Name;
			
			private string _Agent_ObLink;
			
			private string _Agent_Port;
			
			private string _Agent_RadioLink;
			
			private string _Agent_RFBand;
			
			private string _Agent_serial;
			
			private string _Agent_str_connected;
			
			private string _Agent_str_notConnected;
			
			private string _Agent_type;
			
			private string _Agent_zone;
			
			private string _Enum_SubscriberType_AllowAll;
			
			private string _Enum_SubscriberType_Mask;
			
			private string _Enum_SubscriberType_Range;
			
			private string _Enum_SubscriberType_Single;
			
			private string _Enum_DateRangeType_Before;
			
			private string _Enum_DateRangeType_Between;
			
			private string _Enum_DateRangeType_Since;
			
			private string _Enum_TimeParamsType_AllTime;
			
			private string _Enum_TimeParamsType_DateRange;
			
			private string _Enum_TimeParamsType_DateTimeRange;
			
			private string _Time_range;
			
			private string _StringSite;
			
			private string _StringPeer;
			
			private string _StringSlot;
			
			private string _License_InvalidLicenseCaption;
			
			private string _Enum_WorkHoursType_SameEachDay;
			
			private string _Enum_WorkHoursType_TwentyFourXSeven;
			
			private string _Enum_WorkHoursType_VaryByDay;
			
			private string _WorkHours_Caption;
			
			private string _Enum_RadioLinkType_GPIO;
			
			private string _Enum_RadioLinkType_None;
			
			private string _Enum_RadioLinkType_OptionBoard;
			
			private string _Enum_RCMCallSources_NaiApplication;
			
			private string _Enum_RCMCallSources_PhonePatch;
			
			private string _Enum_RCMCallSources_Radio;
			
			private string _Enum_RCMCallSources_RemoteSite;
			
			private string _Enum_RCMCallSources_Unknown;
			
			private string _Notify_EnterpriseMonitoringActive;
			
			private string _Notify_EnterpriseMonitoringDown;
			
			private string _Notify_EnterpriseServiceActive;
			
			private string _Notify_EnterpriseServiceDown;
			
			private string _Agent_RadioConnected;
			
			private string _Agent_RadioNotConnected;
			
			private string _Enum_EventTypes_DeKey;
			
			private string _Enum_EventTypes_Interrupt;
			
			private string _Filter_TimePreset_10min;
			
			private string _Filter_TimePreset_15min;
			
			private string _Filter_TimePreset_1h;
			
			private string _Filter_TimePreset_1min;
			
			private string _Filter_TimePreset_5min;
			
			private string _Enum_NotifyClass_Location;
			
			private string _Enum_NotifyClass_OptionBoard;
			
			private string _Enum_NotifyClass_Registration;
			
			private string _Enum_NotifyClass_System;
			
			private string _Enum_NotifyClass_Telemetry;
			
			private string _Enum_NotifyClass_TextMessages;
			
			private string _Enum_NotifyClass_Voice;
			
			private string _NSC_ARS_AcknowledgementFailure;
			
			private string _NSC_ARS_AcknowledgementSuccess;
			
			private string _NSC_ARS_Query;
			
			private string _NSC_ARS_Register;
			
			private string _NSC_ARS_Unregister;
			
			private string _NSC_broadcastCall;
			
			private string _NSC_GPS_Emergency;
			
			private string _NSC_GPS_ImmediateLocationReportNoData;
			
			private string _NSC_GPS_ImmediateLocationReportWithData;
			
			private string _NSC_GPS_ImmediateLocationRequest;
			
			private string _NSC_GPS_Query;
			
			private string _NSC_GPS_SwiftV2_Query;
			
			private string _NSC_GPS_SwiftV2_Trigger;
			
			private string _NSC_GPS_Trigger;
			
			private string _NSC_GPS_TriggeredLocationReportNoData;
			
			private string _NSC_GPS_TriggeredLocationReportWithData;
			
			private string _NSC_GPS_TriggeredLocationStartAnswerFailure;
			
			private string _NSC_GPS_TriggeredLocationStartAnswerSuccess;
			
			private string _NSC_GPS_TriggeredLocationStartRequest;
			
			private string _NSC_GPS_TriggeredLocationStopAnswerFailure;
			
			private string _NSC_GPS_TriggeredLocationStopAnswerSuccess;
			
			private string _NSC_GPS_TriggeredLocationStopRequest;
			
			private string _NSC_GPS_UnsolicitedLocationReport;
			
			private string _NSC_GPS_XRT;
			
			private string _NSC_groupCall;
			
			private string _NSC_SYS_MAX_GroupDataCall;
			
			private string _NSC_SYS_MAX_GroupShortData;
			
			private string _NSC_SYS_MAX_IndividualDataCall;
			
			private string _NSC_SYS_MAX_IndividualShortData;
			
			private string _NSC_Voice_MAX_Phone_GroupCall;
			
			private string _NSC_Voice_MAX_Phone_IndividualCall;
			
			private string _NSC_Voice_MAX_Phone_MultiSiteAllCall;
			
			private string _NSC_Voice_MAX_Phone_SiteAllCall;
			
			private string _NSC_Voice_MAX_Phone_SystemAllCall;
			
			private string _NSC_SYS_MAX_ConfirmedGroupStatus;
			
			private string _NSC_RCM_MAX_CWIDend;
			
			private string _NSC_RCM_MAX_CWIDstart;
			
			private string _NSC_MAX_SYS_EmergencyAlarm;
			
			private string _NSC_RCM_MAX_FCC1start;
			
			private string _NSC_RCM_MAX_FCC2start;
			
			private string _NSC_RCM_MAX_FCCcleared;
			
			private string _NSC_SYS_MAX_GroupStatus;
			
			private string _NSC_RCM_MAX_GroupVoiceInterrupt;
			
			private string _NSC_SYS_MAX_IndividualStatus;
			
			private string _NSC_RCM_MAX_IndividualVoiceInterrupt;
			
			private string _NSC_SYS_MAX_Kill;
			
			private string _NSC_SYS_MAX_Revive;
			
			private string _NSC_SYS_MAX_Stun;
			
			private string _NSC_SYS_MAX_UserLogInSignIn;
			
			private string _NSC_SYS_MAX_UserLogInSignOut;
			
			private string _NSC_Voice_MAX_AmbientListeningCall;
			
			private string _NSC_MAX_Voice_EmergencyCall;
			
			private string _NSC_OB_FS5000;
			
			private string _NSC_OB_G4S;
			
			private string _NSC_OB_KTERM;
			
			private string _NSC_OB_SPRITE;
			
			private string _NSC_OB_SWIFT;
			
			private string _NSC_privateCall;
			
			private string _NSC_RCM_AllCallOnGoing;
			
			private string _NSC_RCM_AllChannelsBusy;
			
			private string _NSC_ARS_CSBKArsDataCall;
			
			private string _NSC_GPS_CSBKLocationDataCall;
			
			private string _NSC_SYS_CSBKRawDataCall;
			
			private string _NSC_RCM_CWIDInProgress;
			
			private string _NSC_RCM_DestinationGroupBusyFailure;
			
			private string _NSC_RCM_DestinationSiteBusy;
			
			private string _NSC_RCM_DestinationSlotBusy;
			
			private string _NSC_RCM_EndOfSignalInterference;
			
			private string _NSC_RCM_HigherPriorityCallTakeover;
			
			private string _NSC_RCM_LocalGroupCallNotAllowed;
			
			private string _NSC_RCM_LongUnderRunCondition;
			
			private string _NSC_RCM_NonRestChannelRepeater;
			
			private string _NSC_RCM_OTARepeatDisabled;
			
			private string _NSC_RCM_OtherUnknownCallFailure;
			
			private string _NSC_RCM_ProhibitedCall;
			
			private string _NSC_RCM_RaceConditionFailure;
			
			private string _NSC_RCM_SignalInterference;
			
			private string _NSC_RCM_StartOfSignalInterference;
			
			private string _NSC_RCM_SubscriberDestinationBusy;
			
			private string _NSC_RCM_TOTExpiryPrematureCallEnd;
			
			private string _NSC_RCM_TransmitInterruptedCallFailure;
			
			private string _NSC_RCM_UndefinedCallFailure;
			
			private string _NSC_SYS_CallAlertRequest;
			
			private string _NSC_SYS_CallAlertResponseFailure;
			
			private string _NSC_SYS_CallAlertResponseSuccess;
			
			private string _NSC_SYS_CheckRadio;
			
			private string _NSC_SYS_CheckRadioRequest;
			
			private string _NSC_SYS_CheckRadioResponse;
			
			private string _NSC_SYS_DeliveryConfirm;
			
			private string _NSC_SYS_DisableRadioRequest;
			
			private string _NSC_SYS_DisableResponse;
			
			private string _NSC_SYS_EmergencyAlarm;
			
			private string _NSC_SYS_EmergencyAlarmRequest;
			
			private string _NSC_SYS_EmergencyAlarmResponseFailure;
			
			private string _NSC_SYS_EmergencyAlarmResponseSuccess;
			
			private string _NSC_SYS_EnableRadioRequest;
			
			private string _NSC_SYS_EnableRadioResponse;
			
			private string _NSC_SYS_ICMP;
			
			private string _NSC_SYS_OTAP;
			
			private string _NSC_SYS_PrivateCallRequest;
			
			private string _NSC_SYS_PrivateCallResponseFailure;
			
			private string _NSC_SYS_PrivateCallResponseSuccess;
			
			private string _NSC_SYS_RemoteMonitorRequest;
			
			private string _NSC_SYS_RemoteMonitorResponseFailure;
			
			private string _NSC_SYS_RemoteMonitorResponseSuccess;
			
			private string _NSC_SYS_SyncUndetect;
			
			private string _NSC_TLM_AcknowledgementFailure;
			
			private string _NSC_TLM_AcknowledgementSuccess;
			
			private string _NSC_TLM_AnnounceStatus;
			
			private string _NSC_TLM_AnnounceStatusWithText;
			
			private string _NSC_TLM_Clear;
			
			private string _NSC_TLM_Pulse;
			
			private string _NSC_TLM_QueryStatus;
			
			private string _NSC_TLM_QueryStatusResponse;
			
			private string _NSC_TLM_Set;
			
			private string _NSC_TLM_Toggle;
			
			private string _NSC_TMS_AcknowledgementFailure;
			
			private string _NSC_TMS_AcknowledgementSuccess;
			
			private string _NSC_TMS_ServiceAvailability;
			
			private string _NSC_TMS_TextMessage;
			
			private string _NSC_SYS_Unknown;
			
			private string _NSC_SYS_XRC_Command;
			
			private string _NSC_XRT_OB_PacketData1;
			
			private string _NSC_OB_XRT_PacketData10;
			
			private string _NSC_OB_XRT_DeliveryGID;
			
			private string _NSC_OB_XRT_DeliveryUID;
			
			private string _NSC_OB_XRT_OBCdplg;
			
			private string _NSC_GPS_XRT_LRRP_EmerUpdate;
			
			private string _NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed;
			
			private string _NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed;
			
			private string _NSC_GPS_XRT_LRRP_OneTimeReq;
			
			private string _NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed;
			
			private string _NSC_GPS_XRT_LRRP_ProtoVerReq;
			
			private string _NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed;
			
			private string _NSC_GPS_XRT_LRRP_StoreReq;
			
			private string _NSC_GPS_XRT_LRRP_StoreReq_unconfirmed;
			
			private string _NSC_GPS_XRT_LRRP_UseStoredReq;
			
			private string _NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed;
			
			private string _NSC_XRT_SYS_DeRegistration;
			
			private string _NSC_XRT_SYS_EmergencyAlarm;
			
			private string _NSC_XRT_SYS_Registration;
			
			private string _NSC_GPS_SwiftV2_Emergency;
			
			private string _NSC_SYS_CallAlert;
			
			private string _NSC_SYS_RemoteMonitor;
			
			private string _NSC_SYS_DisableRadio;
			
			private string _NSC_SYS_EnableRadio;
			
			private string _NSC_GPS_CapMax;
			
			private string _NSC_SYS_Max_Accepted;
			
			private string _NSC_SYS_Max_Granted;
			
			private string _NSC_SYS_Max_Grant_update;
			
			private string _NSC_SYS_Max_Invalid;
			
			private string _NSC_SYS_Max_Queued;
			
			private string _NSC_SYS_Max_Rejected;
			
			private string _NSC_SYS_Max_Success;
			
			private string _AliasGroup;
			
			private string _AliasRadio;
			
			private string _ConfigNode_Enterprise;
			
			private string _Info_Peer;
			
			private string _Site;
			
			private string _Enum_ExtDeviceProtocol_Ars;
			
			private string _Enum_ExtDeviceProtocol_Fs5000LocationService;
			
			private string _Enum_ExtDeviceProtocol_G5sRs232Service;
			
			private string _Enum_ExtDeviceProtocol_Gps;
			
			private string _Enum_ExtDeviceProtocol_IndoorKTerm;
			
			private string _Enum_ExtDeviceProtocol_IndoorKTermOverIp;
			
			private string _Enum_ExtDeviceProtocol_Swift;
			
			private string _Enum_ExtDeviceProtocol_SwiftData;
			
			private string _Enum_ExtDeviceProtocol_SwiftDataOverIp;
			
			private string _Enum_ExtDeviceProtocol_SwiftGprs;
			
			private string _Enum_ExtDeviceProtocol_TallysmanSpriteService;
			
			private string _Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents;
			
			private string _Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests;
			
			private string _Enum_ExtDeviceProtocol_Tlm;
			
			private string _Enum_ExtDeviceProtocol_Tms;
			
			private string _Enum_ExtDeviceProtocol_ZebraPrinter;
			
			private string _Cfg_DataGW;
			
			private string _Cfg_Default_ConnectPlusName;
			
			private string _Cfg_Default_MAXName;
			
			private string _Cfg_Default_RemoteStationName;
			
			private string _Cfg_Default_RepeaterName;
			
			private string _Cfg_Default_XrcControllerName;
			
			private string _Cfg_Info_Group;
			
			private string _Cfg_Info_Radio;
			
			private string _Cfg_LicenseLimit_StationCount;
			
			private string _Cfg_License_CountLimit;
			
			private string _Cfg_RFSite;
			
			private string _Cfg_TrunkingController;
			
			private string _Cfg_VoiceGW;
			
			private string _Enum_IncidentCategory_Application;
			
			private string _Enum_IncidentCategory_RadioSystems;
			
			private string _Enum_IncidentCategory_Security;
			
			private string _Enum_IncidentSubCategory_Database;
			
			private string _Enum_IncidentSubCategory_Health;
			
			private string _Enum_IncidentSubCategory_Connection;
			
			private string _Enum_IncidentSubCategory_Rcm;
			
			private string _Enum_IncidentSubCategory_Rdac;
			
			private string _Enum_IncidentSubCategory_Usage;
			
			private string _Enum_IncidentSubCategory_Accounts;
			
			private string _Enum_IncidentSubCategory_FailedLogin;
			
			private string _Enum_IncidentSubCategory_Unknown;
			
			private string _Enum_Priority_Urgent;
			
			private string _Enum_Priority_High;
			
			private string _Enum_Priority_Normal;
			
			private string _Enum_Priority_Low;
			
			private string _Enum_EventType_LoginAttemptLimitExceeded;
			
			private string _Enum_EventType_TryingToLogInWithWrongPassword;
			
			private string _Enum_EventType_BlockedUserTriesToLogin;
			
			private string _Enum_EventType_ChannelsAreBusy;
			
			private string _Enum_EventType_ConnectionToEquipmentEstablishedOrLost;
			
			private string _Enum_EventType_DatabaseWriteQueueOverflow;
			
			private string _Enum_EventType_DiskSpaceIsRunningout;
			
			private string _Enum_EventType_FreeSpaceInTheDatabaseWarning;
			
			private string _Enum_EventType_FrequentLossOfConnectionWithTheBase;
			
			private string _Enum_EventType_HighCPUUsage;
			
			private string _Enum_EventType_HighMemoryUsage;
			
			private string _Enum_EventType_LongtermLossOfConnectionWithTheBase;
			
			private string _Enum_EventType_RDACEvensHappened;
			
			private string _Enum_EventType_RDACStateActive;
			
			private string _Enum_EventType_TheStateEquipmentHasChanged;
			
			private string _Enum_EventType_UserCreatedWithAdminRights;
			
			private string _Enum_EventType_FreeSpaceInTheDatabaseError;
			
			private string _Enum_IncidentType_EquipmentDisconnectLongTime;
			
			private string _Enum_IncidentStatus_Closed;
			
			private string _Enum_IncidentStatus_InWork;
			
			private string _Enum_IncidentStatus_New;
			
			private string _Enum_IncidentStatus_Pending;
			
			private string _Cfg_Default_HealthName;
			
			private string _txtConnections;
			
			private string _txtMaster;
			
			private string _txtMnis;
			
			private string _txtPeer;
			
			private string _txtRoipGateways;
			
			private string _txtSlaCritical;
			
			private string _txtSlaNonCriticalProblems;
			
			private string _txtSlaPartialFailure;
			
			private string _txtSlaSecurityOrHardware;
			
			private string _txtSlot;
			
			private string _txtWatchPeer;
			
			private string _txtYou;
			
			private string _ConfigItemAction_MoveToAllowed;
			
			private string _ConfigItemAction_NewObject;
			
			private string _ConfigItemAction_NewServer;
			
			private string _ConfigItemAction_Notify;
			
			private string _ConfigItemAction_UnknownValue;
			
			private string _exc_unknownConfFile;
			
			private string _Incident;
			
			private string _NotSet;
			
			private string _watchEventType_unsupported;
			
			private string _StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent;
			
			private string _StatusEvent_DatabaseWriteQueueOverflowEvent;
			
			private string _StatusEvent_DiskSpaceIsRunningoutEvent;
			
			private string _StatusEvent_FreeSpaceInTheDatabaseErrorEvent;
			
			private string _StatusEvent_ChangedFreeSpaceTheDatabaseEvent;
			
			private string _StatusEvent_FrequentLossOfConnectionWithTheEvent;
			
			private string _StatusEvent_HighCpuUsageEvent;
			
			private string _StatusEvent_HighMemoryUsageEvent;
			
			private string _StatusEvent_LoginAttemptLimitExceededEvent;
			
			private string _StatusEvent_LoginDetectedEvent;
			
			private string _StatusEvent_LongtermLossOfConnectionWithTheBaseEvent;
			
			private string _StatusEvent_RDACEvensHappenedEvent;
			
			private string _StatusEvent_RdacStateActiveEvent;
			
			private string _StatusEvent_StateOfEquipmentHasChangedEvent;
			
			private string _StatusEvent_UserCreatedWithAdminRightsEvent;
			
			private string _StatusEvent_UserLoginBlockedArgs;
			
			private string _StatusEvent_InputOutputChangedEvent;
			
			private string _Enum_EventType_InputOutputChanged;
			
			private string _NSC_Voice_EmergencyCall;
			
			private string _Cfg_Default_HealthEnterprisePlusName;
			
			private string _Cfg_Default_HealthWPMName;
			
			private string _Enum_NotifyClass_Debug;
			
			private string _NA3;
			
			private string _Enum_NotifyClass_RCM;
			
			private string _Enum_IncidentSubCategory_InputOutput;
			
			private string _NoData;
			
			private string _Enum_DefaultDetectionRuleType_BlockedUserLogin;
			
			private string _Enum_DefaultDetectionRuleType_ConnectionLost;
			
			private string _Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed;
			
			private string _Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable;
			
			private string _Enum_DefaultDetectionRuleType_DatabaseAlmostFull;
			
			private string _Enum_DefaultDetectionRuleType_DatabaseFull;
			
			private string _Enum_DefaultDetectionRuleType_DiskAlmostFull;
			
			private string _Enum_DefaultDetectionRuleType_FailedLoginAttempt;
			
			private string _Enum_DefaultDetectionRuleType_HighCPUUsage;
			
			private string _Enum_DefaultDetectionRuleType_HighRAMUsage;
			
			private string _Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems;
			
			private string _Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase;
			
			private string _Enum_DefaultDetectionRuleType_MultipleLoginsBlocked;
			
			private string _Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems;
			
			private string _Enum_DefaultDetectionRuleType_RDACACLongFailure;
			
			private string _Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable;
			
			private string _Enum_DefaultDetectionRuleType_RDACHardwareFailure;
			
			private string _Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights;
			
			private string _Zone_Name;
			
			private string _Cfg_Default_PnName;
			
			private string _txt_Validation_BaseIPDuplicated;
			
			private string _txt_Validation_ConnectionParametersDuplicated;
			
			private string _txt_Validation_LocalPortDuplicated;
			
			private string _txt_Validation_NameEmpty;
			
			private string _txt_Validation_NetworkAddressEmpty;
			
			private string _txt_Validation_SiteIdDuplicated;
			
			private string _txt_Validation_InvalidPort;
			
			private string _Enum_SystemType_CapMax;
			
			private string _Enum_SystemType_Cp;
			
			private string _Enum_SystemType_Erdm;
			
			private string _Enum_SystemType_Galdezo;
			
			private string _Enum_SystemType_Lcp;
			
			private string _Enum_SystemType_Swift;
			
			private string _Enum_SystemType_Unknown;
			
			private string _Cfg_Default_Name_CP;
			
			private string _Cfg_Default_Name_ERDM;
			
			private string _Cfg_Default_Name_GALDEZO;
			
			private string _Cfg_Default_Name_LCP;
			
			private string _Enum_DeviceType_Application;
			
			private string _Enum_DeviceType_CmbProxyRadio;
			
			private string _Enum_DeviceType_DataGw;
			
			private string _Enum_DeviceType_Radio;
			
			private string _Enum_DeviceType_Unknown;
			
			private string _Enum_DeviceType_VirtualId;
			
			private string _Enum_DeviceType_WaveDevice;
			
			/// <summary>
			/// Raised by every setter shown below with that property's name. Handlers run
			/// synchronously on whichever thread performs the assignment.
			/// </summary>
			public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
			
			/// <summary>
			/// Central raise point used by all shown setters; being protected, it can also be
			/// called from derived classes.
			/// </summary>
			protected void OnPropertyChanged(string name) {
				// With no subscribers the event is null, so texts can be assigned before any view
				// binds. Without this test, raising the event would throw NullReferenceException.
				if (PropertyChanged != null) {
					// Passes this instance as sender along with the exact property name. A binding
					// refreshes only when that name matches its path, so the string literals in
					// the setters must stay in step with the property names.
					PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }
			
			/// <summary>
			/// Each text property has the same shape: the getter returns the backing field, and the
			/// setter stores the value and then notifies. The setter does not compare old and new
			/// values, so assigning an identical text still raises PropertyChanged.
			/// </summary>
			public string NotifyChannelNumberChanged {
				get {
					return this._NotifyChannelNumberChanged;
				}
				set {
					this._NotifyChannelNumberChanged = value;
					// Notification comes after the store, so a handler that reads
					// NotifyChannelNumberChanged already sees the new value.
					OnPropertyChanged("NotifyChannelNumberChanged");
				}
			}
			
			/// <summary>
			/// Independent of NotifyChannelNumberChanged: setting one of the pair raises only its
			/// own name. A view showing both texts is updated only when both setters are called.
			/// </summary>
			public string NotifyChannelNumberChanged_desc {
				get {
					return this._NotifyChannelNumberChanged_desc;
				}
				set {
					this._NotifyChannelNumberChanged_desc = value;
					OnPropertyChanged("NotifyChannelNumberChanged_desc");
				}
			}
			
			public string NotifyIPSiteActive {
				get {
					return this._NotifyIPSiteActive;
				}
				set {
					this._NotifyIPSiteActive = value;
					OnPropertyChanged("NotifyIPSiteActive");
				}
			}
			
			public string NotifyIPSiteActive_desc {
				get {
					return this._NotifyIPSiteActive_desc;
				}
				set {
					this._NotifyIPSiteActive_desc = value;
					OnPropertyChanged("NotifyIPSiteActive_desc");
				}
			}
			
			public string NotifyIPSiteDown {
				get {
					return this._NotifyIPSiteDown;
				}
				set {
					this._NotifyIPSiteDown = value;
					OnPropertyChanged("NotifyIPSiteDown");
				}
			}
			
			public string NotifyIPSiteDown_desc {
				get {
					return this._NotifyIPSiteDown_desc;
				}
				set {
					this._NotifyIPSiteDown_desc = value;
					OnPropertyChanged("NotifyIPSiteDown_desc");
				}
			}
			
			public string NotifyIPSiteMonitorFailed {
				get {
					return this._NotifyIPSiteMonitorFailed;
				}
				set {
					this._NotifyIPSiteMonitorFailed = value;
					OnPropertyChanged("NotifyIPSiteMonitorFailed");
				}
			}
			
			public string NotifyIPSiteMonitorFailed_desc {
				get {
					return this._NotifyIPSiteMonitorFailed_desc;
				}
				set {
					this._NotifyIPSiteMonitorFailed_desc = value;
					OnPropertyChanged("NotifyIPSiteMonitorFailed_desc");
				}
			}
			
			public string NotifyIPSiteMonitorStarted {
				get {
					return this._NotifyIPSiteMonitorStarted;
				}
				set {
					this._NotifyIPSiteMonitorStarted = value;
					OnPropertyChanged("NotifyIPSiteMonitorStarted");
				}
			}
			
			public string NotifyIPSiteMonitorStarted_desc {
				get {
					return this._NotifyIPSiteMonitorStarted_desc;
				}
				set {
					this._NotifyIPSiteMonitorStarted_desc = value;
					OnPropertyChanged("NotifyIPSiteMonitorStarted_desc");
				}
			}
			
			public string NotifyPeerConnected {
				get {
					return this._NotifyPeerConnected;
				}
				set {
					this._NotifyPeerConnected = value;
					OnPropertyChanged("NotifyPeerConnected");
				}
			}
			
			public string NotifyPeerConnected_desc {
				get {
					return this._NotifyPeerConnected_desc;
				}
				set {
					this._NotifyPeerConnected_desc = value;
					OnPropertyChanged("NotifyPeerConnected_desc");
				}
			}
			
			public string NotifyPeerDisconnected {
				get {
					return this._NotifyPeerDisconnected;
				}
				set {
					this._NotifyPeerDisconnected = value;
					OnPropertyChanged("NotifyPeerDisconnected");
				}
			}
			
			public string NotifyPeerDisconnected_desc {
				get {
					return this._NotifyPeerDisconnected_desc;
				}
				set {
					this._NotifyPeerDisconnected_desc = value;
					OnPropertyChanged("NotifyPeerDisconnected_desc");
				}
			}
			
			public string NotifyRepeaterStateChanged {
				get {
					return this._NotifyRepeaterStateChanged;
				}
				set {
					this._NotifyRepeaterStateChanged = value;
					OnPropertyChanged("NotifyRepeaterStateChanged");
				}
			}
			
			public string NotifyRepeaterStateChanged_desc {
				get {
					return this._NotifyRepeaterStateChanged_desc;
				}
				set {
					this._NotifyRepeaterStateChanged_desc = value;
					OnPropertyChanged("NotifyRepeaterStateChanged_desc");
				}
			}
			
			public string NotifyTransmitPowerLevelChanged {
				get {
					return this._NotifyTransmitPowerLevelChanged;
				}
				set {
					this._NotifyTransmitPowerLevelChanged = value;
					OnPropertyChanged("NotifyTransmitPowerLevelChanged");
				}
			}
			
			public string NotifyTransmitPowerLevelChanged_desc {
				get {
					return this._NotifyTransmitPowerLevelChanged_desc;
				}
				set {
					this._NotifyTransmitPowerLevelChanged_desc = value;
					OnPropertyChanged("NotifyTransmitPowerLevelChanged_desc");
				}
			}
			
			/// <summary>
			/// The Notif_ properties below use the same store-then-notify pattern. Their
			/// notification names keep the underscore exactly as declared, for example
			/// Notif_ConnectedPeers, and a binding path must repeat that name verbatim.
			/// </summary>
			public string Notif_ConnectedPeers {
				get {
					return this._Notif_ConnectedPeers;
				}
				set {
					this._Notif_ConnectedPeers = value;
					OnPropertyChanged("Notif_ConnectedPeers");
				}
			}
			
			public string Notif_Disabled {
				get {
					return this._Notif_Disabled;
				}
				set {
					this._Notif_Disabled = value;
					OnPropertyChanged("Notif_Disabled");
				}
			}
			
			public string Notif_DisconnectedPeers {
				get {
					return this._Notif_DisconnectedPeers;
				}
				set {
					this._Notif_DisconnectedPeers = value;
					OnPropertyChanged("Notif_DisconnectedPeers");
				}
			}
			
			public string Notif_Enabled {
				get {
					return this._Notif_Enabled;
				}
				set {
					this._Notif_Enabled = value;
					OnPropertyChanged("Notif_Enabled");
				}
			}
			
			public string Notif_Hardware {
				get {
					return this._Notif_Hardware;
				}
				set {
					this._Notif_Hardware = value;
					OnPropertyChanged("Notif_Hardware");
				}
			}
			
			public string Notif_Hibernate {
				get {
					return this._Notif_Hibernate;
				}
				set {
					this._Notif_Hibernate = value;
					OnPropertyChanged("Notif_Hibernate");
				}
			}
			
			public string Notif_Knockdown {
				get {
					return this._Notif_Knockdown;
				}
				set {
					this._Notif_Knockdown = value;
					OnPropertyChanged("Notif_Knockdown");
				}
			}
			
			public string Notif_Locked {
				get {
					return this._Notif_Locked;
				}
				set {
					this._Notif_Locked = value;
					OnPropertyChanged("Notif_Locked");
				}
			}
			
			public string Notif_Software {
				get {
					return this._Notif_Software;
				}
				set {
					this._Notif_Software = value;
					OnPropertyChanged("Notif_Software");
				}
			}
			
			/// <summary>
			/// Notif_TPL_High and Notif_TPL_Low are separate properties with separate
			/// notifications; changing one raises no change for the other.
			/// </summary>
			public string Notif_TPL_High {
				get {
					return this._Notif_TPL_High;
				}
				set {
					this._Notif_TPL_High = value;
					OnPropertyChanged("Notif_TPL_High");
				}
			}
			
			public string Notif_TPL_Low {
				get {
					return this._Notif_TPL_Low;
				}
				set {
					this._Notif_TPL_Low = value;
					OnPropertyChanged("Notif_TPL_Low");
				}
			}
			
			/// <summary>
			/// A null assigned here is stored and announced like any other value. No default or
			/// fallback text is substituted, unlike RM.GetString.
			/// </summary>
			public string Notif_Unknown {
				get {
					return this._Notif_Unknown;
				}
				set {
					this._Notif_Unknown = value;
					OnPropertyChanged("Notif_Unknown");
				}
			}
		}
	}
}
