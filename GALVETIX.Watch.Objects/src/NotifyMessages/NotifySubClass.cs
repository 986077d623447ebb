using GALVETIX.Monitoring.Objects.MVVM.Enum;
using System;
using System.Collections.Concurrent;

namespace GALVETIX.Watch.Objects.NotifyMessages
{
    /// <summary>
    /// Every member has an explicit value, and the values are codes that other code can compare or
    /// store, so renumbering any member changes what those codes mean. Codes are grouped by
    /// hundreds: SYS 0–82, ARS 101–105, GPS 201–223, TMS 301–304, TLM 501–510, RCM 601–624, voice
    /// 701–705, obsolete 901–905, and the pre-defined data and phone codes from 1505 up.
    /// Declaration order does not follow numeric order: 1508–1514 come after 1800–1804. A new
    /// member needs an explicit value that no other member uses, because C# allows two members to
    /// share a value.
    /// </summary>
    public enum NotifySubClass
    {
        /// <summary>
        /// As the zero value, this is what default(NotifySubClass) and any unassigned field of this
        /// type hold. An unset code therefore shows as this name.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Unknown", typeof(Properties.Resources))]
        SYS_Unknown = 0,

        /// <summary>
        /// IP delivery check
        /// </summary>
        [LocalizableDescription("NSC_SYS_DeliveryConfirm", typeof(Properties.Resources))]
        SYS_DeliveryConfirm = 1,

        /// <summary>
        /// No ICMP error was received for a certain time period, also applies to the Ping
        /// and Restart/PONG functions in SD1224A and SD1224E.
        /// </summary>
        [LocalizableDescription("NSC_SYS_SyncUndetect", typeof(Properties.Resources))]
        SYS_SyncUndetect = 2,

        /// <summary>
        /// ICMP error received it means network error.
        /// </summary>
        [LocalizableDescription("NSC_SYS_ICMP", typeof(Properties.Resources))]
        SYS_ICMP = 3,

        /// <summary>
        /// Each remote-control family has a base code ending in 9, one below its request code.
        /// Here, 9 comes before request 10 and its responses 11 and 12.
        /// </summary>
        [LocalizableDescription("NSC_SYS_RemoteMonitor", typeof(Properties.Resources))]
        SYS_RemoteMonitor = 9,

        /// <summary>
        /// The request and its responses take consecutive codes, so each response is the request
        /// code plus one or two.
        /// </summary>
        [LocalizableDescription("NSC_SYS_RemoteMonitorRequest", typeof(Properties.Resources))]
        SYS_RemoteMonitorRequest = 10,
        [LocalizableDescription("NSC_SYS_RemoteMonitorResponseSuccess", typeof(Properties.Resources))]
        SYS_RemoteMonitorResponseSuccess = 11,
        [LocalizableDescription("NSC_SYS_RemoteMonitorResponseFailure", typeof(Properties.Resources))]
        SYS_RemoteMonitorResponseFailure = 12,

        /// <summary>
        /// Base code for the check-radio family. It has a single response code, 21, rather than
        /// separate success and failure codes.
        /// </summary>
        [LocalizableDescription("NSC_SYS_CheckRadio", typeof(Properties.Resources))]
        SYS_CheckRadio = 19,

        [LocalizableDescription("NSC_SYS_CheckRadioRequest", typeof(Properties.Resources))]
        SYS_CheckRadioRequest = 20,
        [LocalizableDescription("NSC_SYS_CheckRadioResponse", typeof(Properties.Resources))]
        SYS_CheckRadioResponse = 21,

        /// <summary>
        /// Base code for the call-alert family. It follows the same 29/30/31/32 layout as the
        /// remote-monitor family.
        /// </summary>
        [LocalizableDescription("NSC_SYS_CallAlert", typeof(Properties.Resources))]
        SYS_CallAlert = 29,

