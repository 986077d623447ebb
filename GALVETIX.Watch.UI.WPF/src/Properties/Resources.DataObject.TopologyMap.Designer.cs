namespace GALVETIX.Watch.UI.WPF.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class Resources {
		#region Source Resources WPF + Inject_to_partial_class

		private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged

		{
			public string Text_slot2 {
				get => _Text_slot2;
			    set {
					_Text_slot2 = value;
					OnPropertyChanged(nameof(Text_slot2));
				} 
			}

			public string text_TimeFrame {
				get => _text_TimeFrame;
			    set {
					_text_TimeFrame = value;
					OnPropertyChanged(nameof(text_TimeFrame));
				} 
			}

			public string text_VoiceMessages {
				get => _text_VoiceMessages;
			    set {
					_text_VoiceMessages = value;
					OnPropertyChanged(nameof(text_VoiceMessages));
				} 
			}

			public string Time_Format_range {
				get => _Time_Format_range;
			    set {
					_Time_Format_range = value;
					OnPropertyChanged(nameof(Time_Format_range));
				} 
			}

			public string TOPOLOGY_AlarmName {
				get => _TOPOLOGY_AlarmName;
			    set {
					_TOPOLOGY_AlarmName = value;
					OnPropertyChanged(nameof(TOPOLOGY_AlarmName));
				} 
			}

			public string TOPOLOGY_lastInfo {
				get => _TOPOLOGY_lastInfo;
			    set {
					_TOPOLOGY_lastInfo = value;
					OnPropertyChanged(nameof(TOPOLOGY_lastInfo));
				} 
			}

			public string TOPOLOGY_MnisFault {
				get => _TOPOLOGY_MnisFault;
			    set {
					_TOPOLOGY_MnisFault = value;
					OnPropertyChanged(nameof(TOPOLOGY_MnisFault));
				} 
			}

			public string TOPOLOGY_NoIssues {
				get => _TOPOLOGY_NoIssues;
			    set {
					_TOPOLOGY_NoIssues = value;
					OnPropertyChanged(nameof(TOPOLOGY_NoIssues));
				} 
			}

			public string TOPOLOGY_peerDisconnectedString {
				get => _TOPOLOGY_peerDisconnectedString;
			    set {
					_TOPOLOGY_peerDisconnectedString = value;
					OnPropertyChanged(nameof(TOPOLOGY_peerDisconnectedString));
				} 
			}

			public string TOPOLOGY_rdacConnectionLost {
				get => _TOPOLOGY_rdacConnectionLost;
			    set {
					_TOPOLOGY_rdacConnectionLost = value;
					OnPropertyChanged(nameof(TOPOLOGY_rdacConnectionLost));
				} 
			}

			public string TOPOLOGY_State {
				get => _TOPOLOGY_State;
			    set {
					_TOPOLOGY_State = value;
					OnPropertyChanged(nameof(TOPOLOGY_State));
				} 
			}

			public string TOPOLOGY_Tooltip_MoreDetails {
				get => _TOPOLOGY_Tooltip_MoreDetails;
			    set {
					_TOPOLOGY_Tooltip_MoreDetails = value;
					OnPropertyChanged(nameof(TOPOLOGY_Tooltip_MoreDetails));
				} 
			}

			public string txt_24x7 {
				get => _txt_24x7;
			    set {
					_txt_24x7 = value;
					OnPropertyChanged(nameof(txt_24x7));
				} 
			}

			public string txt_Advanced {
				get => _txt_Advanced;
			    set {
					_txt_Advanced = value;
					OnPropertyChanged(nameof(txt_Advanced));
				} 
			}

			public string txt_And {
				get => _txt_And;
			    set {
					_txt_And = value;
					OnPropertyChanged(nameof(txt_And));
				} 
			}

			public string txt_Audio {
				get => _txt_Audio;
			    set {
					_txt_Audio = value;
					OnPropertyChanged(nameof(txt_Audio));
				} 
			}

			public string txt_AudioFileNameFormat {
				get => _txt_AudioFileNameFormat;
			    set {
					_txt_AudioFileNameFormat = value;
					OnPropertyChanged(nameof(txt_AudioFileNameFormat));
				} 
			}

			public string txt_AutomaticActions_AddNew {
				get => _txt_AutomaticActions_AddNew;
			    set {
					_txt_AutomaticActions_AddNew = value;
					OnPropertyChanged(nameof(txt_AutomaticActions_AddNew));
				} 
			}

			public string txt_AutomaticActions_Notification {
				get => _txt_AutomaticActions_Notification;
			    set {
					_txt_AutomaticActions_Notification = value;
					OnPropertyChanged(nameof(txt_AutomaticActions_Notification));
				} 
			}

			public string txt_AutomaticActions_SetAllowed {
				get => _txt_AutomaticActions_SetAllowed;
			    set {
					_txt_AutomaticActions_SetAllowed = value;
					OnPropertyChanged(nameof(txt_AutomaticActions_SetAllowed));
				} 
			}

			public string txt_btnApply {
				get => _txt_btnApply;
			    set {
					_txt_btnApply = value;
					OnPropertyChanged(nameof(txt_btnApply));
				} 
			}

			public string txt_btnApplyForAllTabs {
				get => _txt_btnApplyForAllTabs;
			    set {
					_txt_btnApplyForAllTabs = value;
					OnPropertyChanged(nameof(txt_btnApplyForAllTabs));
				} 
			}

			public string txt_btnReset {
				get => _txt_btnReset;
			    set {
					_txt_btnReset = value;
					OnPropertyChanged(nameof(txt_btnReset));
				} 
			}

			public string txt_Close {
				get => _txt_Close;
			    set {
					_txt_Close = value;
					OnPropertyChanged(nameof(txt_Close));
				} 
			}

			public string txt_FailedCalls {
				get => _txt_FailedCalls;
			    set {
					_txt_FailedCalls = value;
					OnPropertyChanged(nameof(txt_FailedCalls));
				} 
			}

			public string txt_FilenameFormatPrompt {
				get => _txt_FilenameFormatPrompt;
			    set {
					_txt_FilenameFormatPrompt = value;
					OnPropertyChanged(nameof(txt_FilenameFormatPrompt));
				} 
			}

			public string txt_Filter {
				get => _txt_Filter;
			    set {
					_txt_Filter = value;
					OnPropertyChanged(nameof(txt_Filter));
				} 
			}

			public string txt_FolderExportAudio {
				get => _txt_FolderExportAudio;
			    set {
					_txt_FolderExportAudio = value;
					OnPropertyChanged(nameof(txt_FolderExportAudio));
				} 
			}

			public string txt_From {
				get => _txt_From;
			    set {
					_txt_From = value;
					OnPropertyChanged(nameof(txt_From));
				} 
			}

			public string txt_General {
				get => _txt_General;
			    set {
					_txt_General = value;
					OnPropertyChanged(nameof(txt_General));
				} 
			}

			public string txt_Help {
				get => _txt_Help;
			    set {
					_txt_Help = value;
					OnPropertyChanged(nameof(txt_Help));
				} 
			}

			public string txt_IncludeOnlyCallsReceivedFromRadio {
				get => _txt_IncludeOnlyCallsReceivedFromRadio;
			    set {
					_txt_IncludeOnlyCallsReceivedFromRadio = value;
					OnPropertyChanged(nameof(txt_IncludeOnlyCallsReceivedFromRadio));
				} 
			}

			public string txt_Interference {
				get => _txt_Interference;
			    set {
					_txt_Interference = value;
					OnPropertyChanged(nameof(txt_Interference));
				} 
			}

			public string txt_Language {
				get => _txt_Language;
			    set {
					_txt_Language = value;
					OnPropertyChanged(nameof(txt_Language));
				} 
			}

			public string txt_MapConfigControl_description {
				get => _txt_MapConfigControl_description;
			    set {
					_txt_MapConfigControl_description = value;
					OnPropertyChanged(nameof(txt_MapConfigControl_description));
				} 
			}

			public string txt_MapConfigControl_map {
				get => _txt_MapConfigControl_map;
			    set {
					_txt_MapConfigControl_map = value;
					OnPropertyChanged(nameof(txt_MapConfigControl_map));
				} 
			}

			public string txt_MapConfigControl_name {
				get => _txt_MapConfigControl_name;
			    set {
					_txt_MapConfigControl_name = value;
					OnPropertyChanged(nameof(txt_MapConfigControl_name));
				} 
			}

			public string txt_MapControl_cacheFolder {
				get => _txt_MapControl_cacheFolder;
			    set {
					_txt_MapControl_cacheFolder = value;
					OnPropertyChanged(nameof(txt_MapControl_cacheFolder));
				} 
			}

			public string txt_MapControl_change {
				get => _txt_MapControl_change;
			    set {
					_txt_MapControl_change = value;
					OnPropertyChanged(nameof(txt_MapControl_change));
				} 
			}

			public string txt_MapControl_customUrl {
				get => _txt_MapControl_customUrl;
			    set {
					_txt_MapControl_customUrl = value;
					OnPropertyChanged(nameof(txt_MapControl_customUrl));
				} 
			}

			public string txt_MapControl_example {
				get => _txt_MapControl_example;
			    set {
					_txt_MapControl_example = value;
					OnPropertyChanged(nameof(txt_MapControl_example));
				} 
			}

			public string txt_MapControl_general {
				get => _txt_MapControl_general;
			    set {
					_txt_MapControl_general = value;
					OnPropertyChanged(nameof(txt_MapControl_general));
				} 
			}

			public string txt_MapControl_interval {
				get => _txt_MapControl_interval;
			    set {
					_txt_MapControl_interval = value;
					OnPropertyChanged(nameof(txt_MapControl_interval));
				} 
			}

			public string txt_MapControl_mapApiKey {
				get => _txt_MapControl_mapApiKey;
			    set {
					_txt_MapControl_mapApiKey = value;
					OnPropertyChanged(nameof(txt_MapControl_mapApiKey));
				} 
			}

			public string txt_MapControl_mapType {
				get => _txt_MapControl_mapType;
			    set {
					_txt_MapControl_mapType = value;
					OnPropertyChanged(nameof(txt_MapControl_mapType));
				} 
			}

			public string txt_MapControl_updateMode {
				get => _txt_MapControl_updateMode;
			    set {
					_txt_MapControl_updateMode = value;
					OnPropertyChanged(nameof(txt_MapControl_updateMode));
				} 
			}

			public string txt_Maps {
				get => _txt_Maps;
			    set {
					_txt_Maps = value;
					OnPropertyChanged(nameof(txt_Maps));
				} 
			}

			public string txt_Opt_Title {
				get => _txt_Opt_Title;
			    set {
					_txt_Opt_Title = value;
					OnPropertyChanged(nameof(txt_Opt_Title));
				} 
			}

			public string txt_PlaybackDevices {
				get => _txt_PlaybackDevices;
			    set {
					_txt_PlaybackDevices = value;
					OnPropertyChanged(nameof(txt_PlaybackDevices));
				} 
			}

			public string txt_Presets {
				get => _txt_Presets;
			    set {
					_txt_Presets = value;
					OnPropertyChanged(nameof(txt_Presets));
				} 
			}

			public string txt_ReceivedFrom {
				get => _txt_ReceivedFrom;
			    set {
					_txt_ReceivedFrom = value;
					OnPropertyChanged(nameof(txt_ReceivedFrom));
				} 
			}

			public string txt_Settings {
				get => _txt_Settings;
			    set {
					_txt_Settings = value;
					OnPropertyChanged(nameof(txt_Settings));
				} 
			}

			public string txt_ShowLast {
				get => _txt_ShowLast;
			    set {
					_txt_ShowLast = value;
					OnPropertyChanged(nameof(txt_ShowLast));
				} 
			}

			public string txt_showRCM {
				get => _txt_showRCM;
			    set {
					_txt_showRCM = value;
					OnPropertyChanged(nameof(txt_showRCM));
				} 
			}

			public string txt_subscribers {
				get => _txt_subscribers;
			    set {
					_txt_subscribers = value;
					OnPropertyChanged(nameof(txt_subscribers));
				} 
			}

			public string txt_subscribersAll {
				get => _txt_subscribersAll;
			    set {
					_txt_subscribersAll = value;
					OnPropertyChanged(nameof(txt_subscribersAll));
				} 
			}

			public string txt_subscribersByMask {
				get => _txt_subscribersByMask;
			    set {
					_txt_subscribersByMask = value;
					OnPropertyChanged(nameof(txt_subscribersByMask));
				} 
			}

			public string txt_subscribersRange {
				get => _txt_subscribersRange;
			    set {
					_txt_subscribersRange = value;
					OnPropertyChanged(nameof(txt_subscribersRange));
				} 
			}

			public string txt_subscribersSpecified {
				get => _txt_subscribersSpecified;
			    set {
					_txt_subscribersSpecified = value;
					OnPropertyChanged(nameof(txt_subscribersSpecified));
				} 
			}

			public string txt_To {
				get => _txt_To;
			    set {
					_txt_To = value;
					OnPropertyChanged(nameof(txt_To));
				} 
			}

			public string txt_Variables {
				get => _txt_Variables;
			    set {
					_txt_Variables = value;
					OnPropertyChanged(nameof(txt_Variables));
				} 
			}

			public string txtAccounts {
				get => _txtAccounts;
			    set {
					_txtAccounts = value;
					OnPropertyChanged(nameof(txtAccounts));
				} 
			}

			public string txtAddCopy {
				get => _txtAddCopy;
			    set {
					_txtAddCopy = value;
					OnPropertyChanged(nameof(txtAddCopy));
				} 
			}

			public string txtAddEmailGroup {
				get => _txtAddEmailGroup;
			    set {
					_txtAddEmailGroup = value;
					OnPropertyChanged(nameof(txtAddEmailGroup));
				} 
			}

			public string txtAddNew {
				get => _txtAddNew;
			    set {
					_txtAddNew = value;
					OnPropertyChanged(nameof(txtAddNew));
				} 
			}

			public string txtAddNotificationPreset {
				get => _txtAddNotificationPreset;
			    set {
					_txtAddNotificationPreset = value;
					OnPropertyChanged(nameof(txtAddNotificationPreset));
				} 
			}

			public string txtAllAvailableItems {
				get => _txtAllAvailableItems;
			    set {
					_txtAllAvailableItems = value;
					OnPropertyChanged(nameof(txtAllAvailableItems));
				} 
			}

			public string txtAllAvailableUsers {
				get => _txtAllAvailableUsers;
			    set {
					_txtAllAvailableUsers = value;
					OnPropertyChanged(nameof(txtAllAvailableUsers));
				} 
			}

			public string txtAnyRssiLevel {
				get => _txtAnyRssiLevel;
			    set {
					_txtAnyRssiLevel = value;
					OnPropertyChanged(nameof(txtAnyRssiLevel));
				} 
			}

			public string txtAuthentication {
				get => _txtAuthentication;
			    set {
					_txtAuthentication = value;
					OnPropertyChanged(nameof(txtAuthentication));
				} 
			}

			public string txtAutoconnect {
				get => _txtAutoconnect;
			    set {
					_txtAutoconnect = value;
					OnPropertyChanged(nameof(txtAutoconnect));
				} 
			}

			public string txtCaption {
				get => _txtCaption;
			    set {
					_txtCaption = value;
					OnPropertyChanged(nameof(txtCaption));
				} 
			}

			public string txtCategory {
				get => _txtCategory;
			    set {
					_txtCategory = value;
					OnPropertyChanged(nameof(txtCategory));
				} 
			}

			public string txtConfirm {
				get => _txtConfirm;
			    set {
					_txtConfirm = value;
					OnPropertyChanged(nameof(txtConfirm));
				} 
			}

			public string txtConfirmationTime {
				get => _txtConfirmationTime;
			    set {
					_txtConfirmationTime = value;
					OnPropertyChanged(nameof(txtConfirmationTime));
				} 
			}

			public string txtConfirmationTimeInfo {
				get => _txtConfirmationTimeInfo;
			    set {
					_txtConfirmationTimeInfo = value;
					OnPropertyChanged(nameof(txtConfirmationTimeInfo));
				} 
			}

			public string txtConnectionsLimit {
				get => _txtConnectionsLimit;
			    set {
					_txtConnectionsLimit = value;
					OnPropertyChanged(nameof(txtConnectionsLimit));
				} 
			}

			public string txtConnectTitle {
				get => _txtConnectTitle;
			    set {
					_txtConnectTitle = value;
					OnPropertyChanged(nameof(txtConnectTitle));
				} 
			}

			public string txtCPU {
				get => _txtCPU;
			    set {
					_txtCPU = value;
					OnPropertyChanged(nameof(txtCPU));
				} 
			}

			public string txtDate {
				get => _txtDate;
			    set {
					_txtDate = value;
					OnPropertyChanged(nameof(txtDate));
				} 
			}

			public string txtDefault {
				get => _txtDefault;
			    set {
					_txtDefault = value;
					OnPropertyChanged(nameof(txtDefault));
				} 
			}

			public string txtDelete {
				get => _txtDelete;
			    set {
					_txtDelete = value;
					OnPropertyChanged(nameof(txtDelete));
				} 
			}

			public string txtDescription {
				get => _txtDescription;
			    set {
					_txtDescription = value;
					OnPropertyChanged(nameof(txtDescription));
				} 
			}

			public string txtDevice {
				get => _txtDevice;
			    set {
					_txtDevice = value;
					OnPropertyChanged(nameof(txtDevice));
				} 
			}

			public string txtDeviceType {
				get => _txtDeviceType;
			    set {
					_txtDeviceType = value;
					OnPropertyChanged(nameof(txtDeviceType));
				} 
			}

			public string txtDisk {
				get => _txtDisk;
			    set {
					_txtDisk = value;
					OnPropertyChanged(nameof(txtDisk));
				} 
			}

			public string txtDuration {
				get => _txtDuration;
			    set {
					_txtDuration = value;
					OnPropertyChanged(nameof(txtDuration));
				} 
			}

			public string txtEdit {
				get => _txtEdit;
			    set {
					_txtEdit = value;
					OnPropertyChanged(nameof(txtEdit));
				} 
			}

			public string txtEditEmailGroup {
				get => _txtEditEmailGroup;
			    set {
					_txtEditEmailGroup = value;
					OnPropertyChanged(nameof(txtEditEmailGroup));
				} 
			}

			public string txtEditMap {
				get => _txtEditMap;
			    set {
					_txtEditMap = value;
					OnPropertyChanged(nameof(txtEditMap));
				} 
			}

			public string txtEditNotificationPreset {
				get => _txtEditNotificationPreset;
			    set {
					_txtEditNotificationPreset = value;
					OnPropertyChanged(nameof(txtEditNotificationPreset));
				} 
			}

			public string txtEmail {
				get => _txtEmail;
			    set {
					_txtEmail = value;
					OnPropertyChanged(nameof(txtEmail));
				} 
			}

			public string txtEmailGroups {
				get => _txtEmailGroups;
			    set {
					_txtEmailGroups = value;
					OnPropertyChanged(nameof(txtEmailGroups));
				} 
			}

			public string txtEmailList {
				get => _txtEmailList;
			    set {
					_txtEmailList = value;
					OnPropertyChanged(nameof(txtEmailList));
				} 
			}

			public string txtEvents {
				get => _txtEvents;
			    set {
					_txtEvents = value;
					OnPropertyChanged(nameof(txtEvents));
				} 
			}

			public string txtEventType {
				get => _txtEventType;
			    set {
					_txtEventType = value;
					OnPropertyChanged(nameof(txtEventType));
				} 
			}

			public string txtFit {
				get => _txtFit;
			    set {
					_txtFit = value;
					OnPropertyChanged(nameof(txtFit));
				} 
			}

			public string txtHostname {
				get => _txtHostname;
			    set {
					_txtHostname = value;
					OnPropertyChanged(nameof(txtHostname));
				} 
			}

			public string txtInboundRegion {
				get => _txtInboundRegion;
			    set {
					_txtInboundRegion = value;
					OnPropertyChanged(nameof(txtInboundRegion));
				} 
			}

			public string txtIncidentDetectionRules {
				get => _txtIncidentDetectionRules;
			    set {
					_txtIncidentDetectionRules = value;
					OnPropertyChanged(nameof(txtIncidentDetectionRules));
				} 
			}

			public string txtIncludeSNMPNotification {
				get => _txtIncludeSNMPNotification;
			    set {
					_txtIncludeSNMPNotification = value;
					OnPropertyChanged(nameof(txtIncludeSNMPNotification));
				} 
			}

			public string txtIncomingMailServer {
				get => _txtIncomingMailServer;
			    set {
					_txtIncomingMailServer = value;
					OnPropertyChanged(nameof(txtIncomingMailServer));
				} 
			}

			public string txtLastUpdate {
				get => _txtLastUpdate;
			    set {
					_txtLastUpdate = value;
					OnPropertyChanged(nameof(txtLastUpdate));
				} 
			}

			public string txtLatitude {
				get => _txtLatitude;
			    set {
					_txtLatitude = value;
					OnPropertyChanged(nameof(txtLatitude));
				} 
			}

			public string txtLevel {
				get => _txtLevel;
			    set {
					_txtLevel = value;
					OnPropertyChanged(nameof(txtLevel));
				} 
			}

			public string txtLevelRssi {
				get => _txtLevelRssi;
			    set {
					_txtLevelRssi = value;
					OnPropertyChanged(nameof(txtLevelRssi));
				} 
			}

			public string txtLicensedTo {
				get => _txtLicensedTo;
			    set {
					_txtLicensedTo = value;
					OnPropertyChanged(nameof(txtLicensedTo));
				} 
			}

			public string txtLicenseExpires {
				get => _txtLicenseExpires;
			    set {
					_txtLicenseExpires = value;
					OnPropertyChanged(nameof(txtLicenseExpires));
				} 
			}

			public string txtLicenseSupportExpirationWarning {
				get => _txtLicenseSupportExpirationWarning;
			    set {
					_txtLicenseSupportExpirationWarning = value;
					OnPropertyChanged(nameof(txtLicenseSupportExpirationWarning));
				} 
			}

			public string txtLicenseSupportExpired {
				get => _txtLicenseSupportExpired;
			    set {
					_txtLicenseSupportExpired = value;
					OnPropertyChanged(nameof(txtLicenseSupportExpired));
				} 
			}

			public string txtLocation {
				get => _txtLocation;
			    set {
					_txtLocation = value;
					OnPropertyChanged(nameof(txtLocation));
				} 
			}

			public string txtLogin {
				get => _txtLogin;
			    set {
					_txtLogin = value;
					OnPropertyChanged(nameof(txtLogin));
				} 
			}

			public string txtLongitude {
				get => _txtLongitude;
			    set {
					_txtLongitude = value;
					OnPropertyChanged(nameof(txtLongitude));
				} 
			}

			public string txtManageMaps {
				get => _txtManageMaps;
			    set {
					_txtManageMaps = value;
					OnPropertyChanged(nameof(txtManageMaps));
				} 
			}

			public string txtMemory {
				get => _txtMemory;
			    set {
					_txtMemory = value;
					OnPropertyChanged(nameof(txtMemory));
				} 
			}

			public string txtMiscOptions {
				get => _txtMiscOptions;
			    set {
					_txtMiscOptions = value;
					OnPropertyChanged(nameof(txtMiscOptions));
				} 
			}

			public string txtName {
				get => _txtName;
			    set {
					_txtName = value;
					OnPropertyChanged(nameof(txtName));
				} 
			}

			public string txtNewEmailAddress {
				get => _txtNewEmailAddress;
			    set {
					_txtNewEmailAddress = value;
					OnPropertyChanged(nameof(txtNewEmailAddress));
				} 
			}

			public string txtNoActivity {
				get => _txtNoActivity;
			    set {
					_txtNoActivity = value;
					OnPropertyChanged(nameof(txtNoActivity));
				} 
			}

			public string txtNoConnection {
				get => _txtNoConnection;
			    set {
					_txtNoConnection = value;
					OnPropertyChanged(nameof(txtNoConnection));
				} 
			}

			public string txtNotificationProfiles {
				get => _txtNotificationProfiles;
			    set {
					_txtNotificationProfiles = value;
					OnPropertyChanged(nameof(txtNotificationProfiles));
				} 
			}

			public string txtOnlyBadRssiLevel {
				get => _txtOnlyBadRssiLevel;
			    set {
					_txtOnlyBadRssiLevel = value;
					OnPropertyChanged(nameof(txtOnlyBadRssiLevel));
				} 
			}

			public string txtOnlySelectedItems {
				get => _txtOnlySelectedItems;
			    set {
					_txtOnlySelectedItems = value;
					OnPropertyChanged(nameof(txtOnlySelectedItems));
				} 
			}

			public string txtOnlySelectedUsers {
				get => _txtOnlySelectedUsers;
			    set {
					_txtOnlySelectedUsers = value;
					OnPropertyChanged(nameof(txtOnlySelectedUsers));
				} 
			}

			public string txtOS {
				get => _txtOS;
			    set {
					_txtOS = value;
					OnPropertyChanged(nameof(txtOS));
				} 
			}

			public string txtOutboundRegion {
				get => _txtOutboundRegion;
			    set {
					_txtOutboundRegion = value;
					OnPropertyChanged(nameof(txtOutboundRegion));
				} 
			}

			public string txtOutgoingMailServer {
				get => _txtOutgoingMailServer;
			    set {
					_txtOutgoingMailServer = value;
					OnPropertyChanged(nameof(txtOutgoingMailServer));
				} 
			}

			public string txtPassword {
				get => _txtPassword;
			    set {
					_txtPassword = value;
					OnPropertyChanged(nameof(txtPassword));
				} 
			}

			public string txtPasswordConfirmation {
				get => _txtPasswordConfirmation;
			    set {
					_txtPasswordConfirmation = value;
					OnPropertyChanged(nameof(txtPasswordConfirmation));
				} 
			}

			public string txtPerformance {
				get => _txtPerformance;
			    set {
					_txtPerformance = value;
					OnPropertyChanged(nameof(txtPerformance));
				} 
			}

			public string txtPort {
				get => _txtPort;
			    set {
					_txtPort = value;
					OnPropertyChanged(nameof(txtPort));
				} 
			}

			public string txtPrint {
				get => _txtPrint;
			    set {
					_txtPrint = value;
					OnPropertyChanged(nameof(txtPrint));
				} 
			}

			public string txtPriority {
				get => _txtPriority;
			    set {
					_txtPriority = value;
					OnPropertyChanged(nameof(txtPriority));
				} 
			}

			public string txtProcessMemory {
				get => _txtProcessMemory;
			    set {
					_txtProcessMemory = value;
					OnPropertyChanged(nameof(txtProcessMemory));
				} 
			}

			public string txtProperties {
				get => _txtProperties;
			    set {
					_txtProperties = value;
					OnPropertyChanged(nameof(txtProperties));
				} 
			}

			public string txtRadioSystems {
				get => _txtRadioSystems;
			    set {
					_txtRadioSystems = value;
					OnPropertyChanged(nameof(txtRadioSystems));
				} 
			}

			public string txtRegistrationDate {
				get => _txtRegistrationDate;
			    set {
					_txtRegistrationDate = value;
					OnPropertyChanged(nameof(txtRegistrationDate));
				} 
			}

			public string txtRememberPassword {
				get => _txtRememberPassword;
			    set {
					_txtRememberPassword = value;
					OnPropertyChanged(nameof(txtRememberPassword));
				} 
			}

			public string txtResetToDefaults {
				get => _txtResetToDefaults;
			    set {
					_txtResetToDefaults = value;
					OnPropertyChanged(nameof(txtResetToDefaults));
				} 
			}

			public string txtServerAddress {
				get => _txtServerAddress;
			    set {
					_txtServerAddress = value;
					OnPropertyChanged(nameof(txtServerAddress));
				} 
			}

			public string txtServerName {
				get => _txtServerName;
			    set {
					_txtServerName = value;
					OnPropertyChanged(nameof(txtServerName));
				} 
			}

			public string txtSessionId {
				get => _txtSessionId;
			    set {
					_txtSessionId = value;
					OnPropertyChanged(nameof(txtSessionId));
				} 
			}

			public string txtSessions {
				get => _txtSessions;
			    set {
					_txtSessions = value;
					OnPropertyChanged(nameof(txtSessions));
				} 
			}

			public string txtSessionStart {
				get => _txtSessionStart;
			    set {
					_txtSessionStart = value;
					OnPropertyChanged(nameof(txtSessionStart));
				} 
			}

			public string txtSettings {
				get => _txtSettings;
			    set {
					_txtSettings = value;
					OnPropertyChanged(nameof(txtSettings));
				} 
			}

			public string txtShowLast {
				get => _txtShowLast;
			    set {
					_txtShowLast = value;
					OnPropertyChanged(nameof(txtShowLast));
				} 
			}

			public string txtShowQueues {
				get => _txtShowQueues;
			    set {
					_txtShowQueues = value;
					OnPropertyChanged(nameof(txtShowQueues));
				} 
			}

			public string txtSpecifyTargetEmailAddress {
				get => _txtSpecifyTargetEmailAddress;
			    set {
					_txtSpecifyTargetEmailAddress = value;
					OnPropertyChanged(nameof(txtSpecifyTargetEmailAddress));
				} 
			}

			public string txtStatus {
				get => _txtStatus;
			    set {
					_txtStatus = value;
					OnPropertyChanged(nameof(txtStatus));
				} 
			}

			public string txtTime {
				get => _txtTime;
			    set {
					_txtTime = value;
					OnPropertyChanged(nameof(txtTime));
				} 
			}

			public string txtTimezone {
				get => _txtTimezone;
			    set {
					_txtTimezone = value;
					OnPropertyChanged(nameof(txtTimezone));
				} 
			}

			public string txtTransportType {
				get => _txtTransportType;
			    set {
					_txtTransportType = value;
					OnPropertyChanged(nameof(txtTransportType));
				} 
			}

			public string txtType {
				get => _txtType;
			    set {
					_txtType = value;
					OnPropertyChanged(nameof(txtType));
				} 
			}

			public string txtUnlicensed {
				get => _txtUnlicensed;
			    set {
					_txtUnlicensed = value;
					OnPropertyChanged(nameof(txtUnlicensed));
				} 
			}

			public string txtUsers {
				get => _txtUsers;
			    set {
					_txtUsers = value;
					OnPropertyChanged(nameof(txtUsers));
				} 
			}

			public string txtWaitServerReply {
				get => _txtWaitServerReply;
			    set {
					_txtWaitServerReply = value;
					OnPropertyChanged(nameof(txtWaitServerReply));
				} 
			}

			public string txtZoomIn {
				get => _txtZoomIn;
			    set {
					_txtZoomIn = value;
					OnPropertyChanged(nameof(txtZoomIn));
				} 
			}

			public string txtZoomOut {
				get => _txtZoomOut;
			    set {
					_txtZoomOut = value;
					OnPropertyChanged(nameof(txtZoomOut));
				} 
			}

			public string UG_usersLoadError {
				get => _UG_usersLoadError;
			    set {
					_UG_usersLoadError = value;
					OnPropertyChanged(nameof(UG_usersLoadError));
				} 
			}
		}

		#endregion

	}
}
