namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {
        
        public static string TOPOLOGY_rdacConnectionLost {
            get {
                return ResourceManager.GetString("TOPOLOGY_rdacConnectionLost", resourceCulture);
            }
        }
        
        public static string TOPOLOGY_State {
            get {
                return ResourceManager.GetString("TOPOLOGY_State", resourceCulture);
            }
        }
        
        public static string TOPOLOGY_Tooltip_MoreDetails {
            get {
                return ResourceManager.GetString("TOPOLOGY_Tooltip_MoreDetails", resourceCulture);
            }
        }
        
        public static string txt_24x7 {
            get {
                return ResourceManager.GetString("txt_24x7", resourceCulture);
            }
        }
        
        public static string txt_Advanced {
            get {
                return ResourceManager.GetString("txt_Advanced", resourceCulture);
            }
        }
        
        public static string txt_And {
            get {
                return ResourceManager.GetString("txt_And", resourceCulture);
            }
        }
        
        public static string txt_Audio {
            get {
                return ResourceManager.GetString("txt_Audio", resourceCulture);
            }
        }
        
        public static string txt_AudioFileNameFormat {
            get {
                return ResourceManager.GetString("txt_AudioFileNameFormat", resourceCulture);
            }
        }
        
        public static string txt_AutomaticActions_AddNew {
            get {
                return ResourceManager.GetString("txt_AutomaticActions_AddNew", resourceCulture);
            }
        }
        
        public static string txt_AutomaticActions_Notification {
            get {
                return ResourceManager.GetString("txt_AutomaticActions_Notification", resourceCulture);
            }
        }
        
        public static string txt_AutomaticActions_SetAllowed {
            get {
                return ResourceManager.GetString("txt_AutomaticActions_SetAllowed", resourceCulture);
            }
        }
        
        public static string txt_btnApply {
            get {
                return ResourceManager.GetString("txt_btnApply", resourceCulture);
            }
        }
        
        public static string txt_btnApplyForAllTabs {
            get {
                return ResourceManager.GetString("txt_btnApplyForAllTabs", resourceCulture);
            }
        }
        
        public static string txt_btnReset {
            get {
                return ResourceManager.GetString("txt_btnReset", resourceCulture);
            }
        }
        
        public static string txt_Close {
            get {
                return ResourceManager.GetString("txt_Close", resourceCulture);
            }
        }
        
        public static string txt_FailedCalls {
            get {
                return ResourceManager.GetString("txt_FailedCalls", resourceCulture);
            }
        }
        
        public static string txt_FilenameFormatPrompt {
            get {
                return ResourceManager.GetString("txt_FilenameFormatPrompt", resourceCulture);
            }
        }
        
        public static string txt_Filter {
            get {
                return ResourceManager.GetString("txt_Filter", resourceCulture);
            }
        }
        
        public static string txt_FolderExportAudio {
            get {
                return ResourceManager.GetString("txt_FolderExportAudio", resourceCulture);
            }
        }
        
        public static string txt_From {
            get {
                return ResourceManager.GetString("txt_From", resourceCulture);
            }
        }
        
        public static string txt_General {
            get {
                return ResourceManager.GetString("txt_General", resourceCulture);
            }
        }
        
        public static string txt_Help {
            get {
                return ResourceManager.GetString("txt_Help", resourceCulture);
            }
        }
        
        public static string txt_IncludeOnlyCallsReceivedFromRadio {
            get {
                return ResourceManager.GetString("txt_IncludeOnlyCallsReceivedFromRadio", resourceCulture);
            }
        }
        
        public static string txt_Interference {
            get {
                return ResourceManager.GetString("txt_Interference", resourceCulture);
            }
        }
        
        public static string txt_Language {
            get {
                return ResourceManager.GetString("txt_Language", resourceCulture);
            }
        }
        
        public static string txt_MapConfigControl_description {
            get {
                return ResourceManager.GetString("txt_MapConfigControl_description", resourceCulture);
            }
        }
        
        public static string txt_MapConfigControl_map {
            get {
                return ResourceManager.GetString("txt_MapConfigControl_map", resourceCulture);
            }
        }
        
        public static string txt_MapConfigControl_name {
            get {
                return ResourceManager.GetString("txt_MapConfigControl_name", resourceCulture);
            }
        }
        
        public static string txt_MapControl_cacheFolder {
            get {
                return ResourceManager.GetString("txt_MapControl_cacheFolder", resourceCulture);
            }
        }
        
        public static string txt_MapControl_change {
            get {
                return ResourceManager.GetString("txt_MapControl_change", resourceCulture);
            }
        }
        
        public static string txt_MapControl_customUrl {
            get {
                return ResourceManager.GetString("txt_MapControl_customUrl", resourceCulture);
            }
        }
        
        public static string txt_MapControl_example {
            get {
                return ResourceManager.GetString("txt_MapControl_example", resourceCulture);
            }
        }
        
        public static string txt_MapControl_general {
            get {
                return ResourceManager.GetString("txt_MapControl_general", resourceCulture);
            }
        }
        
        public static string txt_MapControl_interval {
            get {
                return ResourceManager.GetString("txt_MapControl_interval", resourceCulture);
            }
        }
        
        public static string txt_MapControl_mapApiKey {
            get {
                return ResourceManager.GetString("txt_MapControl_mapApiKey", resourceCulture);
            }
        }
        
        public static string txt_MapControl_mapType {
            get {
                return ResourceManager.GetString("txt_MapControl_mapType", resourceCulture);
            }
        }
        
        public static string txt_MapControl_updateMode {
            get {
                return ResourceManager.GetString("txt_MapControl_updateMode", resourceCulture);
            }
        }
        
        public static string txt_Maps {
            get {
                return ResourceManager.GetString("txt_Maps", resourceCulture);
            }
        }
        
        public static string txt_Opt_Title {
            get {
                return ResourceManager.GetString("txt_Opt_Title", resourceCulture);
            }
        }
        
        public static string txt_PlaybackDevices {
            get {
                return ResourceManager.GetString("txt_PlaybackDevices", resourceCulture);
            }
        }
        
        public static string txt_Presets {
            get {
                return ResourceManager.GetString("txt_Presets", resourceCulture);
            }
        }
        
        public static string txt_ReceivedFrom {
            get {
                return ResourceManager.GetString("txt_ReceivedFrom", resourceCulture);
            }
        }
        
        public static string txt_Settings {
            get {
                return ResourceManager.GetString("txt_Settings", resourceCulture);
            }
        }
        
        public static string txt_ShowLast {
            get {
                return ResourceManager.GetString("txt_ShowLast", resourceCulture);
            }
        }
        
        public static string txt_showRCM {
            get {
                return ResourceManager.GetString("txt_showRCM", resourceCulture);
            }
        }
        
        public static string txt_subscribers {
            get {
                return ResourceManager.GetString("txt_subscribers", resourceCulture);
            }
        }
        
        public static string txt_subscribersAll {
            get {
                return ResourceManager.GetString("txt_subscribersAll", resourceCulture);
            }
        }
        
        public static string txt_subscribersByMask {
            get {
                return ResourceManager.GetString("txt_subscribersByMask", resourceCulture);
            }
        }
        
        public static string txt_subscribersRange {
            get {
                return ResourceManager.GetString("txt_subscribersRange", resourceCulture);
            }
        }
        
        public static string txt_subscribersSpecified {
            get {
                return ResourceManager.GetString("txt_subscribersSpecified", resourceCulture);
            }
        }
        
        public static string txt_To {
            get {
                return ResourceManager.GetString("txt_To", resourceCulture);
            }
        }
        
        public static string txt_Variables {
            get {
                return ResourceManager.GetString("txt_Variables", resourceCulture);
            }
        }
        
        public static string txtAccounts {
            get {
                return ResourceManager.GetString("txtAccounts", resourceCulture);
            }
        }
        
        public static string txtAddCopy {
            get {
                return ResourceManager.GetString("txtAddCopy", resourceCulture);
            }
        }
        
        public static string txtAddEmailGroup {
            get {
                return ResourceManager.GetString("txtAddEmailGroup", resourceCulture);
            }
        }
        
        public static string txtAddNew {
            get {
                return ResourceManager.GetString("txtAddNew", resourceCulture);
            }
        }
        
        public static string txtAddNotificationPreset {
            get {
                return ResourceManager.GetString("txtAddNotificationPreset", resourceCulture);
            }
        }
        
        public static string txtAllAvailableItems {
            get {
                return ResourceManager.GetString("txtAllAvailableItems", resourceCulture);
            }
        }
        
        public static string txtAllAvailableUsers {
            get {
                return ResourceManager.GetString("txtAllAvailableUsers", resourceCulture);
            }
        }
        
        public static string txtAnyRssiLevel {
            get {
                return ResourceManager.GetString("txtAnyRssiLevel", resourceCulture);
            }
        }
        
        public static string txtAuthentication {
            get {
                return ResourceManager.GetString("txtAuthentication", resourceCulture);
            }
        }
        
        public static string txtAutoconnect {
            get {
                return ResourceManager.GetString("txtAutoconnect", resourceCulture);
            }
        }
        
        public static string txtCaption {
            get {
                return ResourceManager.GetString("txtCaption", resourceCulture);
            }
        }
        
        public static string txtCategory {
            get {
                return ResourceManager.GetString("txtCategory", resourceCulture);
            }
        }
        
        public static string txtConfirm {
            get {
                return ResourceManager.GetString("txtConfirm", resourceCulture);
            }
        }
        
        public static string txtConfirmationTime {
            get {
                return ResourceManager.GetString("txtConfirmationTime", resourceCulture);
            }
        }
        
        public static string txtConfirmationTimeInfo {
            get {
                return ResourceManager.GetString("txtConfirmationTimeInfo", resourceCulture);
            }
        }
        
        public static string txtConnectionsLimit {
            get {
                return ResourceManager.GetString("txtConnectionsLimit", resourceCulture);
            }
        }
        
        public static string txtConnectTitle {
            get {
                return ResourceManager.GetString("txtConnectTitle", resourceCulture);
            }
        }
        
        public static string txtCPU {
            get {
                return ResourceManager.GetString("txtCPU", resourceCulture);
            }
        }
        
        public static string txtDate {
            get {
                return ResourceManager.GetString("txtDate", resourceCulture);
            }
        }
        
        public static string txtDefault {
            get {
                return ResourceManager.GetString("txtDefault", resourceCulture);
            }
        }
        
        public static string txtDelete {
            get {
                return ResourceManager.GetString("txtDelete", resourceCulture);
            }
        }
        
        public static string txtDescription {
            get {
                return ResourceManager.GetString("txtDescription", resourceCulture);
            }
        }
        
        public static string txtDevice {
            get {
                return ResourceManager.GetString("txtDevice", resourceCulture);
            }
        }
        
        public static string txtDeviceType {
            get {
                return ResourceManager.GetString("txtDeviceType", resourceCulture);
            }
        }
        
        public static string txtDisk {
            get {
                return ResourceManager.GetString("txtDisk", resourceCulture);
            }
        }
        
        public static string txtDuration {
            get {
                return ResourceManager.GetString("txtDuration", resourceCulture);
            }
        }
        
        public static string txtEdit {
            get {
                return ResourceManager.GetString("txtEdit", resourceCulture);
            }
        }
        
        public static string txtEditEmailGroup {
            get {
                return ResourceManager.GetString("txtEditEmailGroup", resourceCulture);
            }
        }
        
        public static string txtEditMap {
            get {
                return ResourceManager.GetString("txtEditMap", resourceCulture);
            }
        }
        
        public static string txtEditNotificationPreset {
            get {
                return ResourceManager.GetString("txtEditNotificationPreset", resourceCulture);
            }
        }
        
        public static string txtEmail {
            get {
                return ResourceManager.GetString("txtEmail", resourceCulture);
            }
        }
        
        public static string txtEmailGroups {
            get {
                return ResourceManager.GetString("txtEmailGroups", resourceCulture);
            }
        }
        
        public static string txtEmailList {
            get {
                return ResourceManager.GetString("txtEmailList", resourceCulture);
            }
        }
        
        public static string txtEvents {
            get {
                return ResourceManager.GetString("txtEvents", resourceCulture);
            }
        }
        
        public static string txtEventType {
            get {
                return ResourceManager.GetString("txtEventType", resourceCulture);
            }
        }
        
        public static string txtFit {
            get {
                return ResourceManager.GetString("txtFit", resourceCulture);
            }
        }
        
        public static string txtHostname {
            get {
                return ResourceManager.GetString("txtHostname", resourceCulture);
            }
        }
        
        public static string txtInboundRegion {
            get {
                return ResourceManager.GetString("txtInboundRegion", resourceCulture);
            }
        }
        
        public static string txtIncidentDetectionRules {
            get {
                return ResourceManager.GetString("txtIncidentDetectionRules", resourceCulture);
            }
        }
        
        public static string txtIncludeSNMPNotification {
            get {
                return ResourceManager.GetString("txtIncludeSNMPNotification", resourceCulture);
            }
        }
        
        public static string txtIncomingMailServer {
            get {
                return ResourceManager.GetString("txtIncomingMailServer", resourceCulture);
            }
        }
        
        public static string txtLastUpdate {
            get {
                return ResourceManager.GetString("txtLastUpdate", resourceCulture);
            }
        }
        
        public static string txtLatitude {
            get {
                return ResourceManager.GetString("txtLatitude", resourceCulture);
            }
        }
        
        public static string txtLevel {
            get {
                return ResourceManager.GetString("txtLevel", resourceCulture);
            }
        }
        
        public static string txtLevelRssi {
            get {
                return ResourceManager.GetString("txtLevelRssi", resourceCulture);
            }
        }
        
        public static string txtLicensedTo {
            get {
                return ResourceManager.GetString("txtLicensedTo", resourceCulture);
            }
        }
        
        public static string txtLicenseExpires {
            get {
                return ResourceManager.GetString("txtLicenseExpires", resourceCulture);
            }
        }
        
        public static string txtLicenseSupportExpirationWarning {
            get {
                return ResourceManager.GetString("txtLicenseSupportExpirationWarning", resourceCulture);
            }
        }
        
        public static string txtLicenseSupportExpired {
            get {
                return ResourceManager.GetString("txtLicenseSupportExpired", resourceCulture);
            }
        }
        
        public static string txtLocation {
            get {
                return ResourceManager.GetString("txtLocation", resourceCulture);
            }
        }
        
        public static string txtLogin {
            get {
                return ResourceManager.GetString("txtLogin", resourceCulture);
            }
        }
        
        public static string txtLongitude {
            get {
                return ResourceManager.GetString("txtLongitude", resourceCulture);
            }
        }
        
        public static string txtManageMaps {
            get {
                return ResourceManager.GetString("txtManageMaps", resourceCulture);
            }
        }
        
        public static string txtMemory {
            get {
                return ResourceManager.GetString("txtMemory", resourceCulture);
            }
        }
        
        public static string txtMiscOptions {
            get {
                return ResourceManager.GetString("txtMiscOptions", resourceCulture);
            }
        }
        
        public static string txtName {
            get {
                return ResourceManager.GetString("txtName", resourceCulture);
            }
        }
        
        public static string txtNewEmailAddress {
            get {
                return ResourceManager.GetString("txtNewEmailAddress", resourceCulture);
            }
        }
        
        public static string txtNoActivity {
            get {
                return ResourceManager.GetString("txtNoActivity", resourceCulture);
            }
        }
        
        public static string txtNoConnection {
            get {
                return ResourceManager.GetString("txtNoConnection", resourceCulture);
            }
        }
        
        public static string txtNotificationProfiles {
            get {
                return ResourceManager.GetString("txtNotificationProfiles", resourceCulture);
            }
        }
        
        public static string txtOnlyBadRssiLevel {
            get {
                return ResourceManager.GetString("txtOnlyBadRssiLevel", resourceCulture);
            }
        }
        
        public static string txtOnlySelectedItems {
            get {
                return ResourceManager.GetString("txtOnlySelectedItems", resourceCulture);
            }
        }
        
        public static string txtOnlySelectedUsers {
            get {
                return ResourceManager.GetString("txtOnlySelectedUsers", resourceCulture);
            }
        }
        
        public static string txtOS {
            get {
                return ResourceManager.GetString("txtOS", resourceCulture);
            }
        }
        
        public static string txtOutboundRegion {
            get {
                return ResourceManager.GetString("txtOutboundRegion", resourceCulture);
            }
        }
        
        public static string txtOutgoingMailServer {
            get {
                return ResourceManager.GetString("txtOutgoingMailServer", resourceCulture);
            }
        }
        
        public static string txtPassword {
            get {
                return ResourceManager.GetString("txtPassword", resourceCulture);
            }
        }
        
        public static string txtPasswordConfirmation {
            get {
                return ResourceManager.GetString("txtPasswordConfirmation", resourceCulture);
            }
        }
        
        public static string txtPerformance {
            get {
                return ResourceManager.GetString("txtPerformance", resourceCulture);
            }
        }
        
        public static string txtPort {
            get {
                return ResourceManager.GetString("txtPort", resourceCulture);
            }
        }
        
        public static string txtPrint {
            get {
                return ResourceManager.GetString("txtPrint", resourceCulture);
            }
        }
        
        public static string txtPriority {
            get {
                return ResourceManager.GetString("txtPriority", resourceCulture);
            }
        }
        
        public static string txtProcessMemory {
            get {
                return ResourceManager.GetString("txtProcessMemory", resourceCulture);
            }
        }
        
        public static string txtProperties {
            get {
                return ResourceManager.GetString("txtProperties", resourceCulture);
            }
        }
        
        public static string txtRadioSystems {
            get {
                return ResourceManager.GetString("txtRadioSystems", resourceCulture);
            }
        }
        
        public static string txtRegistrationDate {
            get {
                return ResourceManager.GetString("txtRegistrationDate", resourceCulture);
            }
        }
        
        public static string txtRememberPassword {
            get {
                return ResourceManager.GetString("txtRememberPassword", resourceCulture);
            }
        }
        
        public static string txtResetToDefaults {
            get {
                return ResourceManager.GetString("txtResetToDefaults", resourceCulture);
            }
        }
        
        public static string txtServerAddress {
            get {
                return ResourceManager.GetString("txtServerAddress", resourceCulture);
            }
        }
        
        public static string txtServerName {
            get {
                return ResourceManager.GetString("txtServerName", resourceCulture);
            }
        }
        
        public static string txtSessionId {
            get {
                return ResourceManager.GetString("txtSessionId", resourceCulture);
            }
        }
        
        public static string txtSessions {
            get {
                return ResourceManager.GetString("txtSessions", resourceCulture);
            }
        }
        
        public static string txtSessionStart {
            get {
                return ResourceManager.GetString("txtSessionStart", resourceCulture);
            }
        }
        
        public static string txtSettings {
            get {
                return ResourceManager.GetString("txtSettings", resourceCulture);
            }
        }
        
        public static string txtShowLast {
            get {
                return ResourceManager.GetString("txtShowLast", resourceCulture);
            }
        }
        
        public static string txtShowQueues {
            get {
                return ResourceManager.GetString("txtShowQueues", resourceCulture);
            }
        }
        
        public static string txtSpecifyTargetEmailAddress {
            get {
                return ResourceManager.GetString("txtSpecifyTargetEmailAddress", resourceCulture);
            }
        }
        
        public static string txtStatus {
            get {
                return ResourceManager.GetString("txtStatus", resourceCulture);
            }
        }
        
        public static string txtTime {
            get {
                return ResourceManager.GetString("txtTime", resourceCulture);
            }
        }
        
        public static string txtTimezone {
            get {
                return ResourceManager.GetString("txtTimezone", resourceCulture);
            }
        }
        
        public static string txtTransportType {
            get {
                return ResourceManager.GetString("txtTransportType", resourceCulture);
            }
        }
        
        public static string txtType {
            get {
                return ResourceManager.GetString("txtType", resourceCulture);
            }
        }
        
        public static string txtUnlicensed {
            get {
                return ResourceManager.GetString("txtUnlicensed", resourceCulture);
            }
        }
        
        public static string txtUsers {
            get {
                return ResourceManager.GetString("txtUsers", resourceCulture);
            }
        }
        
        public static string txtWaitServerReply {
            get {
                return ResourceManager.GetString("txtWaitServerReply", resourceCulture);
            }
        }
        
        public static string txtZoomIn {
            get {
                return ResourceManager.GetString("txtZoomIn", resourceCulture);
            }
        }
        
        public static string txtZoomOut {
            get {
                return ResourceManager.GetString("txtZoomOut", resourceCulture);
            }
        }
        
        public static string UG_usersLoadError {
            get {
                return ResourceManager.GetString("UG_usersLoadError", resourceCulture);
            }
        }
        
        public static string User_Login {
            get {
                return ResourceManager.GetString("User_Login", resourceCulture);
            }
        }
        
        public static string Validation_EmptyBanReason {
            get {
                return ResourceManager.GetString("Validation_EmptyBanReason", resourceCulture);
            }
        }
        
        public static string Validation_EmptyLogin {
            get {
                return ResourceManager.GetString("Validation_EmptyLogin", resourceCulture);
            }
        }
        
        public static string Validation_EmptyServerAddress {
            get {
                return ResourceManager.GetString("Validation_EmptyServerAddress", resourceCulture);
            }
        }
        
        public static string Validation_EmptyServerName {
            get {
                return ResourceManager.GetString("Validation_EmptyServerName", resourceCulture);
            }
        }
        
        public static string Validation_EmptyValue {
            get {
                return ResourceManager.GetString("Validation_EmptyValue", resourceCulture);
            }
        }
        
        public static string Validation_InvalidCharactersError {
            get {
                return ResourceManager.GetString("Validation_InvalidCharactersError", resourceCulture);
            }
        }
        
        public static string Validation_InvalidInput {
            get {
                return ResourceManager.GetString("Validation_InvalidInput", resourceCulture);
            }
        }
        
        public static string Validation_InvalidServerPort {
            get {
                return ResourceManager.GetString("Validation_InvalidServerPort", resourceCulture);
            }
        }
        
        public static string Validation_InvalidValue {
            get {
                return ResourceManager.GetString("Validation_InvalidValue", resourceCulture);
            }
        }
        
        public static string Validation_NameDuplicate {
            get {
                return ResourceManager.GetString("Validation_NameDuplicate", resourceCulture);
            }
        }
        
        public static string Validation_PasswordConfirmation {
            get {
                return ResourceManager.GetString("Validation_PasswordConfirmation", resourceCulture);
            }
        }
        
        public static string Validation_ServerConnectionDuplicate {
            get {
                return ResourceManager.GetString("Validation_ServerConnectionDuplicate", resourceCulture);
            }
        }
        
        public static string Validation_ValueMustBeInRange {
            get {
                return ResourceManager.GetString("Validation_ValueMustBeInRange", resourceCulture);
            }
        }

        public static string txt_Report_MessagesByType {
            get {
                return ResourceManager.GetString("txt_Report_MessagesByType", resourceCulture);
            }
        }

        public static string txt_Report_AverageIndividualLoadingLevelsChannels {
            get {
                return ResourceManager.GetString("txt_Report_AverageIndividualLoadingLevelsChannels", resourceCulture);
            }
        }

        public static string txt_Report_btn_DrillUp {
            get {
                return ResourceManager.GetString("txt_Report_btn_DrillUp", resourceCulture);
            }
        }

        public static string txt_Report_btn_FilterInfo {
            get {
                return ResourceManager.GetString("txt_Report_btn_FilterInfo", resourceCulture);
            }
        }

        public static string txt_Report_btn_Scroll {
            get {
                return ResourceManager.GetString("txt_Report_btn_Scroll", resourceCulture);
            }
        }

        public static string txt_Report_Channels {
            get {
                return ResourceManager.GetString("txt_Report_Channels", resourceCulture);
            }
        }

        public static string txt_Report_FrequencyUsage {
            get {
                return ResourceManager.GetString("txt_Report_FrequencyUsage", resourceCulture);
            }
        }

        public static string txt_Report_LoadingLevel {
            get {
                return ResourceManager.GetString("txt_Report_LoadingLevel", resourceCulture);
            }
        }

        public static string txt_Report_LoadingLevelsChannels {
            get {
                return ResourceManager.GetString("txt_Report_LoadingLevelsChannels", resourceCulture);
            }
        }

        public static string Enum_ChannelsSeriesType_AllBusy {
            get {
                return ResourceManager.GetString("Enum_ChannelsSeriesType_AllBusy", resourceCulture);
            }
        }

        public static string txt_Grid_btn_ColumnSelection {
            get {
                return ResourceManager.GetString("txt_Grid_btn_ColumnSelection", resourceCulture);
            }
        }

        public static string txt_Grid_btn_Filter {
            get {
                return ResourceManager.GetString("txt_Grid_btn_Filter", resourceCulture);
            }
        }

        public static string txt_Grid_btn_Group {
            get {
                return ResourceManager.GetString("txt_Grid_btn_Group", resourceCulture);
            }
        }

        public static string txt_Grid_btn_Restore {
            get {
                return ResourceManager.GetString("txt_Grid_btn_Restore", resourceCulture);
            }
        }

        public static string Text_Channels_LabelPattern {
            get {
                return ResourceManager.GetString("Text_Channels_LabelPattern", resourceCulture);
            }
        }

        public static string Text_CommonCalls {
            get {
                return ResourceManager.GetString("Text_CommonCalls", resourceCulture);
            }
        }

        public static string Text_CommonCalls_LabelPattern {
            get {
                return ResourceManager.GetString("Text_CommonCalls_LabelPattern", resourceCulture);
            }
        }

        public static string Text_Date_LabelPattern {
            get {
                return ResourceManager.GetString("Text_Date_LabelPattern", resourceCulture);
            }
        }

        public static string Text_GroupCalls {
            get {
                return ResourceManager.GetString("Text_GroupCalls", resourceCulture);
            }
        }

        public static string Text_GroupCalls_LabelPattern {
            get {
                return ResourceManager.GetString("Text_GroupCalls_LabelPattern", resourceCulture);
            }
        }

        public static string Text_Load_LabelPattern {
            get {
                return ResourceManager.GetString("Text_Load_LabelPattern", resourceCulture);
            }
        }

        public static string Text_LocationPackages {
            get {
                return ResourceManager.GetString("Text_LocationPackages", resourceCulture);
            }
        }

        public static string Text_LocationPackages_LabelPattern {
            get {
                return ResourceManager.GetString("Text_LocationPackages_LabelPattern", resourceCulture);
            }
        }

        public static string Text_PrivateCalls {
            get {
                return ResourceManager.GetString("Text_PrivateCalls", resourceCulture);
            }
        }

        public static string Text_PrivateCalls_LabelPattern {
            get {
                return ResourceManager.GetString("Text_PrivateCalls_LabelPattern", resourceCulture);
            }
        }

        public static string Text_RegistrationPackage {
            get {
                return ResourceManager.GetString("Text_RegistrationPackage", resourceCulture);
            }
        }

        public static string Text_RegistrationPackage_LabelPattern {
            get {
                return ResourceManager.GetString("Text_RegistrationPackage_LabelPattern", resourceCulture);
            }
        }

        public static string Text_SystemPackages {
            get {
                return ResourceManager.GetString("Text_SystemPackages", resourceCulture);
            }
        }

        public static string Text_SystemPackages_LabelPattern {
            get {
                return ResourceManager.GetString("Text_SystemPackages_LabelPattern", resourceCulture);
            }
        }

        public static string Text_TelemetryPackages {
            get {
                return ResourceManager.GetString("Text_TelemetryPackages", resourceCulture);
            }
        }

        public static string Text_TelemetryPackages_LabelPattern {
            get {
                return ResourceManager.GetString("Text_TelemetryPackages_LabelPattern", resourceCulture);
            }
        }

        public static string Text_TextMessagesPackages {
            get {
                return ResourceManager.GetString("Text_TextMessagesPackages", resourceCulture);
            }
        }

        public static string Text_TextMessagesPackages_LabelPattern {
            get {
                return ResourceManager.GetString("Text_TextMessagesPackages_LabelPattern", resourceCulture);
            }
        }

        public static string Text_UserPackages {
            get {
                return ResourceManager.GetString("Text_UserPackages", resourceCulture);
            }
        }

        public static string Text_UserPackages_LabelPattern {
            get {
                return ResourceManager.GetString("Text_UserPackages_LabelPattern", resourceCulture);
            }
        }

        public static string Report_DateTime {
            get {
                return ResourceManager.GetString("Report_DateTime", resourceCulture);
            }
        }

        public static string Report_Guid {
            get {
                return ResourceManager.GetString("Report_Guid", resourceCulture);
            }
        }

        public static string Report_Info {
            get {
                return ResourceManager.GetString("Report_Info", resourceCulture);
            }
        }

        public static string emptyText_CallsGrid {
            get {
                return ResourceManager.GetString("emptyText_CallsGrid", resourceCulture);
            }
        }

        public static string emptyText_StateGrid {
            get {
                return ResourceManager.GetString("emptyText_StateGrid", resourceCulture);
            }
        }

        public static string txt_btn_ClearAllSelections {
            get {
                return ResourceManager.GetString("txt_btn_ClearAllSelections", resourceCulture);
            }
        }

        public static string txt_datailedView {
            get {
                return ResourceManager.GetString("txt_datailedView", resourceCulture);
            }
        }

        public static string txt_processing {
            get {
                return ResourceManager.GetString("txt_processing", resourceCulture);
            }
        }

        public static string Enum_IncidentStatus_Closed {
            get {
                return ResourceManager.GetString("Enum_IncidentStatus_Closed", resourceCulture);
            }
        }

        public static string Enum_IncidentStatus_InWork {
            get {
                return ResourceManager.GetString("Enum_IncidentStatus_InWork", resourceCulture);
            }
        }

        public static string Enum_IncidentStatus_New {
            get {
                return ResourceManager.GetString("Enum_IncidentStatus_New", resourceCulture);
            }
        }

        public static string Enum_IncidentStatus_Pending {
            get {
                return ResourceManager.GetString("Enum_IncidentStatus_Pending", resourceCulture);
            }
        }

        public static string txt_im_Assign {
            get {
                return ResourceManager.GetString("txt_im_Assign", resourceCulture);
            }
        }

        public static string txt_im_Assignee {
            get {
                return ResourceManager.GetString("txt_im_Assignee", resourceCulture);
            }
        }

        public static string txt_im_AssignTo {
            get {
                return ResourceManager.GetString("txt_im_AssignTo", resourceCulture);
            }
        }

        public static string txt_im_AssignToMe {
            get {
                return ResourceManager.GetString("txt_im_AssignToMe", resourceCulture);
            }
        }

        public static string txt_im_Category {
            get {
                return ResourceManager.GetString("txt_im_Category", resourceCulture);
            }
        }

        public static string txt_im_Created {
            get {
                return ResourceManager.GetString("txt_im_Created", resourceCulture);
            }
        }

        public static string txt_im_Dates {
            get {
                return ResourceManager.GetString("txt_im_Dates", resourceCulture);
            }
        }

        public static string txt_im_Description {
            get {
                return ResourceManager.GetString("txt_im_Description", resourceCulture);
            }
        }

        public static string txt_im_Edit {
            get {
                return ResourceManager.GetString("txt_im_Edit", resourceCulture);
            }
        }

        public static string txt_im_Events {
            get {
                return ResourceManager.GetString("txt_im_Events", resourceCulture);
            }
        }

        public static string txt_im_History {
            get {
                return ResourceManager.GetString("txt_im_History", resourceCulture);
            }
        }

        public static string txt_im_Incident {
            get {
                return ResourceManager.GetString("txt_im_Incident", resourceCulture);
            }
        }

        public static string txt_im_InitialSupport {
            get {
                return ResourceManager.GetString("txt_im_InitialSupport", resourceCulture);
            }
        }

        public static string txt_im_Note {
            get {
                return ResourceManager.GetString("txt_im_Note", resourceCulture);
            }
        }

        public static string txt_im_Priority {
            get {
                return ResourceManager.GetString("txt_im_Priority", resourceCulture);
            }
        }

        public static string txt_im_Reload {
            get {
                return ResourceManager.GetString("txt_im_Reload", resourceCulture);
            }
        }

        public static string txt_im_Status {
            get {
                return ResourceManager.GetString("txt_im_Status", resourceCulture);
            }
        }

        public static string txt_im_Subcategory {
            get {
                return ResourceManager.GetString("txt_im_Subcategory", resourceCulture);
            }
        }

        public static string txt_im_TimetoFirstReaction {
            get {
                return ResourceManager.GetString("txt_im_TimetoFirstReaction", resourceCulture);
            }
        }

        public static string txt_im_TimetoResolution {
            get {
                return ResourceManager.GetString("txt_im_TimetoResolution", resourceCulture);
            }
        }

        public static string txt_im_Updated {
            get {
                return ResourceManager.GetString("txt_im_Updated", resourceCulture);
            }
        }
    }
}