        [LocalizableDescription("NSC_SYS_CallAlertRequest", typeof(Properties.Resources))]
        SYS_CallAlertRequest = 30,
        [LocalizableDescription("NSC_SYS_CallAlertResponseSuccess", typeof(Properties.Resources))]
        SYS_CallAlertResponseSuccess = 31,
        [LocalizableDescription("NSC_SYS_CallAlertResponseFailure", typeof(Properties.Resources))]
        SYS_CallAlertResponseFailure = 32,

        /// <summary>
        /// Base code for enable-radio, with one response at 41.
        /// </summary>
        [LocalizableDescription("NSC_SYS_EnableRadio", typeof(Properties.Resources))]
        SYS_EnableRadio = 39,

        [LocalizableDescription("NSC_SYS_EnableRadioRequest", typeof(Properties.Resources))]
        SYS_EnableRadioRequest = 40,
        [LocalizableDescription("NSC_SYS_EnableRadioResponse", typeof(Properties.Resources))]
        SYS_EnableRadioResponse = 41,

        /// <summary>
        /// Base code for disable-radio, with one response at 51.
        /// </summary>
        [LocalizableDescription("NSC_SYS_DisableRadio", typeof(Properties.Resources))]
        SYS_DisableRadio = 49,

        [LocalizableDescription("NSC_SYS_DisableRadioRequest", typeof(Properties.Resources))]
        SYS_DisableRadioRequest = 50,
        /// <summary>
        /// The resource key is not built from the member name the way the other keys are. Display
        /// lookup uses the key string, not the member name.
        /// </summary>
        [LocalizableDescription("NSC_SYS_DisableResponse", typeof(Properties.Resources))]
        SYS_DisableRadioResponse = 51,

        /// <summary>
        /// The private-call family has no base code, so 59 is not used. Its codes start directly at
        /// the request, 60.
        /// </summary>
        [LocalizableDescription("NSC_SYS_PrivateCallRequest", typeof(Properties.Resources))]
        SYS_PrivateCallRequest = 60,
        [LocalizableDescription("NSC_SYS_PrivateCallResponseSuccess", typeof(Properties.Resources))]
        SYS_PrivateCallResponseSuccess = 61,
        [LocalizableDescription("NSC_SYS_PrivateCallResponseFailure", typeof(Properties.Resources))]
        SYS_PrivateCallResponseFailure = 62,

        /// <summary>
        /// The emergency-alarm codes break the base-9 layout. The request is 71, its responses are
        /// 72 and 73, and the base code is 75, which comes after them.
        /// </summary>
        [LocalizableDescription("NSC_SYS_EmergencyAlarmRequest", typeof(Properties.Resources))]
        SYS_EmergencyAlarmRequest = 71,
        [LocalizableDescription("NSC_SYS_EmergencyAlarmResponseSuccess", typeof(Properties.Resources))]
        SYS_EmergencyAlarmResponseSuccess = 72,
        [LocalizableDescription("NSC_SYS_EmergencyAlarmResponseFailure", typeof(Properties.Resources))]
        SYS_EmergencyAlarmResponseFailure = 73,
        /// <summary>
        /// OTAP at 74 sits between the emergency-alarm responses and the emergency-alarm base code,
        /// 75.
        /// </summary>
        [LocalizableDescription("NSC_SYS_OTAP", typeof(Properties.Resources))]
        SYS_OTAP = 74,
        /// <summary>
        /// At 75 this is above its own request code, 71. A check that assumes the base code is one
        /// below the request will not match it.
        /// </summary>
        [LocalizableDescription("NSC_SYS_EmergencyAlarm", typeof(Properties.Resources))]
        SYS_EmergencyAlarm = 75,

        /// <summary>
        /// Invalid decode and subsequent reencoding of a TMS or Location message (see note).
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Invalid", typeof(Properties.Resources))]
        SYS_Max_Invalid = 76,

        /// <summary>
        /// Valid decode and subsequent reencoding of a TMS or Location message.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Accepted", typeof(Properties.Resources))]
        SYS_Max_Accepted = 77,

