namespace GALVETIX.Watch.Objects.Properties
{
    using System;
    using System.CodeDom.Compiler;


    /// <summary>
    /// Lokalization resource file interface.
    /// </summary>
    [GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO
    {
    
        /// <summary>
        ///  Looks up a localized string similar to Notif_ChannelNumberChanged.
        /// </summary>
        string NotifyChannelNumberChanged { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_ChannelNumberChanged.
        /// </summary>
        string NotifyChannelNumberChanged_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteActive1.
        /// </summary>
        string NotifyIPSiteActive { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteActive.
        /// </summary>
        string NotifyIPSiteActive_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteDown.
        /// </summary>
        string NotifyIPSiteDown { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteDown.
        /// </summary>
        string NotifyIPSiteDown_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteMonitorFailed.
        /// </summary>
        string NotifyIPSiteMonitorFailed { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteMonitorFailed.
        /// </summary>
        string NotifyIPSiteMonitorFailed_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteMonitorStarted.
        /// </summary>
        string NotifyIPSiteMonitorStarted { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_IPSiteMonitorStarted.
        /// </summary>
        string NotifyIPSiteMonitorStarted_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_PeerConnected.
        /// </summary>
        string NotifyPeerConnected { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_PeerConnected.
        /// </summary>
        string NotifyPeerConnected_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_PeerDisconnected.
        /// </summary>
        string NotifyPeerDisconnected { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_PeerDisconnected.
        /// </summary>
        string NotifyPeerDisconnected_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_RepeaterModeChanged1.
        /// </summary>
        string NotifyRepeaterStateChanged { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_RepeaterModeChanged1.
        /// </summary>
        string NotifyRepeaterStateChanged_desc { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_TransmitPowerLevelChanged.
        /// </summary>
        string NotifyTransmitPowerLevelChanged { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Notif_TransmitPowerLevelChanged.
        /// </summary>
        string NotifyTransmitPowerLevelChanged_desc { get; }

        /// <summary>
        ///  Looks up a localized string similar to Connected_Peers.
        /// </summary>
        string Notif_ConnectedPeers {get;}

        /// <summary>
        ///  Looks up a localized string similar to radio is disabled.
        /// </summary>
        string Notif_Disabled {get;}

        /// <summary>
        ///  Looks up a localized string similar to Disconnected_Peers.
        /// </summary>
        string Notif_DisconnectedPeers {get;}

        /// <summary>
        ///  Looks up a localized string similar to radio is enabled.
        /// </summary>
        string Notif_Enabled {get;}

        /// <summary>
        ///  Looks up a localized string similar to hardware.
        /// </summary>
        string Notif_Hardware {get;}

        /// <summary>
        ///  Looks up a localized string similar to is hibernating.
        /// </summary>
        string Notif_Hibernate {get;}

        /// <summary>
        ///  Looks up a localized string similar to is in knockdown mode.
        /// </summary>
        string Notif_Knockdown {get;}

        /// <summary>
        ///  Looks up a localized string similar to is locked.
        /// </summary>
        string Notif_Locked {get;}

        /// <summary>
        ///  Looks up a localized string similar to software.
        /// </summary>
        string Notif_Software {get;}

        /// <summary>
        ///  Looks up a localized string similar to high.
        /// </summary>
        string Notif_TPL_High {get;}

        /// <summary>
        ///  Looks up a localized string similar to low.
        /// </summary>
        string Notif_TPL_Low {get;}

        /// <summary>
        ///  Looks up a localized string similar to is unknown.
        /// </summary>
        string Notif_Unknown {get;}

        /// <summary>
        ///  Finds localized string similar to AllRadios_Caption
        /// </summary>
        string WatchServerTimeStamp {get;}

        /// <summary>
        ///  Finds localized string similar to All %1 Radios.
        /// </summary>
        string AllRadios_text {get;}

        /// <summary>
        ///  Finds localized string similar to High.
        /// </summary>
        string Enum_TransmitPowerLevelValues_PWR_LVL_HIGH {get;}

        /// <summary>
        ///  Finds localized string similar to Low.
        /// </summary>
        string Enum_TransmitPowerLevelValues_PWR_LVL_LOW {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_BlackoutCaption
        /// </summary>
        string Notify_BlackoutBody {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_Blackout
        /// </summary>
        string Notify_BlackoutSubj {get;}

        /// <summary>
        ///  Finds localized string similar to Analog.
        /// </summary>
        string Agent_Analog {get;}

        /// <summary>
        ///  Finds localized string similar to Channel No.
        /// </summary>
        string Agent_ChannelNo {get;}

        /// <summary>
        ///  Finds localized string similar to Digital.
        /// </summary>
        string Agent_Digital {get;}

        /// <summary>
        ///  Finds localized string similar to Firmware version.
        /// </summary>
        string Agent_firmwareVer {get;}

        /// <summary>
        ///  Finds localized string similar to IP Address.
        /// </summary>
        string Agent_IP {get;}

        /// <summary>
        ///  Finds localized string similar to Model Number.
        /// </summary>
        string Agent_ModelNumber {get;}

        /// <summary>
        ///  Finds localized string similar to Name.
        /// </summary>
        string Agent_Name {get;}

        /// <summary>
        ///  Finds localized string similar to Obltink Id.
        /// </summary>
        string Agent_ObLink {get;}

        /// <summary>
        ///  Finds localized string similar to Port.
        /// </summary>
        string Agent_Port {get;}

        /// <summary>
        ///  Finds localized string similar to Radi/Link.
        /// </summary>
        string Agent_RadioLink {get;}

        /// <summary>
        ///  Finds localized string similar to RF Band.
        /// </summary>
        string Agent_RFBand {get;}

        /// <summary>
        ///  Finds localized string similar to Serial.
        /// </summary>
        string Agent_serial {get;}

        /// <summary>
        ///  Finds localized string similar to Connected.
        /// </summary>
        string Agent_str_connected {get;}

        /// <summary>
        ///  Finds localized string similar to Not Connected.
        /// </summary>
        string Agent_str_notConnected {get;}

        /// <summary>
        ///  Finds localized string similar to Type.
        /// </summary>
        string Agent_type {get;}

        /// <summary>
        ///  Finds localized string similar to Zone.
        /// </summary>
        string Agent_zone {get;}

        /// <summary>
        ///  Finds localized string similar to Allow all.
        /// </summary>
        string Enum_SubscriberType_AllowAll {get;}

        /// <summary>
        ///  Finds localized string similar to Mask.
        /// </summary>
        string Enum_SubscriberType_Mask {get;}

        /// <summary>
        ///  Finds localized string similar to Range.
        /// </summary>
        string Enum_SubscriberType_Range {get;}

        /// <summary>
        ///  Finds localized string similar to Single.
        /// </summary>
        string Enum_SubscriberType_Single {get;}

        /// <summary>
        ///  Finds localized string similar to Before.
        /// </summary>
        string Enum_DateRangeType_Before {get;}

        /// <summary>
        ///  Finds localized string similar to Between.
        /// </summary>
        string Enum_DateRangeType_Between {get;}

        /// <summary>
        ///  Finds localized string similar to Since.
        /// </summary>
        string Enum_DateRangeType_Since {get;}

        /// <summary>
        ///  Finds localized string similar to All.
        /// </summary>
        string Enum_TimeParamsType_AllTime {get;}

        /// <summary>
        ///  Finds localized string similar to Date.
        /// </summary>
        string Enum_TimeParamsType_DateRange {get;}

        /// <summary>
        ///  Finds localized string similar to Date/time.
        /// </summary>
        string Enum_TimeParamsType_DateTimeRange {get;}

        /// <summary>
        ///  Finds localized string similar to Time.
        /// </summary>
        string Time_range {get;}

        /// <summary>
        ///  Finds localized string similar to Site.
        /// </summary>
        string StringSite{get;}

        /// <summary>
        ///  Finds localized string similar to Peer.
        /// </summary>
        string StringPeer{get;}

        /// <summary>
        ///  Finds localized string similar to Repeater.
        /// </summary>
        string StringSlot{ get;}

        /// <summary>
        ///  Finds localized string similar to Invalid License.
        /// </summary>
        string License_InvalidLicenseCaption {get;}

        /// <summary>
        ///  Finds localized string similar to Same.
        /// </summary>
        string Enum_WorkHoursType_SameEachDay {get;}

        /// <summary>
        ///  Finds localized string similar to 24x7.
        /// </summary>
        string Enum_WorkHoursType_TwentyFourXSeven {get;}

        /// <summary>
        ///  Finds localized string similar to Different.
        /// </summary>
        string Enum_WorkHoursType_VaryByDay {get;}

        /// <summary>
        ///  Finds localized string similar to %1 Work Hours.
        /// </summary>
        string WorkHours_Caption {get;}

        /// <summary>
        ///  Finds localized string similar to GPIO.
        /// </summary>
        string Enum_RadioLinkType_GPIO {get;}

        /// <summary>
        ///  Finds localized string similar to None.
        /// </summary>
        string Enum_RadioLinkType_None {get;}

        /// <summary>
        ///  Finds localized string similar to Option Board.
        /// </summary>
        string Enum_RadioLinkType_OptionBoard {get;}

        /// <summary>
        ///  Finds localized string similar to NaiApplication.
        /// </summary>
        string Enum_RCMCallSources_NaiApplication {get;}

        /// <summary>
        ///  Finds localized string similar to PhonePatch.
        /// </summary>
        string Enum_RCMCallSources_PhonePatch {get;}

        /// <summary>
        ///  Finds localized string similar to Radio.
        /// </summary>
        string Enum_RCMCallSources_Radio {get;}

        /// <summary>
        ///  Finds localized string similar to RemoteSite.
        /// </summary>
        string Enum_RCMCallSources_RemoteSite {get;}

        /// <summary>
        ///  Finds localized string similar to Unknown.
        /// </summary>
        string Enum_RCMCallSources_Unknown {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_EnterpriseMonitoringActive.
        /// </summary>
        string Notify_EnterpriseMonitoringActive {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_EnterpriseMonitoringDown.
        /// </summary>
        string Notify_EnterpriseMonitoringDown {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_EnterpriseServiceActive.
        /// </summary>
        string Notify_EnterpriseServiceActive {get;}

        /// <summary>
        ///  Finds localized string similar to Notify_EnterpriseServiceDown.
        /// </summary>
        string Notify_EnterpriseServiceDown {get;}

        /// <summary>
        ///  Finds localized string similar to Agent_RadioConnected
        /// </summary>
        string Agent_RadioConnected {get;}

        /// <summary>
        ///  Finds localized string similar to Agent_RadioNotConnected
        /// </summary>
        string Agent_RadioNotConnected {get;}

        /// <summary>
        ///  Finds localized string similar to DEKEY.
        /// </summary>
        string Enum_EventTypes_DeKey {get;}

        /// <summary>
        ///  Finds localized string similar to Interrupt.
        /// </summary>
        string Enum_EventTypes_Interrupt {get;}

        /// <summary>
        ///  Finds localized string similar to 10 minutes.
        /// </summary>
        string Filter_TimePreset_10min {get;}

        /// <summary>
        ///  Finds localized string similar to 15 minutes.
        /// </summary>
        string Filter_TimePreset_15min {get;}

        /// <summary>
        ///  Finds localized string similar to 60 minutes.
        /// </summary>
        string Filter_TimePreset_1h {get;}

        /// <summary>
        ///  Finds localized string similar to 1 minute.
        /// </summary>
        string Filter_TimePreset_1min {get;}

        /// <summary>
        ///  Finds localized string similar to 5 minutes.
        /// </summary>
        string Filter_TimePreset_5min {get;}

        /// <summary>
        ///  Finds localized string similar to Location.
        /// </summary>
        string Enum_NotifyClass_Location {get;}

        /// <summary>
        ///  Finds localized string similar to Option Board.
        /// </summary>
        string Enum_NotifyClass_OptionBoard {get;}

        /// <summary>
        ///  Finds localized string similar to Registration.
        /// </summary>
        string Enum_NotifyClass_Registration {get;}

        /// <summary>
        ///  Finds localized string similar to System.
        /// </summary>
        string Enum_NotifyClass_System {get;}

        /// <summary>
        ///  Finds localized string similar to Telemetry.
        /// </summary>
        string Enum_NotifyClass_Telemetry {get;}

        /// <summary>
        ///  Finds localized string similar to Text Messages.
        /// </summary>
        string Enum_NotifyClass_TextMessages {get;}

        /// <summary>
        ///  Finds localized string similar to Voice.
        /// </summary>
        string Enum_NotifyClass_Voice {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_AcknowledgementFailure.
        /// </summary>
        string NSC_ARS_AcknowledgementFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_AcknowledgementSuccess.
        /// </summary>
        string NSC_ARS_AcknowledgementSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_Query.
        /// </summary>
        string NSC_ARS_Query {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_Register.
        /// </summary>
        string NSC_ARS_Register {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_Unregister.
        /// </summary>
        string NSC_ARS_Unregister {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_broadcastCall.
        /// </summary>
        string NSC_broadcastCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_Emergency.
        /// </summary>
        string NSC_GPS_Emergency {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_ImmediateLocationReportNoData.
        /// </summary>
        string NSC_GPS_ImmediateLocationReportNoData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_ImmediateLocationReportWithData.
        /// </summary>
        string NSC_GPS_ImmediateLocationReportWithData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_ImmediateLocationRequest.
        /// </summary>
        string NSC_GPS_ImmediateLocationRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_Query.
        /// </summary>
        string NSC_GPS_Query {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_SwiftV2_Query.
        /// </summary>
        string NSC_GPS_SwiftV2_Query {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_SwiftV2_Trigger.
        /// </summary>
        string NSC_GPS_SwiftV2_Trigger {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_Trigger.
        /// </summary>
        string NSC_GPS_Trigger {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationReportNoData.
        /// </summary>
        string NSC_GPS_TriggeredLocationReportNoData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationReportWithData.
        /// </summary>
        string NSC_GPS_TriggeredLocationReportWithData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStartAnswerFailure.
        /// </summary>
        string NSC_GPS_TriggeredLocationStartAnswerFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStartAnswerSuccess.
        /// </summary>
        string NSC_GPS_TriggeredLocationStartAnswerSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStartRequest.
        /// </summary>
        string NSC_GPS_TriggeredLocationStartRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStopAnswerFailure.
        /// </summary>
        string NSC_GPS_TriggeredLocationStopAnswerFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStopAnswerSuccess.
        /// </summary>
        string NSC_GPS_TriggeredLocationStopAnswerSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_TriggeredLocationStopRequest.
        /// </summary>
        string NSC_GPS_TriggeredLocationStopRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_UnsolicitedLocationReport.
        /// </summary>
        string NSC_GPS_UnsolicitedLocationReport {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT.
        /// </summary>
        string NSC_GPS_XRT {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_groupCall.
        /// </summary>
        string NSC_groupCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_GroupDataCall.
        /// </summary>
        string NSC_SYS_MAX_GroupDataCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_GroupShortData.
        /// </summary>
        string NSC_SYS_MAX_GroupShortData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_IndividualDataCall.
        /// </summary>
        string NSC_SYS_MAX_IndividualDataCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_IndividualShortData.
        /// </summary>
        string NSC_SYS_MAX_IndividualShortData {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_Phone_GroupCall.
        /// </summary>
        string NSC_Voice_MAX_Phone_GroupCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_Phone_IndividualCall.
        /// </summary>
        string NSC_Voice_MAX_Phone_IndividualCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_Phone_MultiSiteAllCall.
        /// </summary>
        string NSC_Voice_MAX_Phone_MultiSiteAllCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_Phone_SiteAllCall.
        /// </summary>
        string NSC_Voice_MAX_Phone_SiteAllCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_Phone_SystemAllCall.
        /// </summary>
        string NSC_Voice_MAX_Phone_SystemAllCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_ConfirmedGroupStatus.
        /// </summary>
        string NSC_SYS_MAX_ConfirmedGroupStatus {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_CWIDend.
        /// </summary>
        string NSC_RCM_MAX_CWIDend {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_CWIDstart.
        /// </summary>
        string NSC_RCM_MAX_CWIDstart {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_MAX_SYS_EmergencyAlarm.
        /// </summary>
        string NSC_MAX_SYS_EmergencyAlarm {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_FCC1start.
        /// </summary>
        string NSC_RCM_MAX_FCC1start {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_FCC2start.
        /// </summary>
        string NSC_RCM_MAX_FCC2start {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_FCCcleared.
        /// </summary>
        string NSC_RCM_MAX_FCCcleared {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_GroupStatus.
        /// </summary>
        string NSC_SYS_MAX_GroupStatus {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_GroupVoiceInterrupt.
        /// </summary>
        string NSC_RCM_MAX_GroupVoiceInterrupt {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_IndividualStatus.
        /// </summary>
        string NSC_SYS_MAX_IndividualStatus {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_MAX_IndividualVoiceInterrupt.
        /// </summary>
        string NSC_RCM_MAX_IndividualVoiceInterrupt {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_Kill.
        /// </summary>
        string NSC_SYS_MAX_Kill {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_Revive.
        /// </summary>
        string NSC_SYS_MAX_Revive {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_Stun.
        /// </summary>
        string NSC_SYS_MAX_Stun {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_UserLogInSignIn.
        /// </summary>
        string NSC_SYS_MAX_UserLogInSignIn {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_MAX_UserLogInSignOut.
        /// </summary>
        string NSC_SYS_MAX_UserLogInSignOut {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_Voice_MAX_AmbientListeningCall.
        /// </summary>
        string NSC_Voice_MAX_AmbientListeningCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_MAX_Voice_EmergencyCall.
        /// </summary>
        string NSC_MAX_Voice_EmergencyCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_FS5000.
        /// </summary>
        string NSC_OB_FS5000 {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_G4S.
        /// </summary>
        string NSC_OB_G4S {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_KTERM.
        /// </summary>
        string NSC_OB_KTERM {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_SPRITE.
        /// </summary>
        string NSC_OB_SPRITE {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_SWIFT.
        /// </summary>
        string NSC_OB_SWIFT {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_privateCall.
        /// </summary>
        string NSC_privateCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_AllCallOnGoing.
        /// </summary>
        string NSC_RCM_AllCallOnGoing {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_AllChannelsBusy.
        /// </summary>
        string NSC_RCM_AllChannelsBusy {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_ARS_CSBKArsDataCall.
        /// </summary>
        string NSC_ARS_CSBKArsDataCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_CSBKLocationDataCall.
        /// </summary>
        string NSC_GPS_CSBKLocationDataCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CSBKRawDataCall.
        /// </summary>
        string NSC_SYS_CSBKRawDataCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_CWIDInProgress.
        /// </summary>
        string NSC_RCM_CWIDInProgress {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_DestinationGroupBusyFailure.
        /// </summary>
        string NSC_RCM_DestinationGroupBusyFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_DestinationSiteBusy.
        /// </summary>
        string NSC_RCM_DestinationSiteBusy {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_DestinationSlotBusy.
        /// </summary>
        string NSC_RCM_DestinationSlotBusy {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_EndOfSignalInterference.
        /// </summary>
        string NSC_RCM_EndOfSignalInterference {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_HigherPriorityCallTakeover.
        /// </summary>
        string NSC_RCM_HigherPriorityCallTakeover {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_LocalGroupCallNotAllowed.
        /// </summary>
        string NSC_RCM_LocalGroupCallNotAllowed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_LongUnderRunCondition.
        /// </summary>
        string NSC_RCM_LongUnderRunCondition {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_NonRestChannelRepeater.
        /// </summary>
        string NSC_RCM_NonRestChannelRepeater {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_OTARepeatDisabled.
        /// </summary>
        string NSC_RCM_OTARepeatDisabled {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_OtherUnknownCallFailure.
        /// </summary>
        string NSC_RCM_OtherUnknownCallFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_ProhibitedCall.
        /// </summary>
        string NSC_RCM_ProhibitedCall {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_RaceConditionFailure.
        /// </summary>
        string NSC_RCM_RaceConditionFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_SignalInterference.
        /// </summary>
        string NSC_RCM_SignalInterference {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_StartOfSignalInterference.
        /// </summary>
        string NSC_RCM_StartOfSignalInterference {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_SubscriberDestinationBusy.
        /// </summary>
        string NSC_RCM_SubscriberDestinationBusy {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_TOTExpiryPrematureCallEnd.
        /// </summary>
        string NSC_RCM_TOTExpiryPrematureCallEnd {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_TransmitInterruptedCallFailure.
        /// </summary>
        string NSC_RCM_TransmitInterruptedCallFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_RCM_UndefinedCallFailure.
        /// </summary>
        string NSC_RCM_UndefinedCallFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CallAlertRequest.
        /// </summary>
        string NSC_SYS_CallAlertRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CallAlertResponseFailure.
        /// </summary>
        string NSC_SYS_CallAlertResponseFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CallAlertResponseSuccess.
        /// </summary>
        string NSC_SYS_CallAlertResponseSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CheckRadio.
        /// </summary>
        string NSC_SYS_CheckRadio {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CheckRadioRequest.
        /// </summary>
        string NSC_SYS_CheckRadioRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CheckRadioResponse.
        /// </summary>
        string NSC_SYS_CheckRadioResponse {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_DeliveryConfirm.
        /// </summary>
        string NSC_SYS_DeliveryConfirm {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_DisableRadioRequest.
        /// </summary>
        string NSC_SYS_DisableRadioRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_DisableResponse.
        /// </summary>
        string NSC_SYS_DisableResponse {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EmergencyAlarm.
        /// </summary>
        string NSC_SYS_EmergencyAlarm {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EmergencyAlarmRequest.
        /// </summary>
        string NSC_SYS_EmergencyAlarmRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EmergencyAlarmResponseFailure.
        /// </summary>
        string NSC_SYS_EmergencyAlarmResponseFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EmergencyAlarmResponseSuccess.
        /// </summary>
        string NSC_SYS_EmergencyAlarmResponseSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EnableRadioRequest.
        /// </summary>
        string NSC_SYS_EnableRadioRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EnableRadioResponse.
        /// </summary>
        string NSC_SYS_EnableRadioResponse {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_ICMP.
        /// </summary>
        string NSC_SYS_ICMP {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_OTAP.
        /// </summary>
        string NSC_SYS_OTAP {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_PrivateCallRequest.
        /// </summary>
        string NSC_SYS_PrivateCallRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_PrivateCallResponseFailure.
        /// </summary>
        string NSC_SYS_PrivateCallResponseFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_PrivateCallResponseSuccess.
        /// </summary>
        string NSC_SYS_PrivateCallResponseSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_RemoteMonitorRequest.
        /// </summary>
        string NSC_SYS_RemoteMonitorRequest {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_RemoteMonitorResponseFailure.
        /// </summary>
        string NSC_SYS_RemoteMonitorResponseFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_RemoteMonitorResponseSuccess.
        /// </summary>
        string NSC_SYS_RemoteMonitorResponseSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_SyncUndetect.
        /// </summary>
        string NSC_SYS_SyncUndetect {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_AcknowledgementFailure.
        /// </summary>
        string NSC_TLM_AcknowledgementFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_AcknowledgementSuccess.
        /// </summary>
        string NSC_TLM_AcknowledgementSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_AnnounceStatus.
        /// </summary>
        string NSC_TLM_AnnounceStatus {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_AnnounceStatusWithText.
        /// </summary>
        string NSC_TLM_AnnounceStatusWithText {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_Clear.
        /// </summary>
        string NSC_TLM_Clear {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_Pulse.
        /// </summary>
        string NSC_TLM_Pulse {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_QueryStatus.
        /// </summary>
        string NSC_TLM_QueryStatus {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_QueryStatusResponse.
        /// </summary>
        string NSC_TLM_QueryStatusResponse {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_Set.
        /// </summary>
        string NSC_TLM_Set {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TLM_Toggle.
        /// </summary>
        string NSC_TLM_Toggle {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TMS_AcknowledgementFailure.
        /// </summary>
        string NSC_TMS_AcknowledgementFailure {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TMS_AcknowledgementSuccess.
        /// </summary>
        string NSC_TMS_AcknowledgementSuccess {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TMS_ServiceAvailability.
        /// </summary>
        string NSC_TMS_ServiceAvailability {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_TMS_TextMessage.
        /// </summary>
        string NSC_TMS_TextMessage {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Unknown.
        /// </summary>
        string NSC_SYS_Unknown {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_XRC_Command.
        /// </summary>
        string NSC_SYS_XRC_Command {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_XRT_OB_PacketData1.
        /// </summary>
        string NSC_XRT_OB_PacketData1 {get;}

        /// <summary>
        ///  Finds localized string similar to NNSC_OB_XRT_PacketData10.
        /// </summary>
        string NSC_OB_XRT_PacketData10 {get;}

        /// <summary>
        ///  Finds localized string similar to NNSC_OB_XRT_DeliveryGID.
        /// </summary>
        string NSC_OB_XRT_DeliveryGID {get;}

        /// <summary>
        ///  Finds localized string similar to NN_SC_OB_XRT_DeliveryUID.
        /// </summary>
        string NSC_OB_XRT_DeliveryUID {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_OB_XRT_OBCdplg.
        /// </summary>
        string NSC_OB_XRT_OBCdplg {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_EmerUpdate.
        /// </summary>
        string NSC_GPS_XRT_LRRP_EmerUpdate {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_OneTimeReq.
        /// </summary>
        string NSC_GPS_XRT_LRRP_OneTimeReq {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_ProtoVerReq.
        /// </summary>
        string NSC_GPS_XRT_LRRP_ProtoVerReq {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_StoreReq.
        /// </summary>
        string NSC_GPS_XRT_LRRP_StoreReq {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_StoreReq_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_StoreReq_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_UseStoredReq.
        /// </summary>
        string NSC_GPS_XRT_LRRP_UseStoredReq {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed.
        /// </summary>
        string NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_XRT_SYS_DeRegistration.
        /// </summary>
        string NSC_XRT_SYS_DeRegistration {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_XRT_SYS_EmergencyAlarm.
        /// </summary>
        string NSC_XRT_SYS_EmergencyAlarm {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_XRT_SYS_Registration.
        /// </summary>
        string NSC_XRT_SYS_Registration {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_SwiftV2_Emergency.
        /// </summary>
        string NSC_GPS_SwiftV2_Emergency {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_CallAlert.
        /// </summary>
        string NSC_SYS_CallAlert {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_RemoteMonitor.
        /// </summary>
        string NSC_SYS_RemoteMonitor {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_DisableRadio.
        /// </summary>
        string NSC_SYS_DisableRadio {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_EnableRadio.
        /// </summary>
        string NSC_SYS_EnableRadio {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_GPS_CapMax.
        /// </summary>
        string NSC_GPS_CapMax {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Accepted.
        /// </summary>
        string NSC_SYS_Max_Accepted {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Granted.
        /// </summary>
        string NSC_SYS_Max_Granted {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Grant_update.
        /// </summary>
        string NSC_SYS_Max_Grant_update {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Invalid.
        /// </summary>
        string NSC_SYS_Max_Invalid {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Queued.
        /// </summary>
        string NSC_SYS_Max_Queued {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Rejected.
        /// </summary>
        string NSC_SYS_Max_Rejected {get;}

        /// <summary>
        ///  Finds localized string similar to NSC_SYS_Max_Success.
        /// </summary>
        string NSC_SYS_Max_Success {get;}

        /// <summary>
        ///  Finds localized string similar to Group = %1.
        /// </summary>
        string AliasGroup {get;}

        /// <summary>
        ///  Finds localized string similar to Radio = %1.
        /// </summary>
        string AliasRadio {get;}

        /// <summary>
        ///  Finds localized string similar to Enterprise.
        /// </summary>
        string ConfigNode_Enterprise {get;}

        /// <summary>
        ///  Finds localized string similar to %1 site %2.
        /// </summary>
        string Info_Peer {get;}

        /// <summary>
        ///  Finds localized string similar to Site.
        /// </summary>
        string Site {get;}

        /// <summary>
        ///  Finds localized string similar to Ars.
        /// </summary>
        string Enum_ExtDeviceProtocol_Ars {get;}

        /// <summary>
        ///  Finds localized string similar to FS 5000 Location Service.
        /// </summary>
        string Enum_ExtDeviceProtocol_Fs5000LocationService {get;}

        /// <summary>
        ///  Finds localized string similar to G5S Rs232 Service.
        /// </summary>
        string Enum_ExtDeviceProtocol_G5sRs232Service {get;}

        /// <summary>
        ///  Finds localized string similar to Gps.C-nav.
        /// </summary>
        string Enum_ExtDeviceProtocol_Gps {get;}

        /// <summary>
        ///  Finds localized string similar to Indoor K Term.
        /// </summary>
        string Enum_ExtDeviceProtocol_IndoorKTerm {get;}

        /// <summary>
        ///  Finds localized string similar to Indoor K Term Over IP.
        /// </summary>
        string Enum_ExtDeviceProtocol_IndoorKTermOverIp {get;}

        /// <summary>
        ///  Finds localized string similar to Swift.
        /// </summary>
        string Enum_ExtDeviceProtocol_Swift {get;}

        /// <summary>
        ///  Finds localized string similar to Swift Data.
        /// </summary>
        string Enum_ExtDeviceProtocol_SwiftData {get;}

        /// <summary>
        ///  Finds localized string similar to Swift Data Over IP.
        /// </summary>
        string Enum_ExtDeviceProtocol_SwiftDataOverIp {get;}

        /// <summary>
        ///  Finds localized string similar to Swift GPRS.
        /// </summary>
        string Enum_ExtDeviceProtocol_SwiftGprs {get;}

        /// <summary>
        ///  Finds localized string similar to Tallysman Sprite Service.
        /// </summary>
        string Enum_ExtDeviceProtocol_TallysmanSpriteService {get;}

        /// <summary>
        ///  Finds localized string similar to Telemetry Service Novox Events.
        /// </summary>
        string Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents {get;}

        /// <summary>
        ///  Finds localized string similar to Telemetry Service Novox Requests.
        /// </summary>
        string Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests {get;}

        /// <summary>
        ///  Finds localized string similar to Tlm.
        /// </summary>
        string Enum_ExtDeviceProtocol_Tlm {get;}

        /// <summary>
        ///  Finds localized string similar to Tms.
        /// </summary>
        string Enum_ExtDeviceProtocol_Tms {get;}

        /// <summary>
        ///  Finds localized string similar to Zebra Printer.
        /// </summary>
        string Enum_ExtDeviceProtocol_ZebraPrinter {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_DataGW.
        /// </summary>
        string Cfg_DataGW {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_ConnectPlusName.
        /// </summary>
        string Cfg_Default_ConnectPlusName {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_MAXName.
        /// </summary>
        string Cfg_Default_MAXName {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_RemoteStationName.
        /// </summary>
        string Cfg_Default_RemoteStationName {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_RepeaterName.
        /// </summary>
        string Cfg_Default_RepeaterName {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_XrcControllerName.
        /// </summary>
        string Cfg_Default_XrcControllerName {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Info_Group.
        /// </summary>
        string Cfg_Info_Group {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Info_Radio.
        /// </summary>
        string Cfg_Info_Radio {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_LicenseLimit_StationCount.
        /// </summary>
        string Cfg_LicenseLimit_StationCount {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_License_CountLimit.
        /// </summary>
        string Cfg_License_CountLimit {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_RFSite.
        /// </summary>
        string Cfg_RFSite {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_TrunkingController.
        /// </summary>
        string Cfg_TrunkingController {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_VoiceGW.
        /// </summary>
        string Cfg_VoiceGW {get;}

        /// <summary>
        ///  Finds localized string similar to Application.
        /// </summary>
        string Enum_IncidentCategory_Application {get;}

        /// <summary>
        ///  Finds localized string similar to Radio Systems.
        /// </summary>
        string Enum_IncidentCategory_RadioSystems {get;}

        /// <summary>
        ///  Finds localized string similar to Security.
        /// </summary>
        string Enum_IncidentCategory_Security {get;}

        /// <summary>
        ///  Finds localized string similar to Database.
        /// </summary>
        string Enum_IncidentSubCategory_Database {get;}

        /// <summary>
        ///  Finds localized string similar to Equipment Health and Resource Usage.
        /// </summary>
        string Enum_IncidentSubCategory_Health {get;}

        /// <summary>
        ///  Finds localized string similar to Equipment Connection.
        /// </summary>
        string Enum_IncidentSubCategory_Connection {get;}

        /// <summary>
        ///  Finds localized string similar to RCM Core.
        /// </summary>
        string Enum_IncidentSubCategory_Rcm {get;}

        /// <summary>
        ///  Finds localized string similar to RDAC.
        /// </summary>
        string Enum_IncidentSubCategory_Rdac {get;}

        /// <summary>
        ///  Finds localized string similar to Usage.
        /// </summary>
        string Enum_IncidentSubCategory_Usage {get;}

        /// <summary>
        ///  Finds localized string similar to User Accounts.
        /// </summary>
        string Enum_IncidentSubCategory_Accounts {get;}

        /// <summary>
        ///  Finds localized string similar to Failed Login Attempt.
        /// </summary>
        string Enum_IncidentSubCategory_FailedLogin {get;}

        /// <summary>
        ///  Finds localized string similar to Unknown.
        /// </summary>
        string Enum_IncidentSubCategory_Unknown {get;}

        /// <summary>
        ///  Finds localized string similar to Urgent.
        /// </summary>
        string Enum_Priority_Urgent {get;}

        /// <summary>
        ///  Finds localized string similar to High.
        /// </summary>
        string Enum_Priority_High {get;}

        /// <summary>
        ///  Finds localized string similar to Normal.
        /// </summary>
        string Enum_Priority_Normal {get;}

        /// <summary>
        ///  Finds localized string similar to Low.
        /// </summary>
        string Enum_Priority_Low {get;}

        /// <summary>
        ///  Finds localized string similar to Login attempt limit exceeded.
        /// </summary>
        string Enum_EventType_LoginAttemptLimitExceeded {get;}

        /// <summary>
        ///  Finds localized string similar to Trying to log in with wrong password.
        /// </summary>
        string Enum_EventType_TryingToLogInWithWrongPassword {get;}

        /// <summary>
        ///  Finds localized string similar to Blocked user tries to login.
        /// </summary>
        string Enum_EventType_BlockedUserTriesToLogin {get;}

        /// <summary>
        ///  Finds localized string similar to Channels are busy.
        /// </summary>
        string Enum_EventType_ChannelsAreBusy {get;}

        /// <summary>
        ///  Finds localized string similar to Connection to equipment established or lost.
        /// </summary>
        string Enum_EventType_ConnectionToEquipmentEstablishedOrLost {get;}

        /// <summary>
        ///  Finds localized string similar to Database write queue overflow.
        /// </summary>
        string Enum_EventType_DatabaseWriteQueueOverflow {get;}

        /// <summary>
        ///  Finds localized string similar to Disk space is running out.
        /// </summary>
        string Enum_EventType_DiskSpaceIsRunningout {get;}

        /// <summary>
        ///  Finds localized string similar to Free space in the database warning.
        /// </summary>
        string Enum_EventType_FreeSpaceInTheDatabaseWarning {get;}

        /// <summary>
        ///  Finds localized string similar to Frequent loss of connection with the base.
        /// </summary>
        string Enum_EventType_FrequentLossOfConnectionWithTheBase {get;}

        /// <summary>
        ///  Finds localized string similar to High CPU usage.
        /// </summary>
        string Enum_EventType_HighCPUUsage {get;}

        /// <summary>
        ///  Finds localized string similar to High memory usage.
        /// </summary>
        string Enum_EventType_HighMemoryUsage {get;}

        /// <summary>
        ///  Finds localized string similar to Long-term loss of connection with the base.
        /// </summary>
        string Enum_EventType_LongtermLossOfConnectionWithTheBase {get;}

        /// <summary>
        ///  Finds localized string similar to RDAC evens happened.
        /// </summary>
        string Enum_EventType_RDACEvensHappened {get;}

        /// <summary>
        ///  Finds localized string similar to RDAC state active.
        /// </summary>
        string Enum_EventType_RDACStateActive {get;}

        /// <summary>
        ///  Finds localized string similar to The state equipment has changed.
        /// </summary>
        string Enum_EventType_TheStateEquipmentHasChanged {get;}

        /// <summary>
        ///  Finds localized string similar to User created with admin rights.
        /// </summary>
        string Enum_EventType_UserCreatedWithAdminRights {get;}

        /// <summary>
        ///  Finds localized string similar to Free space in the database error.
        /// </summary>
        string Enum_EventType_FreeSpaceInTheDatabaseError {get;}

        /// <summary>
        ///  Finds localized string similar to Equipment disconnected long time.
        /// </summary>
        string Enum_IncidentType_EquipmentDisconnectLongTime {get;}

        /// <summary>
        ///  Finds localized string similar to Closed.
        /// </summary>
        string Enum_IncidentStatus_Closed {get;}

        /// <summary>
        ///  Finds localized string similar to In work.
        /// </summary>
        string Enum_IncidentStatus_InWork {get;}

        /// <summary>
        ///  Finds localized string similar to New.
        /// </summary>
        string Enum_IncidentStatus_New {get;}

        /// <summary>
        ///  Finds localized string similar to Pending.
        /// </summary>
        string Enum_IncidentStatus_Pending {get;}

        /// <summary>
        ///  Finds localized string similar to Cfg_Default_HealthName.
        /// </summary>
        string Cfg_Default_HealthName {get;}

        /// <summary>
        ///  Finds localized string similar to Connections.
        /// </summary>
        string txtConnections {get;}

        /// <summary>
        ///  Finds localized string similar to Master.
        /// </summary>
        string txtMaster {get;}

        /// <summary>
        ///  Finds localized string similar to MNIS.
        /// </summary>
        string txtMnis {get;}

        /// <summary>
        ///  Finds localized string similar to Peer.
        /// </summary>
        string txtPeer {get;}

        /// <summary>
        ///  Finds localized string similar to ROIP gateways.
        /// </summary>
        string txtRoipGateways {get;}

        /// <summary>
        ///  Finds localized string similar to SLA Critical.
        /// </summary>
        string txtSlaCritical {get;}

        /// <summary>
        ///  Finds localized string similar to SLA Non-critical problems.
        /// </summary>
        string txtSlaNonCriticalProblems {get;}

        /// <summary>
        ///  Finds localized string similar to SLA Partial failure.
        /// </summary>
        string txtSlaPartialFailure {get;}

        /// <summary>
        ///  Finds localized string similar to SLA Security or hardware.
        /// </summary>
        string txtSlaSecurityOrHardware {get;}

        /// <summary>
        ///  Finds localized string similar to Repeater.
        /// </summary>
        string txtSlot {get;}

        /// <summary>
        ///  Finds localized string similar to Watch peer.
        /// </summary>
        string txtWatchPeer {get;}

        /// <summary>
        ///  Finds localized string similar to You can.
        /// </summary>
        string txtYou {get;}

        /// <summary>
        ///  Looks up a localized string similar to Move objects to allowed place.
        /// </summary>
        string ConfigItemAction_MoveToAllowed {get;}

        /// <summary>
        ///  Looks up a localized string similar to Created new objects.
        /// </summary>
        string ConfigItemAction_NewObject {get;}

        /// <summary>
        ///  Looks up a localized string similar to Created new servers.
        /// </summary>
        string ConfigItemAction_NewServer {get;}

        /// <summary>
        ///  Looks up a localized string similar to Notify user about problem.
        /// </summary>
        string ConfigItemAction_Notify {get;}

        /// <summary>
        ///  Looks up a localized string similar to Unknown value.
        /// </summary>
        string ConfigItemAction_UnknownValue {get;}

        /// <summary>
        ///  Looks up a localized string similar to Configuration file for %1 not found.
        /// </summary>
        string exc_unknownConfFile {get;}

        /// <summary>
        ///  Looks up a localized string similar to Incident.
        /// </summary>
        string Incident {get;}

        /// <summary>
        ///  Looks up a localized string similar to Not set.
        /// </summary>
        string NotSet {get;}

        /// <summary>
        ///  Looks up a localized string similar to Watch event type unsupported.
        /// </summary>
        string watchEventType_unsupported {get;}

        /// <summary>
        ///  Looks up a localized string similar to Connection to the peer %1 has been %2!.
        /// </summary>
        string StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to Database synchronization data buffer is overflowed. Buffer size: %1, It contains %2 rows now.
        /// </summary>
        string StatusEvent_DatabaseWriteQueueOverflowEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to Free disk space continues to run out. Currently there is %1 GB left.
        /// </summary>
        string StatusEvent_DiskSpaceIsRunningoutEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to maxCfg service has been unable to free up additional database space.
        /// </summary>
        string StatusEvent_FreeSpaceInTheDatabaseErrorEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to Free disk space to maxCfg database was reduced from %1 to %2 GB.
        /// </summary>
        string StatusEvent_ChangedFreeSpaceTheDatabaseEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to The equipment disconnected more than %1 times in the last %2.
        /// </summary>
        string StatusEvent_FrequentLossOfConnectionWithTheEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to The CPU usage %1% exceeded the threshold of %2%.
        /// </summary>
        string StatusEvent_HighCpuUsageEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to The memory usage %1% exceeded the threshold of %2%.
        /// </summary>
        string StatusEvent_HighMemoryUsageEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to Login attempt limit exceeded.
        /// </summary>
        string StatusEvent_LoginAttemptLimitExceededEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to Detected login of user %1 from IP %2.
        /// </summary>
        string StatusEvent_LoginDetectedEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to The equipment was disconnected for more than %1 minutes.
        /// </summary>
        string StatusEvent_LongtermLossOfConnectionWithTheBaseEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to RDAC events happened in the last minute.
        /// </summary>
        string StatusEvent_RDACEvensHappenedEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to The RDAC status %1 has been active for more than %2 minutes.
        /// </summary>
        string StatusEvent_RdacStateActiveEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to State of equipment has been changed to %1.
        /// </summary>
        string StatusEvent_StateOfEquipmentHasChangedEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to User %1 has created with admin rights.
        /// </summary>
        string StatusEvent_UserCreatedWithAdminRightsEvent {get;}

        /// <summary>
        ///  Looks up a localized string similar to {0} tried to login with wrong password and will be blocked for {1} minutes.
        /// </summary>
        string StatusEvent_UserLoginBlockedArgs {get;}
        
        /// <summary>
        ///  Looks up a localized string similar to Input/Output state changed event.
        /// </summary>
        string StatusEvent_InputOutputChangedEvent { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Input/Output state changed event.
        /// </summary>
        string Enum_EventType_InputOutputChanged { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to NSC_GPS_Voice_Emergency.
        /// </summary>
        string NSC_Voice_EmergencyCall { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_HealthEnterprisePlusName.
        /// </summary>
        string Cfg_Default_HealthEnterprisePlusName { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_HealthWPMName.
        /// </summary>
        string Cfg_Default_HealthWPMName { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Debug.
        /// </summary>
        string Enum_NotifyClass_Debug { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to NA3.
        /// </summary>
        string NA3 { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to RCM.
        /// </summary>
        string Enum_NotifyClass_RCM { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Inputs/Outputs.
        /// </summary>
        string Enum_IncidentSubCategory_InputOutput { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to No data.
        /// </summary>
        string NoData { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_BlockedUserLogin.
        /// </summary>
        string Enum_DefaultDetectionRuleType_BlockedUserLogin { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_ConnectionLost.
        /// </summary>
        string Enum_DefaultDetectionRuleType_ConnectionLost { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed.
        /// </summary>
        string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable.
        /// </summary>
        string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_DatabaseAlmostFull.
        /// </summary>
        string Enum_DefaultDetectionRuleType_DatabaseAlmostFull { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_DatabaseFull.
        /// </summary>
        string Enum_DefaultDetectionRuleType_DatabaseFull { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_DiskAlmostFull.
        /// </summary>
        string Enum_DefaultDetectionRuleType_DiskAlmostFull { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_FailedLoginAttempt.
        /// </summary>
        string Enum_DefaultDetectionRuleType_FailedLoginAttempt { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_HighCPUUsage.
        /// </summary>
        string Enum_DefaultDetectionRuleType_HighCPUUsage { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_HighRAMUsage.
        /// </summary>
        string Enum_DefaultDetectionRuleType_HighRAMUsage { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems.
        /// </summary>
        string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase.
        /// </summary>
        string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_MultipleLoginsBlocked.
        /// </summary>
        string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems.
        /// </summary>
        string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_RDACACLongFailure.
        /// </summary>
        string Enum_DefaultDetectionRuleType_RDACACLongFailure { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable.
        /// </summary>
        string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_RDACHardwareFailure.
        /// </summary>
        string Enum_DefaultDetectionRuleType_RDACHardwareFailure { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights.
        /// </summary>
        string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Default Zone.
        /// </summary>
        string Zone_Name { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_PnName.
        /// </summary>
        string Cfg_Default_PnName { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enter a unique IP address for the base. There is already a base %1 with this IP address..
        /// </summary>
        string txt_Validation_BaseIPDuplicated { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enter unique network parameters. Network with the same parameters already exists. .
        /// </summary>
        string txt_Validation_ConnectionParametersDuplicated { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enter a unique port for CMB services. This port is already used by the base %1..
        /// </summary>
        string txt_Validation_LocalPortDuplicated { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Name cannot be empty or contain only spaces..
        /// </summary>
        string txt_Validation_NameEmpty { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Network address cannot be empty or contain only spaces..
        /// </summary>
        string txt_Validation_NetworkAddressEmpty { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Enter a unique site ID. This site ID is already used by the Peer %1..
        /// </summary>
        string txt_Validation_SiteIdDuplicated { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Invalid port..
        /// </summary>
        string txt_Validation_InvalidPort { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to CapMax.
        /// </summary>
        string Enum_SystemType_CapMax { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Connect Plus.
        /// </summary>
        string Enum_SystemType_Cp { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to ERDM.
        /// </summary>
        string Enum_SystemType_Erdm { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to GALDEZO.
        /// </summary>
        string Enum_SystemType_Galdezo { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Linked Capacity Plus.
        /// </summary>
        string Enum_SystemType_Lcp { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Swift.
        /// </summary>
        string Enum_SystemType_Swift { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Unknown.
        /// </summary>
        string Enum_SystemType_Unknown { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_Name_CP.
        /// </summary>
        string Cfg_Default_Name_CP { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_Name_ERDM.
        /// </summary>
        string Cfg_Default_Name_ERDM { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_Name_GALDEZO.
        /// </summary>
        string Cfg_Default_Name_GALDEZO { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Cfg_Default_Name_LCP.
        /// </summary>
        string Cfg_Default_Name_LCP { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Application.
        /// </summary>
        string Enum_DeviceType_Application { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to CMB Proxy Radio.
        /// </summary>
        string Enum_DeviceType_CmbProxyRadio { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Data gateway.
        /// </summary>
        string Enum_DeviceType_DataGw { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Radio.
        /// </summary>
        string Enum_DeviceType_Radio { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Unknown.
        /// </summary>
        string Enum_DeviceType_Unknown { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Virtual ID.
        /// </summary>
        string Enum_DeviceType_VirtualId { get; }
        
        /// <summary>
        ///  Looks up a localized string similar to Wave Device.
        /// </summary>
        string Enum_DeviceType_WaveDevice { get; }
    }
}
