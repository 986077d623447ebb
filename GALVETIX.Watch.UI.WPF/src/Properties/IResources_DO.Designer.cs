namespace GALVETIX.Watch.UI.WPF.Properties {
    using System;
    
    
    /// <summary>
    /// Локализуемые данные
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO {
            
        string RadioCallsChart_calls { get; }

        string RadioCallsChart_caption { get; }

        string RadioCallsChart_common { get; }

        string RadioCallsChart_group { get; }

        string RadioCallsChart_private { get; }

        string RadioCallsChart_tooltipStringQty { get; }

        string Acc_cantForgetAllDevices { get; }

        string Acc_devicesForgotten { get; }

        string Acc_noDevicesFound { get; }

        string Account { get; }

        string Account_Administrator { get; }

        string Account_BanPeriod { get; }

        string Account_BanReason { get; }

        string Account_Regular { get; }

        string Account_Role { get; }

        string Accounts_ForgetDevices { get; }

        string Accounts_History { get; }

        string Accs_AddAcc { get; }

        string Accs_DisableAccount { get; }

        string Accs_Disabled { get; }
        
        string Accs_disabled_lc { get; }

        string Accs_editAcc { get; }

        string Accs_Enabled { get; }

        string Accs_enabled_lc { get; }

        string Accs_viewAcc { get; }

        string AG_cantLoadAccs { get; }

        string Agent_GpioEstablished { get; }

        string Agent_GpioInfo { get; }

        string Agent_NoNscp { get; }

        string Agent_NoXnl { get; }

        string Agent_radioId { get; }

        string Agent_RfBand { get; }

        string Agent_XcmpEstablished { get; }

        string Agent_XcmpNotEstablished { get; }

        string AM_accAddError { get; }

        string AM_accBlckError { get; }

        string AM_accUnblockError { get; }

        string AM_accUpdError { get; }

        string AM_successUnblock { get; }

        string AnalysisMode_eventViewer { get; }

        string BD_until { get; }

        string Blackout_ReportName { get; }

        string Caption_Deletion { get; }

        string Cmd_Add { get; }

        string Cmd_AddCircleRegion { get; }

        string Cmd_AddRegion { get; }

        string Cmd_Apply { get; }

        string Cmd_Backward { get; }

        string Cmd_Cancel { get; }

        string Cmd_ChangeChannel { get; }

        string Cmd_Check { get; }

        string Cmd_CheckAll { get; }

        string Cmd_Clear { get; }

        string Cmd_CollapseAll { get; }

        string Cmd_Connect { get; }

        string Cmd_CopyToClipboard { get; }

        string Cmd_Default { get; }

        string Cmd_Discard { get; }

        string Cmd_Disconnect { get; }

        string Cmd_ExpandAll { get; }

        string Cmd_Export { get; }

        string Cmd_Help { get; }

        string Cmd_LoadRssi { get; }

        string Cmd_Mute { get; }

        string Cmd_NavigateBack { get; }

        string Cmd_Open { get; }

        string Cmd_Pause { get; }

        string Cmd_Play { get; }

        string Cmd_Reboot { get; }

        string Cmd_Reload { get; }

        string Cmd_Remove { get; }

        string Cmd_RemoveColor { get; }

        string Cmd_RemoveLocation { get; }

        string Cmd_RemoveRegion { get; }

        string Cmd_Save { get; }

        string Cmd_SaveAs { get; }

        string Cmd_SetColor { get; }

        string Cmd_SetLocation { get; }

        string Cmd_Settings { get; }

        string Cmd_SetTransmitPowerHigh { get; }

        string Cmd_SetTransmitPowerLow { get; }

        string Cmd_ShowOnDiagram { get; }

        string Cmd_ShowOnMap { get; }

        string Cmd_Skip { get; }

        string Cmd_Start { get; }

        string Cmd_UncheckAll { get; }

        string Cmd_Unmute { get; }

        string CultureInfo_En { get; }

        string CultureInfo_Ru { get; }

        string DatePeriod_Custom { get; }

        string DatePeriod_Month { get; }

        string DatePerion_Today { get; }

        string DatePerion_Yesterday { get; }

        string dbLogSize { get; }

        string dbMaxSize { get; }

        string dbName { get; }

        string dbSize { get; }

        string dbVersion { get; }

        string DefaultSlotName { get; }

        string Email_AnonymousAccess { get; }

        string Email_AuthType { get; }

        string Email_Check { get; }

        string Email_ConnectUsing { get; }

        string Email_EnableServer { get; }

        string Email_Encryption { get; }

        string Email_IMAP_Server { get; }

        string Email_Password { get; }

        string Email_Port { get; }

        string Email_SecureConnection { get; }

        string Email_SenderEmail { get; }

        string Email_SendTestMessage { get; }

        string Email_SMTP_Server { get; }

        string Email_SMTP_Username_Password { get; }

        string Email_Username { get; }

        string Email_Username_Password { get; }

        string Email_WindowsAuthentication { get; }

        string EngineeringType { get; }

        string Enum_ConnectionStatus_Connected { get; }

        string Enum_ConnectionStatus_Connecting { get; }

        string Enum_ConnectionStatus_Disconnected { get; }

        string Enum_ConnectionStatus_Disconnecting { get; }

        string Enum_ConnectionStatus_NotOnServer { get; }

        string Enum_ConnectionStatus_Unset { get; }

        string Enum_DataType_CapMaxDgw { get; }

        string Enum_DataType_CapMaxRfSite { get; }

        string Enum_DataType_CapMaxTc { get; }

        string Enum_DataType_CapMaxVgw { get; }

        string Enum_DataType_XrcRepeater { get; }

        string Enum_DataType_XrcVirtual { get; }

        string Enum_DataType_Xrt { get; }

        string Enum_DateRangeIndex_Before { get; }

        string Enum_DateRangeIndex_Between { get; }

        string Enum_DateRangeIndex_Day { get; }

        string Enum_DateRangeIndex_PredefinedValues { get; }

        string Enum_DateRangeIndex_Since { get; }

        string Enum_DateRangeType_Format_Before { get; }

        string Enum_DateRangeType_Format_Day { get; }

        string Enum_DateRangeType_Format_Since { get; }

        string Enum_DayOfWeek_Friday { get; }

        string Enum_DayOfWeek_Monday { get; }

        string Enum_DayOfWeek_Saturday { get; }

        string Enum_DayOfWeek_Sunday { get; }

        string Enum_DayOfWeek_Thursday { get; }

        string Enum_DayOfWeek_Tuesday { get; }

        string Enum_DayOfWeek_Wednesday { get; }

        string Enum_ExportExtensionType_csv { get; }

        string Enum_ExportExtensionType_html { get; }

        string Enum_ExportExtensionType_pdf { get; }

        string Enum_ExportExtensionType_png { get; }

        string Enum_ExportExtensionType_rtf { get; }

        string Enum_ExportExtensionType_xlsx { get; }

        string Enum_FilterIMStatuses_All { get; }

        string Enum_FilterIMStatuses_Closed { get; }

        string Enum_FilterIMStatuses_MyOpenIncidents { get; }

        string Enum_FilterIMStatuses_PendingAssignment { get; }

        string Enum_FilterIMStatuses_PendingFirstReaction { get; }

        string Enum_FilterIMStatuses_PendingResolution { get; }

        string Enum_FilterIMStatuses_SLABreached { get; }

        string Enum_FilterIMStatuses_SLAtRisk { get; }

        string Enum_MonitoringLevel_L0_MonitoringDisabled { get; }

        string Enum_MonitoringLevel_L1_Diagnostics { get; }

        string Enum_MonitoringLevel_L2_CallMonitoring { get; }

        string Enum_MonitoringLevel_L3_CallParsing { get; }

        string Enum_RadioLinkType_GPIO { get; }

        string Enum_RadioLinkType_None { get; }

        string Enum_RadioLinkType_OptionBoard { get; }

        string Enum_RelativeTimePreset_BusinessWeekToDate { get; }

        string Enum_RelativeTimePreset_Last15Minutes { get; }

        string Enum_RelativeTimePreset_Last24Hours { get; }

        string Enum_RelativeTimePreset_Last30Days { get; }

        string Enum_RelativeTimePreset_Last4Hours { get; }

        string Enum_RelativeTimePreset_Last60Minutes { get; }

        string Enum_RelativeTimePreset_Last7Days { get; }

        string Enum_RelativeTimePreset_MonthToDate { get; }

        string Enum_RelativeTimePreset_PreviousBusinessWeek { get; }

        string Enum_RelativeTimePreset_PreviousMonth { get; }

        string Enum_RelativeTimePreset_PreviousWeek { get; }

        string Enum_RelativeTimePreset_PreviousYear { get; }

        string Enum_RelativeTimePreset_Rt10Minutes { get; }

        string Enum_RelativeTimePreset_Rt15Minutes { get; }

        string Enum_RelativeTimePreset_Rt1Hour { get; }

        string Enum_RelativeTimePreset_Rt1Minutes { get; }

        string Enum_RelativeTimePreset_Rt5Minutes { get; }

        string Enum_RelativeTimePreset_Today { get; }

        string Enum_RelativeTimePreset_WeekToDate { get; }

        string Enum_RelativeTimePreset_YearToDate { get; }

        string Enum_RelativeTimePreset_Yesterday { get; }

        string Enum_StatisticsControlTypes_Diagram1 { get; }

        string Enum_StatisticsControlTypes_Diagram2 { get; }

        string Enum_StatisticsControlTypes_Report { get; }

        string Enum_SubscriberType_AllowAll { get; }

        string Enum_SubscriberType_Mask { get; }

        string Enum_SubscriberType_Range { get; }

        string Enum_SubscriberType_Single { get; }

        string Enum_TileOperabilityEnum_AlwaysDownload { get; }

        string Enum_TileOperabilityEnum_Eternity { get; }

        string Enum_TileOperabilityEnum_Period { get; }

        string Enum_TimeFrame_Auto { get; }

        string Enum_TimeFrame_Day { get; }

        string Enum_TimeFrame_Hour { get; }

        string Enum_TimeFrame_Hours2 { get; }

        string Enum_TimeFrame_Hours4 { get; }

        string Enum_TimeFrame_Minute { get; }

        string Enum_TimeFrame_Minutes15 { get; }

        string Enum_TimeFrame_Minutes30 { get; }

        string Enum_TimeFrame_Minutes45 { get; }

        string Enum_TimeFrame_Minutes5 { get; }

        string Enum_TimeFrame_Week { get; }

        string Enum_TimeParamsType_AllTime { get; }

        string Enum_TimeParamsType_DateRange { get; }

        string Enum_TimeParamsType_DateTimeRange { get; }

        string Enum_TransmitPowerLevelValues_PWR_LVL_HIGH { get; }

        string Enum_TransmitPowerLevelValues_PWR_LVL_LOW { get; }

        string Enum_WatchSystemType_CapacityMax { get; }

        string Enum_WatchSystemType_CapacityPlus { get; }

        string Enum_WatchSystemType_ConnectPlus { get; }

        string Enum_WatchSystemType_ERDM { get; }

        string Enum_WatchSystemType_IPSite { get; }

        string Enum_WatchSystemType_LinkedCapacityPlus { get; }

        string Enum_WatchSystemType_Unknown { get; }

        string Enum_WorkHoursType_SameEachDay { get; }

        string Enum_WorkHoursType_TwentyFourXSeven { get; }

        string Enum_WorkHoursType_VaryByDay { get; }

        string Error { get; }

        string Error_ServerCannotConnect { get; }

        string Filter_ConditionValidation_NeedAtLeastOneElement { get; }

        string Filter_Time_SelectPrompt { get; }

        string Filtering_AllChannelsBusyThresholdByChannelCount { get; }

        string Filtering_blackoutThreshold { get; }

        string Filtering_blackoutThresholdPrompt { get; }

        string Filtering_blackoutThresholdUnit { get; }

        string Filtering_Categories { get; }

        string Filtering_Channels { get; }

        string Filtering_CmdAdd { get; }

        string Filtering_CmdAddAll { get; }

        string Filtering_CmdRemove { get; }

        string Filtering_CmdRemoveAll { get; }

        string Filtering_Conditions { get; }

        string Filtering_InvalidCharactersError { get; }

        string Filtering_Messages { get; }

        string Filtering_MessagesRcm { get; }

        string Filtering_NewFilterName { get; }

        string Filtering_Quantity_ByQueriedChannelsCount { get; }

        string Filtering_Quantity_SpecifiedChannelsCount { get; }

        string Filtering_QueryAllAndUndefined { get; }

        string Filtering_QueryAllExceptAvailable { get; }

        string Filtering_QueryOnlyUndefined { get; }

        string Filtering_range1YearForAnalysis { get; }

        string Filtering_RemoveFilter { get; }

        string Filtering_ServerAndSystems { get; }

        string Filtering_SubscriberMaskError { get; }

        string Filtering_SubscriberMaskHelp { get; }

        string Filtering_Subscribers_AllowAll { get; }

        string Filtering_SubscribersSource { get; }

        string Filtering_SubscribersTarget { get; }

        string Filtering_Time_SelectPrompt { get; }

        string Filtering_TimeSpan { get; }

        string Filtering_Wildcard_Percent { get; }

        string Filtering_Wildcard_Underscore { get; }

        string Filtering_Wildcards { get; }

        string Filtering_WorkHours { get; }

        string Filteting_Presets { get; }

        string Format_InvalidLicense { get; }

        string Format_Peer { get; }

        string Format_Site { get; }

        string Format_Slot { get; }

        string Format_System { get; }

        string Health_Port { get; }

        string Health_Protocol { get; }

        string Info { get; }

        string Info_No_Results { get; }

        string label_Threshold_level { get; }

        string License_InvalidLicense { get; }

        string LoadState_Error { get; }

        string LoadState_Loaded { get; }

        string LoadState_Loading { get; }

        string LoadState_Unloaded { get; }

        string Localization_FormTitle { get; }

        string Network_Channels { get; }

        string Network_Endpoint { get; }

        string Network_Level { get; }

        string Network_Master { get; }

        string Network_PeerID { get; }

        string Network_Repeater { get; }

        string Network_SiteID { get; }

        string Network_System { get; }

        string Network_Type { get; }

        string Network_User { get; }

        string Notifications_Enable { get; }

        string NotifyClass_Location { get; }

        string NotifyClass_OptionBoard { get; }

        string NotifyClass_RCM { get; }

        string NotifyClass_Registration { get; }

        string NotifyClass_System { get; }

        string NotifyClass_Telemetry { get; }

        string NotifyClass_TextMessages { get; }

        string NotifyClass_Voice { get; }

        string Repeater_Alarms { get; }

        string Report_ActivityDuringBlackout { get; }

        string Report_Alias { get; }

        string Report_AverageVoiceDuration { get; }

        string Report_AvgRssi { get; }

        string Report_Band_ARS { get; }

        string Report_Band_GPS { get; }

        string Report_Band_Group { get; }

        string Report_Band_otherProtocols { get; }

        string Report_Band_Radio { get; }

        string Report_Band_totalPerc { get; }

        string Report_Band_voice { get; }

        string Report_Duration { get; }

        string Report_EndTime { get; }

        string Report_Event { get; }

        string Report_EventType { get; }

        string Report_GpsLatitude { get; }

        string Report_GpsLongitude { get; }

        string Report_GpsRadius { get; }

        string Report_GroupAlias { get; }

        string Report_GroupId { get; }

        string Report_Id { get; }

        string Report_IsSuccessful { get; }

        string Report_OrigTarget { get; }

        string Report_Others { get; }

        string Report_PageNumberFormat { get; }

        string Report_PartyRelation { get; }

        string Report_PeerAlias { get; }

        string Report_Perc { get; }

        string Report_Protocol { get; }

        string Report_ProtocolSubType { get; }

        string Report_RcmSource { get; }

        string Report_SiteId { get; }

        string Report_SlotId { get; }

        string Report_SourceAlias { get; }

        string Report_SourceDiagEvent { get; }

        string Report_SourceId { get; }

        string Report_Start { get; }

        string Report_StartTime { get; }

        string Report_Stop { get; }

        string Report_SystemAlias { get; }

        string Report_SystemName { get; }

        string Report_TargetAlias { get; }

        string Report_TargetDiagEvent { get; }

        string Report_TargetId { get; }

        string Report_TimeStamp { get; }

        string Report_TmsMessageText { get; }

        string Report_TotalArsDuration { get; }

        string Report_TotalArsPackages { get; }

        string Report_TotalDurationPerc { get; }

        string Report_TotalGpsDuration { get; }

        string Report_TotalGpsPackages { get; }

        string Report_TotalOtherDuration { get; }

        string Report_TotalOtherPackages { get; }

        string Report_TotalPerc { get; }

        string Report_TotalVoiceCalls { get; }

        string Report_TotalVoiceUsage { get; }

        string ReportingMode_RadiosActivity { get; }

        string Reports_ChannelAvgUsage { get; }

        string Reports_DiagEvents { get; }

        string Reports_FrequecnyUsage_Activity { get; }

        string Reports_FrequecnyUsage_Connection { get; }

        string Reports_FrequecnyUsage_Duration { get; }

        string Reports_FrequecnyUsage_Percent { get; }

        string Reports_FrequencyUsage_Intervals_Days { get; }

        string Reports_FrequencyUsage_Intervals_Hours { get; }

        string Reports_FrequencyUsage_Intervals_Minutes { get; }

        string Reports_FrequencyUsage_State { get; }

        string Reports_GroupActivity { get; }

        string Reports_GroupActivityTop5 { get; }

        string Reports_RssiByThresholds { get; }

        string Reports_RssiFriequencyByThresholds { get; }

        string Reports_SubscriberActivity { get; }

        string Reports_SubscriberActivityTop5 { get; }

        string Reports_SubscriberDataActivity { get; }

        string Reports_SubscriberVoiceActivity { get; }

        string ResultCode_Format_CantOpenFolder { get; }

        string RssiLevel_Bad { get; }

        string RssiLevel_Good { get; }

        string RssiLevel_Poor { get; }

        string RssiLevel_Satisfactory { get; }

        string RssiLevel_VeryGood { get; }

        string SLA_Enable { get; }

        string SLA_EventDuration { get; }

        string SLA_EventsToTrigger { get; }

        string SLA_ThresholdValue { get; }

        string SLA_TimeToFirstReaction { get; }

        string SLA_TimeToResolution { get; }

        string SwiftAgent_Gateway { get; }

        string SwiftAgent_Radio { get; }

        string text_AllMessages { get; }

        string text_ArsMessages { get; }

        string text_channels { get; }

        string Enum_ChannelsSeriesType_Busy { get; }

        string Enum_ChannelsSeriesType_Disconnected { get; }

        string Enum_ChannelsSeriesType_All { get; }

        string text_Format_GoToTimeframe { get; }

        string Text_GoTo_Blackouts { get; }

        string Text_GoTo_LoadingLevels { get; }

        string Text_GoToEngineeringView { get; }

        string text_GpsMessages { get; }

        string text_NoData { get; }

        string Text_NotEnoughRssiPackets { get; }

        string text_OtherMessages { get; }

        string Text_slot1 { get; }

        string Text_slot2 { get; }

        string text_TimeFrame { get; }

        string text_VoiceMessages { get; }

        string Time_Format_range { get; }

        string TOPOLOGY_AlarmName { get; }

        string TOPOLOGY_lastInfo { get; }

        string TOPOLOGY_MnisFault { get; }

        string TOPOLOGY_NoIssues { get; }

        string TOPOLOGY_peerDisconnectedString { get; }

        string TOPOLOGY_rdacConnectionLost { get; }

        string TOPOLOGY_State { get; }

        string TOPOLOGY_Tooltip_MoreDetails { get; }

        string txt_24x7 { get; }

        string txt_Advanced { get; }

        string txt_And { get; }

        string txt_Audio { get; }

        string txt_AudioFileNameFormat { get; }

        string txt_AutomaticActions_AddNew { get; }

        string txt_AutomaticActions_Notification { get; }

        string txt_AutomaticActions_SetAllowed { get; }

        string txt_btnApply { get; }

        string txt_btnApplyForAllTabs { get; }

        string txt_btnReset { get; }

        string txt_Close { get; }

        string txt_FailedCalls { get; }

        string txt_FilenameFormatPrompt { get; }

        string txt_Filter { get; }

        string txt_FolderExportAudio { get; }

        string txt_From { get; }

        string txt_General { get; }

        string txt_Help { get; }

        string txt_IncludeOnlyCallsReceivedFromRadio { get; }

        string txt_Interference { get; }

        string txt_Language { get; }

        string txt_MapConfigControl_description { get; }

        string txt_MapConfigControl_map { get; }

        string txt_MapConfigControl_name { get; }

        string txt_MapControl_cacheFolder { get; }

        string txt_MapControl_change { get; }

        string txt_MapControl_customUrl { get; }

        string txt_MapControl_example { get; }

        string txt_MapControl_general { get; }

        string txt_MapControl_interval { get; }

        string txt_MapControl_mapApiKey { get; }

        string txt_MapControl_mapType { get; }

        string txt_MapControl_updateMode { get; }

        string txt_Maps { get; }

        string txt_Opt_Title { get; }

        string txt_PlaybackDevices { get; }

        string txt_Presets { get; }

        string txt_ReceivedFrom { get; }

        string txt_Settings { get; }

        string txt_ShowLast { get; }

        string txt_showRCM { get; }

        string txt_subscribers { get; }

        string txt_subscribersAll { get; }

        string txt_subscribersByMask { get; }

        string txt_subscribersRange { get; }

        string txt_subscribersSpecified { get; }

        string txt_To { get; }

        string txt_Variables { get; }

        string txtAccounts { get; }

        string txtAddCopy { get; }

        string txtAddEmailGroup { get; }

        string txtAddNew { get; }

        string txtAddNotificationPreset { get; }

        string txtAllAvailableItems { get; }

        string txtAllAvailableUsers { get; }

        string txtAnyRssiLevel { get; }

        string txtAuthentication { get; }

        string txtAutoconnect { get; }

        string txtCaption { get; }

        string txtCategory { get; }

        string txtConfirm { get; }

        string txtConfirmationTime { get; }

        string txtConfirmationTimeInfo { get; }

        string txtConnectionsLimit { get; }

        string txtConnectTitle { get; }

        string txtCPU { get; }

        string txtDate { get; }

        string txtDefault { get; }

        string txtDelete { get; }

        string txtDescription { get; }

        string txtDevice { get; }

        string txtDeviceType { get; }

        string txtDisk { get; }

        string txtDuration { get; }

        string txtEdit { get; }

        string txtEditEmailGroup { get; }

        string txtEditMap { get; }

        string txtEditNotificationPreset { get; }

        string txtEmail { get; }

        string txtEmailGroups { get; }

        string txtEmailList { get; }

        string txtEvents { get; }

        string txtEventType { get; }

        string txtFit { get; }

        string txtHostname { get; }

        string txtInboundRegion { get; }

        string txtIncidentDetectionRules { get; }

        string txtIncludeSNMPNotification { get; }

        string txtIncomingMailServer { get; }

        string txtLastUpdate { get; }

        string txtLatitude { get; }

        string txtLevel { get; }

        string txtLevelRssi { get; }

        string txtLicensedTo { get; }

        string txtLicenseExpires { get; }

        string txtLicenseSupportExpirationWarning { get; }

        string txtLicenseSupportExpired { get; }

        string txtLocation { get; }

        string txtLogin { get; }

        string txtLongitude { get; }

        string txtManageMaps { get; }

        string txtMemory { get; }

        string txtMiscOptions { get; }

        string txtName { get; }

        string txtNewEmailAddress { get; }

        string txtNoActivity { get; }

        string txtNoConnection { get; }

        string txtNotificationProfiles { get; }

        string txtOnlyBadRssiLevel { get; }

        string txtOnlySelectedItems { get; }

        string txtOnlySelectedUsers { get; }

        string txtOS { get; }

        string txtOutboundRegion { get; }

        string txtOutgoingMailServer { get; }

        string txtPassword { get; }

        string txtPasswordConfirmation { get; }

        string txtPerformance { get; }

        string txtPort { get; }

        string txtPrint { get; }

        string txtPriority { get; }

        string txtProcessMemory { get; }

        string txtProperties { get; }

        string txtRadioSystems { get; }

        string txtRegistrationDate { get; }

        string txtRememberPassword { get; }

        string txtResetToDefaults { get; }

        string txtServerAddress { get; }

        string txtServerName { get; }

        string txtSessionId { get; }

        string txtSessions { get; }

        string txtSessionStart { get; }

        string txtSettings { get; }

        string txtShowLast { get; }

        string txtShowQueues { get; }

        string txtSpecifyTargetEmailAddress { get; }

        string txtStatus { get; }

        string txtTime { get; }

        string txtTimezone { get; }

        string txtTransportType { get; }

        string txtType { get; }

        string txtUnlicensed { get; }

        string txtUsers { get; }

        string txtWaitServerReply { get; }

        string txtZoomIn { get; }

        string txtZoomOut { get; }

        string UG_usersLoadError { get; }

        string User_Login { get; }

        string Validation_EmptyBanReason { get; }

        string Validation_EmptyLogin { get; }

        string Validation_EmptyServerAddress { get; }

        string Validation_EmptyServerName { get; }

        string Validation_EmptyValue { get; }

        string Validation_InvalidCharactersError { get; }

        string Validation_InvalidInput { get; }

        string Validation_InvalidServerPort { get; }

        string Validation_InvalidValue { get; }

        string Validation_NameDuplicate { get; }

        string Validation_PasswordConfirmation { get; }

        string Validation_ServerConnectionDuplicate { get; }

        string Validation_ValueMustBeInRange { get; }

        string txt_Report_MessagesByType { get; }

        string txt_Report_AverageIndividualLoadingLevelsChannels { get; }

        string txt_Report_btn_DrillUp { get; }

        string txt_Report_btn_FilterInfo { get; }

        string txt_Report_btn_Scroll { get; }

        string txt_Report_Channels { get; }

        string txt_Report_FrequencyUsage { get; }

        string txt_Report_LoadingLevel { get; }

        string txt_Report_LoadingLevelsChannels { get; }

        string Enum_ChannelsSeriesType_AllBusy { get; }

        string txt_Grid_btn_ColumnSelection { get; }

        string txt_Grid_btn_Filter { get; }

        string txt_Grid_btn_Group { get; }

        string txt_Grid_btn_Restore { get; }

        string Text_Channels_LabelPattern { get; }

        string Text_CommonCalls { get; }

        string Text_CommonCalls_LabelPattern { get; }

        string Text_Date_LabelPattern { get; }

        string Text_GroupCalls { get; }

        string Text_GroupCalls_LabelPattern { get; }

        string Text_Load_LabelPattern { get; }

        string Text_LocationPackages { get; }

        string Text_LocationPackages_LabelPattern { get; }

        string Text_PrivateCalls { get; }

        string Text_PrivateCalls_LabelPattern { get; }

        string Text_RegistrationPackage { get; }

        string Text_RegistrationPackage_LabelPattern { get; }

        string Text_SystemPackages { get; }

        string Text_SystemPackages_LabelPattern { get; }

        string Text_TelemetryPackages { get; }

        string Text_TelemetryPackages_LabelPattern { get; }

        string Text_TextMessagesPackages { get; }

        string Text_TextMessagesPackages_LabelPattern { get; }

        string Text_UserPackages { get; }

        string Text_UserPackages_LabelPattern { get; }

        string Report_DateTime { get; }

        string Report_Guid { get; }

        string Report_Info { get; }

        string emptyText_CallsGrid { get; }

        string emptyText_StateGrid { get; }

        string txt_btn_ClearAllSelections { get; }

        string txt_datailedView { get; }

        string txt_processing { get; }

        string Enum_IncidentStatus_Closed { get; }

        string Enum_IncidentStatus_InWork { get; }

        string Enum_IncidentStatus_New { get; }

        string Enum_IncidentStatus_Pending { get; }

        string txt_im_Assign { get; }

        string txt_im_Assignee { get; }

        string txt_im_AssignTo { get; }

        string txt_im_AssignToMe { get; }

        string txt_im_Category { get; }

        string txt_im_Created { get; }

        string txt_im_Dates { get; }

        string txt_im_Description { get; }

        string txt_im_Edit { get; }

        string txt_im_Events { get; }

        string txt_im_History { get; }

        string txt_im_Incident { get; }

        string txt_im_InitialSupport { get; }

        string txt_im_Note { get; }

        string txt_im_Priority { get; }

        string txt_im_Reload { get; }

        string txt_im_Status { get; }

        string txt_im_Subcategory { get; }

        string txt_im_TimetoFirstReaction { get; }

        string txt_im_TimetoResolution { get; }

        string txt_im_Updated { get; }

        string txt_im_Workflow { get; }

        string txt_im_history_Category { get; }

        string txt_im_history_changed { get; }

        string txt_im_history_ConfirmedNotification { get; }

        string txt_im_history_EmailList { get; }

        string txt_im_history_ErrorSendingNotification { get; }

        string txt_im_history_LoadError { get; }

        string txt_im_history_Notification { get; }

        string txt_im_history_NotificationFor { get; }

        string txt_im_history_Priority { get; }

        string txt_im_history_SlaClose { get; }

        string txt_im_history_SlaReaction { get; }

        string txt_im_history_SnmpSendError { get; }

        string txt_im_history_Status { get; }

        string txt_im_history_SubCategory { get; }

        string txt_im_history_ThroughTheConsole { get; }

        string txt_im_history_to { get; }

        string txt_im_history_UpdatedBy { get; }

        string txt_im_history_User { get; }

        string txt_im_history_UsersWhoHaveNotReceivedNotification { get; }

        string txt_im_history_UsersWhoReceivedButNotConfirm { get; }

        string txt_im_history_ViaEmail { get; }

        string txt_im_history_ViaPush { get; }

        string txt_im_OrderbyPriority { get; }

        string txt_im_OrderbyPriorityDesc { get; }

        string Enum_IncidentCategory_Application { get; }

        string Enum_IncidentCategory_RadioSystems { get; }

        string Enum_IncidentCategory_Security { get; }

        string Enum_IncidentSubCategory_Database { get; }

        string Enum_IncidentSubCategory_Health { get; }

        string Enum_IncidentSubCategory_Connection { get; }

        string Enum_IncidentSubCategory_Rcm { get; }

        string Enum_IncidentSubCategory_Rdac { get; }

        string Enum_IncidentSubCategory_Usage { get; }

        string Enum_IncidentSubCategory_Accounts { get; }

        string Enum_IncidentSubCategory_FailedLogin { get; }

        string Enum_IncidentSubCategory_Unknown { get; }

        string LoadState_LoadedEmpty { get; }

        string txtClientId { get; }

        string txtClosePreset { get; }

        string txtCreationPreset { get; }

        string txtEditPreset { get; }

        string txtNewEmail { get; }

        string txtOauthEmail { get; }

        string txtResultSendingError { get; }

        string txtResultSendingSuccess { get; }

        string txtSecretKey { get; }

        string txtSelectedOauthProvider { get; }

        string txtTestMessageSubject { get; }

        string txtTestMessageText { get; }

        string Cmd_Logout { get; }

        string Cmd_DisableAccount { get; }

        string Cmd_EnableAccount { get; }

        string Cmd_StateDisabled { get; }

        string Cmd_StateEnabled { get; }

        string Cmd_NewUser { get; }

        string Cmd_CreateOfType { get; }

        string cmd_Filter { get; }

        string cmd_Group { get; }

        string cmd_Reset { get; }

        string txtBlockedUser { get; }

        string txtBlockedUserBecause { get; }

        string txtCommands { get; }

        string txtConnectionXfromN { get; }

        string txtDeleteAccount { get; }

        string txtDeletingAccount { get; }

        string txtDisableRule { get; }

        string txtNeedMap { get; }

        string txtNeedMapForCirlce { get; }

        string txtNeedMapForDeleteRegion { get; }

        string txtNeedMapForGeo { get; }

        string txtNeedMapForRegion { get; }

        string txtNeedTopology { get; }

        string txtNoServerConnection { get; }

        string txtNotAssigned { get; }

        string txtRemoveGroupEmail { get; }

        string txtRemovePreset { get; }

        string txtRemoveRule { get; }

        string txtSpecifyColorFor { get; }

        string txtStandartView { get; }

        string txtSureDeleteAccount { get; }

        string txtSureDisableRule { get; }

        string txtSureRemoveGroupEmail { get; }

        string txtSureRemovePreset { get; }

        string txtSureRemoveRule { get; }

        string txtTopologyNotFound { get; }

        string txtTreeWidgetNotFound { get; }

        string txtUserBanned { get; }

        string txtVisualTree { get; }

        string EmailSettingsStyle_Login { get; }

        string MapConfigControl_days { get; }

        string MapConfigControl_DevIcons { get; }

        string MapConfigControl_ExtSettings { get; }

        string MapConfigControl_Group { get; }

        string MapConfigControl_GroupObjects { get; }

        string MapConfigControl_HideOverlapping { get; }

        string MapConfigControl_IconsSize { get; }

        string MapConfigControl_SameSize { get; }

        string MapConfigControl_ShowCursor { get; }

        string MapConfigControl_ShowEqMe { get; }

        string MapConfigControl_ShowNavigation { get; }

        string MapConfigControl_ShowPins { get; }

        string MapConfigControl_Units { get; }

        string MapListControl_delete { get; }

        string MapListControl_description { get; }

        string MapListControl_edit { get; }

        string MapListControl_maps { get; }

        string MapListControl_mapType { get; }

        string MapListControl_name { get; }

        string MapListControl_newMap { get; }

        string EmailSettingsControl_Error { get; }

        string EmailSettingsControl_Succes { get; }

        string EmailSettingsControl_SuccesWithCount { get; }

        string Enum_EventTypes_DeKey { get; }

        string Enum_EventTypes_Interrupt { get; }

        string AllChannelsBusyTrh { get; }

        string AnalyticsChannelsUsage_SysPeerSlot { get; }

        string AnalyticsChannelUsage_SysSitePeerSlot { get; }

        string AttentionRequired { get; }

        string ChannelUsage { get; }

        string ConnectionDuplicationError { get; }

        string DesiredFramesParams { get; }

        string DetailedView { get; }

        string DocCreatedOpen { get; }

        string duration { get; }

        string Escape { get; }

        string Filter { get; }

        string Filter_All { get; }

        string FindOnMap { get; }

        string FormatBetween { get; }

        string Header_AddNewRule { get; }

        string Header_DetectionRules { get; }

        string Header_EmailSettings { get; }

        string Header_FilterInfo { get; }

        string Header_RssiLevels { get; }

        string Header_SLA { get; }

        string NA { get; }

        string Notification_newObjAdded { get; }

        string Notification_newObjDiscovered { get; }

        string Notification_rssiSet { get; }

        string NoVoice { get; }

        string ObjectNotOnServer { get; }

        string RealTimePresets { get; }

        string RepeaterSettingsReloaded { get; }

        string ResetCmtToRepeater { get; }

        string StatusesIMVm { get; }

        string Stopped { get; }

        string Success { get; }

        string SystemOverview { get; }

        string ThresholdVm_duration { get; }

        string ThresholdVm_level { get; }

        string TotalAmount { get; }

        string txtClick { get; }

        string txtHide { get; }

        string txtMove { get; }

        string WatchServer { get; }

        string WriteCmdToRepeater { get; }

        string txtSetRssiOk { get; }

        string txtSetRssiOkOnAnotherTab { get; }

        string Channels { get; }

        string Cancel { get; }

        string ControlChannel { get; }

        string dBm { get; }

        string FrameCount { get; }

        string No { get; }

        string OK { get; }

        string Resume { get; }

        string Type { get; }

        string WatchDisconnected { get; }

        string WatermarkTextSearch { get; }

        string Yes { get; }

        string Caption { get; }

        string ConfirmationDatetime { get; }

        string ConfirmationEmail { get; }

        string CreationDateTime { get; }

        string DataNotFoundUseAnother { get; }

        string doNotShowAgain { get; }

        string Email { get; }

        string ErrorText { get; }

        string GoToDetailedView { get; }

        string NotificationChannel { get; }

        string Preset { get; }

        string SuccessfulSending { get; }

        string TextMessage { get; }

        string txtHideAll { get; }

        string UserLogin { get; }

        string Enum_IncidentPriority_Critical { get; }

        string Enum_IncidentPriority_High { get; }

        string Enum_IncidentPriority_Moderate { get; }

        string Enum_IncidentPriority_Low { get; }

        string txt_sla_result_fail { get; }

        string txt_sla_result_process { get; }

        string txt_sla_result_sucsess { get; }

        string LocationSpecified { get; }

        string RssiColorSpecified { get; }

        string SpecifyColor { get; }

        string Set { get; }

        string roipTooltip_host { get; }

        string roipTooltip_inputs { get; }

        string roipTooltip_message { get; }

        string roipTooltip_model { get; }

        string roipTooltip_off { get; }

        string roipTooltip_on { get; }

        string roipTooltip_output { get; }

        string roipTooltip_port { get; }

        string roipTooltip_server { get; }

        string Enum_IncidentSubCategory_InputOutput { get; }

        string Enum_MouseLaLoLocation_BottomLeft { get; }

        string Enum_MouseLaLoLocation_BottomRight { get; }

        string Enum_MouseLaLoLocation_None { get; }

        string Enum_GlyphSize_s16 { get; }

        string Enum_GlyphSize_s24 { get; }

        string Enum_GlyphSize_s32 { get; }

        string Enum_GlyphSize_s48 { get; }

        string Enum_MeasurementSystemsEnum_Metric { get; }

        string Enum_MeasurementSystemsEnum_Nautical { get; }

        string Enum_MeasurementSystemsEnum_SystemDefault { get; }

        string Enum_MeasurementSystemsEnum_US { get; }

        string Enum_PeerType_DigitalSatelliteReceiver { get; }

        string Enum_PeerType_DigitalVotingRepeater { get; }

        string Enum_PeerType_Enterprise { get; }

        string Enum_PeerType_Mnis { get; }

        string Enum_PeerType_Repeater { get; }

        string Enum_PeerType_Unknown { get; }

        string Enum_PeerType_Watch { get; }

        string Enum_PeerType_XRC { get; }

        string txtHostOrIP { get; }

        string ResetCmtToSwiftAgent { get; }

        string txtMessage { get; }

        string txtPeer { get; }

        string radioName { get; }

        string txtMaster { get; }

        string connectionTime { get; }

        string Enum_CapMaxElementType_CapMaxDgw { get; }

        string Enum_CapMaxElementType_CapMaxTc { get; }

        string Enum_CapMaxElementType_CapMaxVgw { get; }

        string Node { get; }

        string rfSite { get; }

        string monitoringPort { get; }

        string roipTooltip_firmware { get; }

        string txtIo { get; }

        string txtSerialNumber { get; }

        string txtUnlimited { get; }

        string Enum_FilterIMStatuses_SLAAll { get; }

        string txtSlaFilterHeader { get; }

        string MapConfigControl_DefaultMapName { get; }

        string txt_im_Add_Note { get; }

        string txt_im_Conditions { get; }

        string txt_im_history_from { get; }

        string txt_AddEmail_Error_Header { get; }

        string txt_AddEmail_Error_Message { get; }

        string Enum_StatusEventTypesEnum_BlockedUserTriesToLogin { get; }

        string Enum_StatusEventTypesEnum_ChannelsAreBusy { get; }

        string Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost { get; }

        string Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow { get; }

        string Enum_StatusEventTypesEnum_DiskSpaceChanged { get; }

        string Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged { get; }

        string Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase { get; }

        string Enum_StatusEventTypesEnum_HighCPUUsage { get; }

        string Enum_StatusEventTypesEnum_MemoryUsageChanged { get; }

        string Enum_StatusEventTypesEnum_InputOutputChanged { get; }

        string Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded { get; }

        string Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase { get; }

        string Enum_StatusEventTypesEnum_RDACEvensHappened { get; }

        string Enum_StatusEventTypesEnum_RDACStateActive { get; }

        string Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged { get; }

        string Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword { get; }

        string Enum_StatusEventTypesEnum_UserCreatedWithAdminRights { get; }

        string txt_im_ObjectTreeInfo { get; }

        string Filtering_Peers { get; }

        string Filtering_Systems { get; }

        string Filtering_SystemsAndPeers { get; }

        string btnCopyToClipboard { get; }

        string txtNumberOfEvents { get; }

        string txt_SLAAtRisk { get; }

        string txt_SLABreached { get; }

        string txt_SLAClosed { get; }

        string txt_SLACompleted { get; }

        string txt_SLANormal { get; }

        string Enum_RowType_RepeatersConnection { get; }

        string Enum_RowType_Session { get; }

        string Enum_RowType_WatchDown { get; }

        string txt_NumberOfEvents { get; }

        string Enum_NotifyClass_Location { get; }

        string Enum_NotifyClass_OptionBoard { get; }

        string Enum_NotifyClass_Registration { get; }

        string Enum_NotifyClass_System { get; }

        string Enum_NotifyClass_Telemetry { get; }

        string Enum_NotifyClass_TextMessages { get; }

        string Enum_NotifyClass_Voice { get; }

        string Email_AuthorizeAndCheck { get; }

        string btn_confirmNotification_tooltip { get; }

        string txt_btn_HideAllNotification { get; }

        string txt_notificationtimer_tooltip { get; }

        string DiagMototrboPeersWidget_ResetSettings { get; }

        string DiagMototrboPeersWidget_SetSettings { get; }

        string DiagMototrboPeersWidget_SureResetSettings { get; }

        string DiagMototrboPeersWidget_SureSetSettings { get; }

        string txt_im_OrderbyPriorityAsc { get; }

        string txtSystemOverviewTimespanFormat { get; }

        string txtAddMap { get; }

        string WorkflowClose { get; }

        string WorkflowDefer { get; }

        string WorkflowReject { get; }

        string WorkflowStartTask { get; }

        string Enum_FilterIMStatuses_Deferred { get; }

        string Enum_DefaultDetectionRuleType_BlockedUserLogin { get; }

        string Enum_DefaultDetectionRuleType_ConnectionLost { get; }

        string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed { get; }

        string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable { get; }

        string Enum_DefaultDetectionRuleType_DatabaseAlmostFull { get; }

        string Enum_DefaultDetectionRuleType_DatabaseFull { get; }

        string Enum_DefaultDetectionRuleType_DiskAlmostFull { get; }

        string Enum_DefaultDetectionRuleType_FailedLoginAttempt { get; }

        string Enum_DefaultDetectionRuleType_HighCPUUsage { get; }

        string Enum_DefaultDetectionRuleType_HighRAMUsage { get; }

        string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems { get; }

        string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase { get; }

        string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked { get; }

        string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems { get; }

        string Enum_DefaultDetectionRuleType_RDACACLongFailure { get; }

        string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable { get; }

        string Enum_DefaultDetectionRuleType_RDACHardwareFailure { get; }

        string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights { get; }

        string Enum_IncidentTypeDescription_BlockedUserTriesToLogin { get; }

        string Enum_IncidentTypeDescription_ChannelsAreBusy { get; }

        string Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost { get; }

        string Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow { get; }

        string Enum_IncidentTypeDescription_DiskSpaceIsRunningout { get; }

        string Enum_IncidentTypeDescription_EquipmentDisconnectLongTime { get; }

        string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout { get; }

        string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout { get; }

        string Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase { get; }

        string Enum_IncidentTypeDescription_HighCPUUsage { get; }

        string Enum_IncidentTypeDescription_HighMemoryUsage { get; }

        string Enum_IncidentTypeDescription_LoginAttemptLimitExceeded { get; }

        string Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase { get; }

        string Enum_IncidentTypeDescription_RDACHardwareFailure { get; }

        string Enum_IncidentTypeDescription_RDACSelectedEventsHappened { get; }

        string Enum_IncidentTypeDescription_RDACStateActive { get; }

        string Enum_IncidentTypeDescription_StateOfEquipmentChanged { get; }

        string Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged { get; }

        string Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword { get; }

        string Enum_IncidentTypeDescription_UserCreatedWithAdminRights { get; }

        string Enum_IncidentType_BlockedUserTriesToLogin { get; }

        string Enum_IncidentType_ChannelsAreBusy { get; }

        string Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost { get; }

        string Enum_IncidentType_DatabaseWriteQueueOverflow { get; }

        string Enum_IncidentType_DiskSpaceIsRunningout { get; }

        string Enum_IncidentType_EquipmentDisconnectLongTime { get; }

        string Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout { get; }

        string Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout { get; }

        string Enum_IncidentType_FrequentLossOfConnectionWithTheBase { get; }

        string Enum_IncidentType_HighCPUUsage { get; }

        string Enum_IncidentType_HighMemoryUsage { get; }

        string Enum_IncidentType_LoginAttemptLimitExceeded { get; }

        string Enum_IncidentType_LongtermLossOfConnectionWithTheBase { get; }

        string Enum_IncidentType_RDACHardwareFailure { get; }

        string Enum_IncidentType_RDACSelectedEventsHappened { get; }

        string Enum_IncidentType_RDACStateActive { get; }

        string Enum_IncidentType_StateOfEquipmentChanged { get; }

        string Enum_IncidentType_SwiftAgentInputOutputChanged { get; }

        string Enum_IncidentType_TryingToLogInWithWrongPassword { get; }

        string Enum_IncidentType_UserCreatedWithAdminRights { get; }

        string txtPeriodOfEmergenceFormat { get; }

        string Enum_ReportFrequencyUsageStatusEnum_Activity { get; }

        string Enum_ReportFrequencyUsageStatusEnum_Connection { get; }

        string txtChooseNotifyProfile { get; }

        string txtTenant { get; }

        string Enum_OAuthProviders_Gmail { get; }

        string Enum_OAuthProviders_Office365 { get; }

        string Enum_Pop3AuthType_Anonymous { get; }

        string Enum_Pop3AuthType_Login { get; }

        string Enum_Pop3AuthType_NTLM { get; }

        string Enum_Pop3AuthType_OAuth2 { get; }

        string Enum_SmtpAuthType_Anonymous { get; }

        string Enum_SmtpAuthType_Auto { get; }

        string Enum_SmtpAuthType_ClearText { get; }

        string Enum_SmtpAuthType_CramMd5 { get; }

        string Enum_SmtpAuthType_Login { get; }

        string Enum_SmtpAuthType_NTLM { get; }

        string Enum_SmtpAuthType_OAuth2 { get; }

        string Enum_SmtpAuthType_Plain { get; }

        string Enum_SmtpEncrypt_Explicit { get; }

        string Enum_SmtpEncrypt_Implicit { get; }

        string Enum_SmtpEncrypt_None { get; }

        string txtCalls { get; }

        string txtStates { get; }

        string Email_AuthProvider { get; }

        string txt_im_Commented { get; }

        string txtCommandPort { get; }

        string txtOnlyHealthConnection { get; }

        string txtRssiLevelFrom { get; }

        string txtRssiLevelTo { get; }

        string Topology_Tooltip_CenterWatchServer { get; }

        string Topology_Tooltip_OriginalScale { get; }

        string txt_im_history_emptyRecipients { get; }

        string txtHealthDisabled { get; }

        string txtHealthStatus { get; }

        string SlotNameWithDots { get; }

        string Enum_NotifyClass_RCM { get; }

        string txt_error_SystemOverview_timefilter { get; }

        string txtTooltipPulseGraphCaption { get; }

        string Tooltip_SectionActivity { get; }

        string redundancyIsWorking_false { get; }

        string redundancyIsWorking_true { get; }

        string redundancyMode_active { get; }

        string redundancyMode_passive { get; }

        string mainServers { get; }

        string redundancyMode { get; }

        string redundancyStatus { get; }

        string txtTotalMemory { get; }

        string txtDatabaseSize { get; }

        string txtDataFiles { get; }

        string txtLogFiles { get; }

        string Enum_FilterIMStatuses_Archived { get; }

        string Enum_FilterIMStatuses_InWork { get; }

        string Enum_FilterIMStatuses_New { get; }

        string Enum_FilterIMStatuses_SLAInProgress { get; }

        string Enum_FilterIMStatuses_SLASuccess { get; }

        string txt_NotAssigned { get; }

        string txt_btn_AssignedToMe { get; }

        string txt_btn_NotAssigned { get; }

        string txt_PrioritiesIMAll { get; }

        string txt_Sla_Result_NotCompleted { get; }

        string txt_Sla_Result_Overdue { get; }

        string txt_Sla_Result_Success { get; }

        string txt_StatusesIMAll { get; }

        string txt_StatusesIMTabAll { get; }

        string txt_StatusesIMTabSelect { get; }

        string AvailablePhysicalMemoryMb { get; }

        string txtAvailablePhysicalMemoryMb { get; }

        string txtHealthBuildVersion { get; }

        string QueuedGrid_Protocol { get; }

        string QueuedGrid_Type { get; }

        string QueuedGrid_Source { get; }

        string QueuedGrid_Target { get; }

        string QueuedGrid_System { get; }

        string Cmd_MaintenanceMode { get; }

        string Enum_StatusEventTypesEnum_MaintenanceModeChanged { get; }

        string Enum_RelativeTimePreset_Rt1Day { get; }

        string Enum_RelativeTimePreset_Rt1Month { get; }

        string Enum_RelativeTimePreset_Rt1Week { get; }

        string Enum_RelativeTimePreset_Rt8Hour { get; }

        string PeerDescr { get; }

        string Enum_ViewState_Connected { get; }

        string Enum_ViewState_Connecting { get; }

        string Enum_ViewState_Disconnected { get; }

        string Enum_ViewState_Disconnecting { get; }

        string Enum_ViewState_NotOnServer { get; }

        string Enum_ViewState_Unset { get; }

        string txtOnlyGoodRssiLevel { get; }

        string Header_Incident { get; }

        string Header_MaintenanceMode { get; }

        string txt_MaintenanceModeApplied { get; }

        string txt_MaintenanceModeDuration { get; }

        string ACVoltage { get; }

        string RssiSlot1dBm { get; }

        string RssiSlot2dBm { get; }

        string txtACVoltage { get; }

        string txtACVoltageFrom { get; }

        string txtOnlyBadACVoltage { get; }

        string txtOnlyGoodACVoltage { get; }

        string isMasterRepeater { get; }

        string Filtering_CapMaxSystems { get; }

        string ACVolt { get; }

        string txtACVoltageHigherThan { get; }

        string txtACVoltageLessThan { get; }

        string txt_MaintenanceMode_ToolTip { get; }

        string txtState { get; }

        string txtRedundancyActive { get; }

        string txtMaintenanceModeDescr { get; }

        string txtOnlyHealthConnectionDescr { get; }

        string txtRedundancyActiveDescr { get; }

        string txtUnlicensedDescr { get; }

        string txtDisableAllRule { get; }

        string txtDisableAllRuleToolTip { get; }

        string txtEnableAllRule { get; }

        string txtEnableAllRuleToolTip { get; }

        string txtSureDisableAllRule { get; }

        string txtSureEnableAllRule { get; }

        string Report_TimeInQueue { get; }

        string txt_queuedCalls { get; }

        string txtRedundancyStandby { get; }

        string txtRedundancyStandbyDescr { get; }

        string txtConnectedDescr { get; }

        string txtImStartBtn { get; }

        string txtImStopBtn { get; }

        string Report_RadioId { get; }

        string Report_radioAlias { get; }

        string Report_siteAlias { get; }

        string Report_GroupAlias2 { get; }

        string Report_Groups { get; }

        string Enum_SystemTypes_CapacityPlus { get; }

        string Enum_SystemTypes_ConnectPlus { get; }

        string Enum_SystemTypes_IPSite { get; }

        string Enum_SystemTypes_LinkedCapacityPlus { get; }

        string txtPrimaryInactive { get; }

        string txtSecondaryAcrtive { get; }

        string txtSecondaryInactive { get; }

        string txtFirmwareVersion { get; }

        string txtGatewayState { get; }

        string txtNetworkId { get; }

        string txtSystemType { get; }

        string txtApplicationId { get; }

        string txtCaiGroup { get; }

        string txtCaiNetworkId { get; }

        string txtGatewayType { get; }

        string txtPrimary { get; }

        string txtSecondary { get; }

        string txtRangesSettings { get; }

        string SettingsRanges_pnRanges { get; }

        string SettingsRanges_rssiRanges { get; }

        string Site2 { get; }

        string SettingsRanges_pnHeader { get; }

        string RestoreDefaults2 { get; }

        string txtApply { get; }

        string SettingsRanges_rssiHeader { get; }

        string txtMapSample { get; }

        string txtReportSample { get; }

        string Range_pn_highDown { get; }

        string Range_pn_highUp { get; }

        string Range_pn_lowDown { get; }

        string Range_pn_lowUp { get; }

        string Range_pn_mediumDown { get; }

        string Range_pn_mediumUp { get; }

        string Range_pn_neutral { get; }

        string Range_rssi_bad { get; }

        string Range_rssi_good { get; }

        string Range_rssi_poor { get; }

        string Range_rssi_satisfactory { get; }

        string Range_rssi_verGood { get; }

        string NewRange { get; }

        string RangeEditor_validationStr { get; }

        string RangesControl_PnHelp { get; }

        string RangesControl_RssiHelp { get; }

        string txtAliasesSettings { get; }

        string SettingsAliases_groups { get; }

        string SettingsAliases_radios { get; }

        string SettingsAliases_addNewRadio { get; }

        string SettingsAliases_addNewTag { get; }

        string SettingsAliases_aliasColumn { get; }

        string SettingsAliases_editAlias { get; }

        string SettingsAliases_radioIdColumn { get; }

        string SettingsAliases_deleteAlias { get; }

        string SettingsAliases_deletingAlias { get; }

        string SettingsAliases_deletingAliases { get; }

        string SettingsAliases_AddOrEdit_addNewTag { get; }

        string SettingsAliases_AddOrEdit_alias { get; }

        string SettingsAliases_AddOrEdit_deleteTag { get; }

        string SettingsAliases_AddOrEdit_edit { get; }

        string SettingsAliases_AddOrEdit_header { get; }

        string SettingsAliases_AddOrEdit_radioId { get; }

        string SettingsAliases_AddOrEdit_tags { get; }

        string SettingsAliases_defaultRadioAlias { get; }

        string SettingsAliases_AddOrEdit_tagNameColumn { get; }

        string SettingsAliases_AddOrEditTag_defaultName { get; }

        string SettingsAliases_AddOrEditTag_header { get; }

        string SettingsAliases_AddOrEditTag_specifyNewTag { get; }

        string SettingsAliases_DeleteTagHeader { get; }

        string SettingsAliases_DeleteTagSure { get; }

        string SettingsAliases_RadioAliasAlreadyExists { get; }

        string SettingsRanges_addBelow { get; }

        string SettingsRanges_addOnTop { get; }

        string SettingsAliases_addNewGroup { get; }

        string SettingsAliases_defaultGroupAlias { get; }

        string SettingsAliases_GroupAliasAlreadyExists { get; }

        string Enum_AudioCodecValues_PCM_8k_16 { get; }

        string Enum_AudioCodecValues_PCM_8k_8 { get; }

        string Enum_PrivacyEnhancedAlgorithms_AES_256 { get; }

        string Enum_PrivacyEnhancedAlgorithms_AES_Pritatro { get; }

        string Enum_PrivacyEnhancedAlgorithms_ARC4 { get; }

        string MessageBox_overwrite { get; }

        string MessageBox_gotoAliases { get; }

        string IsTesting { get; }

        string PmIsAvailable { get; }

        string Test_health_configuration { get; }

        string Test_health_numberOfAgents { get; }

        string Test_health_numberOfSystems { get; }

        string Test_health_peerId { get; }

        string Test_health_pmProtocol { get; }

        string Test_health_pmProtocolFormatStr { get; }

        string Test_health_systemType { get; }

        string Test_health_used { get; }

        string Test_health_version { get; }

        string Test_health_willNotBeImported { get; }

        string Test_pn_firmware { get; }

        string Test_pn_serial { get; }

        string Test_dgw_available { get; }

        string Test_pn_available { get; }

        string Test_vrc_available { get; }

        string Test_swift_available { get; }

        string Test_swift_firmare { get; }

        string Test_swift_radioId { get; }

        string Test_swift_serial { get; }

        string Test_repeater_available { get; }

        string Test_repeater_firmware { get; }

        string Test_repeater_serial { get; }

        string txt_im_ClosedDate { get; }

        string txt_im_ClosedTime { get; }

        string txt_im_CreatedDate { get; }

        string txt_im_CreatedTime { get; }

        string txt_im_UpdatedDate { get; }

        string txt_im_UpdatedTime { get; }

        string CopiedToClipboard_header { get; }

        string CopiedToClipboard_message { get; }

        string Enum_DurationFormat_Days { get; }

        string Enum_DurationFormat_Hours { get; }

        string Enum_DurationFormat_Milliseconds1 { get; }

        string Enum_DurationFormat_Milliseconds2 { get; }

        string Enum_DurationFormat_Milliseconds4 { get; }

        string Enum_DurationFormat_Minutes { get; }

        string Enum_DurationFormat_None { get; }

        string Enum_DurationFormat_Seconds { get; }

        string Test_health_canReceiveGps { get; }

        string SystemDisabled { get; }

        string IpAddress { get; }

        string Test_health_redundantSwift { get; }

        string MessageBox_importAndDisable { get; }

        string txt_ApplyChanges { get; }

        string txt_ApplyChanges_Desc { get; }

        string Enum_ImportResult_Conflict { get; }

        string Enum_ImportResult_Imported { get; }

        string Enum_ImportResult_Skipped { get; }

        string TestWindow_endpoint { get; }

        string TestWindow_endpointConflict { get; }

        string TestWindow_enterpriseType { get; }

        string TestWindow_watchName { get; }

        string TestWindow_watchType { get; }

        string txt_ByTags { get; }

        string Cfg_popup_info { get; }

        string Enum_SystemTypes_ERDM { get; }

        string Cfg_ApplyCancel_applyBtn { get; }

        string Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxHostNameDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxPeerIdDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxRFSiteIpEqual { get; }

        string Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated { get; }

        string Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated { get; }

        string Enum_ValidationErrorCode_ConnectionParametersDuplicated { get; }

        string Enum_ValidationErrorCode_HostEmpty { get; }

        string Enum_ValidationErrorCode_LicenseCountLimit { get; }

        string Enum_ValidationErrorCode_LocalPortDuplicated { get; }

        string Enum_ValidationErrorCode_NameEmpty { get; }

        string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated { get; }

        string Enum_ValidationErrorCode_SystemGenericPrivacyEmpty { get; }

        string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated { get; }

        string Cfg_Blocked { get; }

        string Cfg_KeysNotFound { get; }

        string Cfg_StateWillBe_Added { get; }

        string Cfg_StateWillBe_DisabledInDraft { get; }

        string Cfg_StateWillBe_EnabledInDraft { get; }

        string Cfg_StateWillBe_Modified { get; }

        string Cfg_StateWillBe_Removed { get; }

        string Map_Manual { get; }

        string Map_Predefined { get; }

        string Map_ViewRSSILevels { get; }

        string RangeEditor_ShouldBeLess { get; }

        string RangeEditor_ShouldBeMore { get; }

        string txt_AllSquares { get; }

        string txt_BadSquares { get; }

        string txt_DoesNotDegrade { get; }

        string txt_EndDate { get; }

        string txt_GoodSquares { get; }

        string txt_PeerDegradationAnalysis { get; }

        string txt_StartDate { get; }

        string Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange { get; }

        string Enum_ValidationErrorCode_LocalPortOutOfRange { get; }

        string Enum_ValidationErrorCode_PeerIdOutOfRange { get; }

        string Enum_ValidationErrorCode_PortOutOfRange { get; }

        string Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange { get; }

        string txt_ApplyChanges_DescOnClose { get; }

        string txt_ApplyChanges_DescOnError { get; }

        string txt_ApplyChanges_DescOnErrorOnClose { get; }

        string txt_ResetAndClose { get; }

        string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted { get; }

        string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted { get; }

        string txt_TagsFilterInfo { get; }

        string Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange { get; }

        string Enum_ConfigViewState_Added { get; }

        string Enum_descr_ConfigViewState_Added { get; }

        string Enum_ConfigViewState_DisabledInDraft { get; }

        string Enum_descr_ConfigViewState_DisabledInDraft { get; }

        string Enum_ConfigViewState_EnabledInDraft { get; }

        string Enum_descr_ConfigViewState_EnabledInDraft { get; }

        string Enum_ConfigViewState_Locked { get; }

        string Enum_ConfigViewState_Modified { get; }

        string Enum_descr_ConfigViewState_Modified { get; }

        string Enum_ConfigViewState_Removed { get; }

        string Enum_descr_ConfigViewState_Removed { get; }

        string Header_AllData { get; }

        string txt_RssiFromTo { get; }

        string Enum_ImportResult_ImportedWithDefValues { get; }

        string Enum_ViewState_Locked { get; }

        string Enum_ViewState_Disabled { get; }

        string Enum_ViewState_KnockedDown { get; }

        string txtLockedDescr { get; }

        string txtKnockedDownDescr { get; }

        string txtDisabledDescr { get; }

        string Enum_ViewState_Minor { get; }

        string Enum_ViewState_Major { get; }

        string Validation_EmptyRule { get; }

        string Validation_EmptyEmailGroup { get; }

        string Validation_EmptyNotificationProfile { get; }

        string Validation_EmptyComment { get; }

        string RuleName { get; }

        string CommentName { get; }

        string EmailGroupName { get; }

        string NotificationProfileName { get; }

        string TreeToolbar_Sort { get; }

        string TreeToolbar_SortAsc { get; }

        string TreeToolbar_SortDesc { get; }
    }
}