        /// <summary>
        /// Valid decode and subsequent reencoding of a TMS or Location message.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Success", typeof(Properties.Resources))]
        SYS_Max_Success = 78,

        /// <summary>
        /// MAX Voice contol Acceptance.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Granted", typeof(Properties.Resources))]
        SYS_Max_Granted = 79,

        /// <summary>
        /// MAX Voice control queued.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Queued", typeof(Properties.Resources))]
        SYS_Max_Queued = 80,

        /// <summary>
        /// MAX Voice control rejected..
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Rejected", typeof(Properties.Resources))]
        SYS_Max_Rejected = 81,

        /// <summary>
        /// MAX Voice control grant update.
        /// </summary>
        [LocalizableDescription("NSC_SYS_Max_Grant_update", typeof(Properties.Resources))]
        SYS_Max_Grant_update = 82,

        #region ARS Notification
        /// <summary>
        /// Confirmed ARS registration raw data call
        /// </summary>
        [LocalizableDescription("NSC_ARS_Register", typeof(Properties.Resources))]
        ARS_Register = 101,
        /// <summary>
        /// ACK OK
        /// </summary>
        [LocalizableDescription("NSC_ARS_AcknowledgementSuccess", typeof(Properties.Resources))]
        ARS_AcknowledgementSuccess = 102,
        /// <summary>
        /// ACK FAIL
        /// </summary>
        [LocalizableDescription("NSC_ARS_AcknowledgementFailure", typeof(Properties.Resources))]
        ARS_AcknowledgementFailure = 103,
        /// <summary>
        /// 104 and 105 complete the ARS range, 101–105.
        /// </summary>
        [LocalizableDescription("NSC_ARS_Unregister", typeof(Properties.Resources))]
        ARS_Unregister = 104,
        /// <summary>
        /// ARS_Query is the highest ARS code. The next free value in this range is 106.
        /// </summary>
        [LocalizableDescription("NSC_ARS_Query", typeof(Properties.Resources))]
        ARS_Query = 105,

        #endregion

        #region GPS Location
        /// <summary>
        /// The OriginatorAddressID is the unit making the request and
        /// the TargetAddressID is the unit in the field.
        /// </summary>
        [LocalizableDescription("NSC_GPS_ImmediateLocationRequest", typeof(Properties.Resources))]
        GPS_ImmediateLocationRequest = 201,
        /// <summary>
        /// With valid latitude and longitude data.
        /// CCPromising: t is not expected that the subscription layer can emit
        /// NSC_GPS_Application_LocationReportNoData
        /// 
        /// The target sends a GPS Location Report back to the GPS monitoring 
        /// application with the valid latitude/longitude data if possible.
        /// In the case that the GPS report fails for some reason, the target 
        /// will send back GPS Location Report with just the status data. 
        /// </summary>
        [LocalizableDescription("NSC_GPS_ImmediateLocationReportWithData", typeof(Properties.Resources))]
        GPS_ImmediateLocationReportWithData = 202,
        /// <summary>
        /// Without valid latitude and longitude data.
        /// 
        /// The target sends a GPS Location Report back to the GPS monitoring
        /// application with the valid latitude/longitude data if possible.
        /// In the case that the GPS report fails for some reason, the target
        /// will send back GPS Location Report with just the status data. 
        /// </summary>
        [LocalizableDescription("NSC_GPS_ImmediateLocationReportNoData", typeof(Properties.Resources))]
        GPS_ImmediateLocationReportNoData = 203,

        /// <summary>
        /// The target unit will report back latitude/longitude at the specified
        /// start time and followed by other valid reports every preset interval 
        /// with a total valid count as preset.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStartRequest", typeof(Properties.Resources))]
        GPS_TriggeredLocationStartRequest = 204,
        /// <summary>
        /// 205 and 206 answer the triggered start request at 204. 209 to 211 repeat the same
        /// pattern for stop.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStartAnswerSuccess", typeof(Properties.Resources))]
        GPS_TriggeredLocationStartAnswerSuccess = 205,
        /// <summary>
        /// Other report type = NSC_GPS_TriggeredLocationStartAnswerFailure
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStartAnswerFailure", typeof(Properties.Resources))]
        GPS_TriggeredLocationStartAnswerFailure = 206,

        /// <summary>
        /// With valid latitude and longitude data.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationReportWithData", typeof(Properties.Resources))]
        GPS_TriggeredLocationReportWithData = 207,
        /// <summary>
        /// Without valid latitude and longitude data.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationReportNoData", typeof(Properties.Resources))]
        GPS_TriggeredLocationReportNoData = 208,

        /// <summary>
        /// The GPS monitoring application sends 
        /// a GPS trigger location request to stop the
        /// periodic gps messaging.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStopRequest", typeof(Properties.Resources))]
        GPS_TriggeredLocationStopRequest = 209,
        /// <summary>
        /// Answers the stop request at 209. 211 is its failure counterpart.
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStopAnswerSuccess", typeof(Properties.Resources))]
        GPS_TriggeredLocationStopAnswerSuccess = 210,
        /// <summary>
        /// Other report type = NSC_GPS_TriggeredLocationStopAnswerFailure
        /// </summary>
        [LocalizableDescription("NSC_GPS_TriggeredLocationStopAnswerFailure", typeof(Properties.Resources))]
        GPS_TriggeredLocationStopAnswerFailure = 211,

        /// <summary>
        /// Unsolicited Location Report.
        /// </summary>
        [LocalizableDescription("NSC_GPS_UnsolicitedLocationReport", typeof(Properties.Resources))]
        GPS_UnsolicitedLocationReport = 212,

        /// <summary>
        /// SwiftLocate message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_SwiftV2_Query", typeof(Properties.Resources))]
        GPS_SwiftV2_Query = 217,
        /// <summary>
        /// SwiftLocate message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_SwiftV2_Trigger", typeof(Properties.Resources))]
        GPS_SwiftV2_Trigger = 218,
        /// <summary>
        /// SwiftLocate message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_SwiftV2_Emergency", typeof(Properties.Resources))]
        GPS_SwiftV2_Emergency = 219,

        /// <summary>
        /// MOTO message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_Query", typeof(Properties.Resources))]
        GPS_Query = 220,
        /// <summary>
        /// MOTO message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_Trigger", typeof(Properties.Resources))]
        GPS_Trigger = 221,
        /// <summary>
        /// MOTO message.
        /// </summary>
        [LocalizableDescription("NSC_GPS_Emergency", typeof(Properties.Resources))]
        GPS_Emergency = 222,
        /// <summary>
        /// maximum value of subclass for relative to Location.
        /// </summary>
        [LocalizableDescription("NSC_GPS_CapMax", typeof(Properties.Resources))]
        GPS_CapMax = 223,
        #endregion

        #region TMS - Text Messaging Service
        /// <summary>
        /// A user has sent a text message.
        /// The group may be broadcast depending on destination.
        /// </summary>
        [LocalizableDescription("NSC_TMS_TextMessage", typeof(Properties.Resources))]
        TMS_TextMessage = 301,
        /// <summary>
        /// A user has acknowledged a TMS_TextMessage message.
        /// </summary>
        [LocalizableDescription("NSC_TMS_AcknowledgementSuccess", typeof(Properties.Resources))]
        TMS_AcknowledgementSuccess = 302,
        /// <summary>
        /// A user has acknowledged a TMS_TextMessage message.
        /// </summary>
        [LocalizableDescription("NSC_TMS_AcknowledgementFailure", typeof(Properties.Resources))]
        TMS_AcknowledgementFailure = 303,
        /// <summary>
        /// Indicating whether the service is available
        /// </summary>
        [LocalizableDescription("NSC_TMS_ServiceAvailability", typeof(Properties.Resources))]
        TMS_ServiceAvailability = 304,
        #endregion

        #region TLM - Telemetry
        /// <summary>
        /// A request from another unit for remote input, output or a combination of these change,
        /// The group may be broadcast depending on destination
        /// </summary>
        [LocalizableDescription("NSC_TLM_Set", typeof(Properties.Resources))]
        TLM_Set = 501,
        /// <summary>
        /// A request from another unit for remote input, output or a combination of these change.
        /// The group may be broadcast depending on destination.
        /// </summary>
        [LocalizableDescription("NSC_TLM_Clear", typeof(Properties.Resources))]
        TLM_Clear = 502,
        /// <summary>
        /// A request from another unit for remote input, output or a combination of these change.
        /// The group may be broadcast depending on destination.
        /// </summary>
        [LocalizableDescription("NSC_TLM_Toggle", typeof(Properties.Resources))]
        TLM_Toggle = 503,
        /// <summary>
        /// A request from another unit for remote input, output or a combination of these change.
        /// The group may be broadcast depending on destination.
        /// </summary>
        [LocalizableDescription("NSC_TLM_Pulse", typeof(Properties.Resources))]
        TLM_Pulse = 504,
        /// <summary>
        /// A request from another unit for remote input, output or a combination of these change.
        /// The group may be broadcast depending on destination.
        /// </summary>
        [LocalizableDescription("NSC_TLM_QueryStatus", typeof(Properties.Resources))]
        TLM_QueryStatus = 505,
        /// <summary>
        /// 506 is the response to the status query at 505.
        /// </summary>
        [LocalizableDescription("NSC_TLM_QueryStatusResponse", typeof(Properties.Resources))]
        TLM_QueryStatusResponse = 506,
        /// <summary>
        /// 507 and 508 announce status without a prior query. 508 also carries text.
        /// </summary>
        [LocalizableDescription("NSC_TLM_AnnounceStatus", typeof(Properties.Resources))]
        TLM_AnnounceStatus = 507,
        [LocalizableDescription("NSC_TLM_AnnounceStatusWithText", typeof(Properties.Resources))]
        TLM_AnnounceStatusWithText = 508,
        /// <summary>
        /// 509 and 510 are the telemetry acknowledgements, closing the TLM range at 510.
        /// </summary>
        [LocalizableDescription("NSC_TLM_AcknowledgementSuccess", typeof(Properties.Resources))]
        TLM_AcknowledgementSuccess = 509,
        [LocalizableDescription("NSC_TLM_AcknowledgementFailure", typeof(Properties.Resources))]
        TLM_AcknowledgementFailure = 510,
        #endregion

        #region RCM
        /// <summary>
        /// The RCM range runs from 601 to 624. 610 is not used.
        /// </summary>
        [LocalizableDescription("NSC_RCM_AllChannelsBusy", typeof(Properties.Resources))]
        RCM_AllChannelsBusy = 601,
        [LocalizableDescription("NSC_RCM_CWIDInProgress", typeof(Properties.Resources))]
        RCM_CWIDInProgress = 602,
        [LocalizableDescription("NSC_RCM_DestinationSlotBusy", typeof(Properties.Resources))]
        RCM_DestinationSlotBusy = 603,
        [LocalizableDescription("NSC_RCM_HigherPriorityCallTakeover", typeof(Properties.Resources))]
        RCM_HigherPriorityCallTakeover = 604,
        [LocalizableDescription("NSC_RCM_OTARepeatDisabled", typeof(Properties.Resources))]
        RCM_OTARepeatDisabled = 605,
        [LocalizableDescription("NSC_RCM_OtherUnknownCallFailure", typeof(Properties.Resources))]
        RCM_OtherUnknownCallFailure = 606,
        [LocalizableDescription("NSC_RCM_ProhibitedCall", typeof(Properties.Resources))]
        RCM_ProhibitedCall = 607,
        [LocalizableDescription("NSC_RCM_RaceConditionFailure", typeof(Properties.Resources))]
        RCM_RaceConditionFailure = 608,
        [LocalizableDescription("NSC_RCM_SignalInterference", typeof(Properties.Resources))]
        RCM_SignalInterference = 609,
        /// <summary>
        /// The code jumps from 609 to 611 here, because 610 is skipped.
        /// </summary>
        [LocalizableDescription("NSC_RCM_TOTExpiryPrematureCallEnd", typeof(Properties.Resources))]
        RCM_TOTExpiryPrematureCallEnd = 611,
        [LocalizableDescription("NSC_RCM_TransmitInterruptedCallFailure", typeof(Properties.Resources))]
        RCM_TransmitInterruptedCallFailure = 612,
        /// <summary>
        /// 613 and 614 bracket a period of interference. 609 reports interference as a single
        /// event.
        /// </summary>
        [LocalizableDescription("NSC_RCM_StartOfSignalInterference", typeof(Properties.Resources))]
        RCM_StartOfSignalInterference = 613,
        [LocalizableDescription("NSC_RCM_EndOfSignalInterference", typeof(Properties.Resources))]
        RCM_EndOfSignalInterference = 614,
        [LocalizableDescription("NSC_RCM_DestinationGroupBusyFailure", typeof(Properties.Resources))]
        RCM_DestinationGroupBusyFailure = 615,
        [LocalizableDescription("NSC_RCM_DestinationSiteBusy", typeof(Properties.Resources))]
        RCM_DestinationSiteBusy = 616,
        /// <summary>
        /// The ARS_ prefix does not match the value, which lies in the RCM range 601–624. Code that
        /// picks the family by numeric range will treat it as RCM, and code that picks it by name
        /// prefix will treat it as ARS.
        /// </summary>
        [LocalizableDescription("NSC_ARS_CSBKArsDataCall", typeof(Properties.Resources))]
        ARS_CSBKArsDataCall = 617,           // regard as NSC_ARS_CSBK
        /// <summary>
        /// Like 617, the GPS_ prefix does not match the RCM-range value. Its value is also outside
        /// the GPS range 201–223.
        /// </summary>
        [LocalizableDescription("NSC_GPS_CSBKLocationDataCall", typeof(Properties.Resources))]
        GPS_CSBKLocationDataCall = 618,      // regard as NSC_GPS_CSBK
        /// <summary>
        /// Like 617, the SYS_ prefix does not match the RCM-range value, which is far above the
        /// other SYS codes (0–82).
        /// </summary>
        [LocalizableDescription("NSC_SYS_CSBKRawDataCall", typeof(Properties.Resources))]
        SYS_CSBKRawDataCall = 619,	        //regard as NSC_SYS_CSBK
        /// <summary>
        /// 620 and 621 continue the RCM codes after the three data-call entries at 617–619.
        /// </summary>
        [LocalizableDescription("NSC_RCM_LocalGroupCallNotAllowed", typeof(Properties.Resources))]
        RCM_LocalGroupCallNotAllowed = 620,
        [LocalizableDescription("NSC_RCM_NonRestChannelRepeater", typeof(Properties.Resources))]
        RCM_NonRestChannelRepeater = 621,
        // For Pkt Alert
        [LocalizableDescription("NSC_RCM_LongUnderRunCondition", typeof(Properties.Resources))]
        RCM_LongUnderRunCondition = 622,
        /// <summary>
        /// 623 is the generic call failure. 606 separately covers other or unknown failures.
        /// </summary>
        [LocalizableDescription("NSC_RCM_UndefinedCallFailure", typeof(Properties.Resources))]
        RCM_UndefinedCallFailure = 623,
        /// <summary>
        /// All User (in rare occassion Indivisual User) with-in the range can receive this resent notification.
        /// </summary>
        [LocalizableDescription("NSC_RCM_AllCallOnGoing", typeof(Properties.Resources))]
        RCM_AllCallOnGoing = 624,
        #endregion End - RCM

        #region Radio Notification
        /// <summary>
        /// Notification about broadcast call
        /// </summary>
        [LocalizableDescription("NSC_broadcastCall", typeof(Properties.Resources))]
        Voice_Broadcast = 701,
        /// <summary>
        /// Notification about group call.
        /// </summary>
        [LocalizableDescription("NSC_groupCall", typeof(Properties.Resources))]
        Voice_Group = 702,
        /// <summary>
        /// Notification about private call.
        /// </summary>
        [LocalizableDescription("NSC_privateCall", typeof(Properties.Resources))]
        Voice_Private = 703,
        /// <summary>
        /// 704 is not used. The emergency call takes 705 directly after private call 703.
        /// </summary>
        [LocalizableDescription("NSC_Voice_EmergencyCall", typeof(Properties.Resources))]
        Voice_EmergencyCall = 705,
        #endregion End - Radio Notification

        #region Obsolete Notification
        /// <summary>
        /// Sprite raw data call
        /// </summary>
        [LocalizableDescription("NSC_OB_SPRITE", typeof(Properties.Resources))]
        OB_SPRITE = 901,
        /// <summary>
        /// FS5000 raw data call
        /// </summary>
        [LocalizableDescription("NSC_OB_FS5000", typeof(Properties.Resources))]
        OB_FS5000 = 902,
        /// <summary>
        /// SWIFT raw data call
        /// </summary>
        [LocalizableDescription("NSC_OB_SWIFT", typeof(Properties.Resources))]
        OB_SWIFT = 903,
        /// <summary>
        /// G4S raw data call
        /// </summary>
        [LocalizableDescription("NSC_OB_G4S", typeof(Properties.Resources))]
        OB_G4S = 904,
        /// <summary>
        /// KTERM raw data call
        /// </summary>
        [LocalizableDescription("NSC_OB_KTERM", typeof(Properties.Resources))]
        OB_KTERM = 905,
        #endregion End - Obsolete Notification

        #region Pre Defined Data Handling
        /// <summary>
        /// This subclass,when we have to support pre-defined data handling,has come out.
        /// _Stuff Radio
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_Stun", typeof(Properties.Resources))]
        SYS_MAX_Stun = 1505,
        /// <summary>
        /// _Revive Radio
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_Revive", typeof(Properties.Resources))]
        SYS_MAX_Revive = 1506,
        /// <summary>
        /// _Kill Radio
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_Kill", typeof(Properties.Resources))]
        SYS_MAX_Kill = 1507,

        /// <summary>
        /// 72bits pre-defined Data_Group
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_GroupDataCall", typeof(Properties.Resources))]
        SYS_MAX_GroupDataCall = 1600,
        /// <summary>
        /// 72bits pre-defined Data_Individual
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_IndividualDataCall", typeof(Properties.Resources))]
        SYS_MAX_IndividualDataCall = 1601,
        /// <summary>
        /// Short Data (Individual)
        /// </summary>       
        [LocalizableDescription("NSC_SYS_MAX_IndividualShortData", typeof(Properties.Resources))]
        SYS_MAX_IndividualShortData = 1602,
        /// <summary>
        /// Short Data (Group)
        /// </summary> 
        [LocalizableDescription("NSC_SYS_MAX_GroupShortData", typeof(Properties.Resources))]
        SYS_MAX_GroupShortData = 1603,
        /// <summary>
        /// Status (Individual)
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_IndividualStatus", typeof(Properties.Resources))]
        SYS_MAX_IndividualStatus = 1604,
        /// <summary>
        /// Status (Group)
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_GroupStatus", typeof(Properties.Resources))]
        SYS_MAX_GroupStatus = 1605,
        /// <summary>
        /// Confirmed Status (Group)
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_ConfirmedGroupStatus", typeof(Properties.Resources))]
        SYS_MAX_ConfirmedGroupStatus = 1606,
        /// <summary>
        /// User Login(SignIn)
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_UserLogInSignIn", typeof(Properties.Resources))]
        SYS_MAX_UserLogInSignIn = 1607,
        /// <summary>
        /// User Login(SignOut)
        /// </summary>
        [LocalizableDescription("NSC_SYS_MAX_UserLogInSignOut", typeof(Properties.Resources))]
        SYS_MAX_UserLogInSignOut = 1608,

        /// <summary>
        /// Ambient Listening
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_AmbientListeningCall", typeof(Properties.Resources))]
        Voice_MAX_AmbientListeningCall = 1701,
        #endregion End - Pre Defined Data Handling

        #region Voice notification between Radio and Phone
        /// <summary>
        /// A voice call was originated by Phone.
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_Phone_IndividualCall", typeof(Properties.Resources))]
        Voice_MAX_Phone_IndividualCall = 1800,

        /// <summary>
        /// A voice call was originated by Phone.
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_Phone_GroupCall", typeof(Properties.Resources))]
        Voice_MAX_Phone_GroupCall = 1801,

        /// <summary>
        /// A voice call was originated by Phone.
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_Phone_SiteAllCall", typeof(Properties.Resources))]
        Voice_MAX_Phone_SiteAllCall = 1802,

        /// <summary>
        /// A voice call was originated by Phone.
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_Phone_MultiSiteAllCall", typeof(Properties.Resources))]
        Voice_MAX_Phone_MultiSiteAllCall = 1803,

        /// <summary>
        /// All user within a system.
        /// </summary>
        [LocalizableDescription("NSC_Voice_MAX_Phone_SystemAllCall", typeof(Properties.Resources))]
        Voice_MAX_Phone_SystemAllCall = 1804,

        #endregion End - Voice notification between Radio and Phone

        #region RCM Notification(Interrupt in progress voice messages)
        /// <summary>
        /// Individual voice calls are interrupted by Interrupt Unit.
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_IndividualVoiceInterrupt", typeof(Properties.Resources))]
        RCM_MAX_IndividualVoiceInterrupt = 1508,

        /// <summary>
        /// Group Voice calls are interrupted by Interrupt Unit.
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_GroupVoiceInterrupt", typeof(Properties.Resources))]
        RCM_MAX_GroupVoiceInterrupt = 1509,

        /// <summary>
        /// CWID has ended
        /// <b>This is the same of NSC_RCM_CWIDInProgress</b>
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_CWIDend", typeof(Properties.Resources))]
        RCM_MAX_CWIDend = 1510,

        /// <summary>
        /// FCC is cleared
        /// This is same of "NSC_RCM_MAX_FCC1start"
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_FCCcleared", typeof(Properties.Resources))]
        RCM_MAX_FCCcleared = 1511,

        /// <summary>
        /// Dispatcher has occupied the channel to transmit CWID.
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_CWIDstart", typeof(Properties.Resources))]
        RCM_MAX_CWIDstart = 1512,

        /// <summary>
        /// Dispatcher has occupied the channel for an FCC1 condition. All
        /// radios that do not detect the FCC go to the preprogrammed error tone.
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_FCC1start", typeof(Properties.Resources))]
        RCM_MAX_FCC1start = 1513,

        /// <summary>
        /// Dispatcher has occupied the channel for an FCC2 condition, similar to
        /// NSC_RCM_MAX_FCCCleared.
        /// </summary>
        [LocalizableDescription("NSC_RCM_MAX_FCC2start", typeof(Properties.Resources))]
        RCM_MAX_FCC2start = 1514,		
        #endregion End - RCM Notification(Interrupt in progress voice messages)

        /// <summary>
        /// WiSUN statistics record; its data payload is UTF-8 text. The live grid names it; its
        /// number is one no other member uses.
        /// </summary>
        WiSUN_Statistics = 1900,
    }
}
