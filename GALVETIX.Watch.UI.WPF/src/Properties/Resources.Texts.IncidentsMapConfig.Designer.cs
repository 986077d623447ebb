namespace GALVETIX.Watch.UI.WPF.Properties {
    using System;
    
    public partial class Resources {

        public static string txt_im_Workflow {
            get {
                return ResourceManager.GetString("txt_im_Workflow", resourceCulture);
            }
        }

        public static string txt_im_history_Category {
            get {
                return ResourceManager.GetString("txt_im_history_Category", resourceCulture);
            }
        }

        public static string txt_im_history_changed {
            get {
                return ResourceManager.GetString("txt_im_history_changed", resourceCulture);
            }
        }

        public static string txt_im_history_ConfirmedNotification {
            get {
                return ResourceManager.GetString("txt_im_history_ConfirmedNotification", resourceCulture);
            }
        }

        public static string txt_im_history_EmailList {
            get {
                return ResourceManager.GetString("txt_im_history_EmailList", resourceCulture);
            }
        }

        public static string txt_im_history_ErrorSendingNotification {
            get {
                return ResourceManager.GetString("txt_im_history_ErrorSendingNotification", resourceCulture);
            }
        }

        public static string txt_im_history_LoadError {
            get {
                return ResourceManager.GetString("txt_im_history_LoadError", resourceCulture);
            }
        }

        public static string txt_im_history_Notification {
            get {
                return ResourceManager.GetString("txt_im_history_Notification", resourceCulture);
            }
        }

        public static string txt_im_history_NotificationFor {
            get {
                return ResourceManager.GetString("txt_im_history_NotificationFor", resourceCulture);
            }
        }

        public static string txt_im_history_Priority {
            get {
                return ResourceManager.GetString("txt_im_history_Priority", resourceCulture);
            }
        }

        public static string txt_im_history_SlaClose {
            get {
                return ResourceManager.GetString("txt_im_history_SlaClose", resourceCulture);
            }
        }

        public static string txt_im_history_SlaReaction {
            get {
                return ResourceManager.GetString("txt_im_history_SlaReaction", resourceCulture);
            }
        }

        public static string txt_im_history_SnmpSendError {
            get {
                return ResourceManager.GetString("txt_im_history_SnmpSendError", resourceCulture);
            }
        }

        public static string txt_im_history_Status {
            get {
                return ResourceManager.GetString("txt_im_history_Status", resourceCulture);
            }
        }

        public static string txt_im_history_SubCategory {
            get {
                return ResourceManager.GetString("txt_im_history_SubCategory", resourceCulture);
            }
        }

        public static string txt_im_history_ThroughTheConsole {
            get {
                return ResourceManager.GetString("txt_im_history_ThroughTheConsole", resourceCulture);
            }
        }

        public static string txt_im_history_to {
            get {
                return ResourceManager.GetString("txt_im_history_to", resourceCulture);
            }
        }

        public static string txt_im_history_UpdatedBy {
            get {
                return ResourceManager.GetString("txt_im_history_UpdatedBy", resourceCulture);
            }
        }

        public static string txt_im_history_User {
            get {
                return ResourceManager.GetString("txt_im_history_User", resourceCulture);
            }
        }

        public static string txt_im_history_UsersWhoHaveNotReceivedNotification {
            get {
                return ResourceManager.GetString("txt_im_history_UsersWhoHaveNotReceivedNotification", resourceCulture);
            }
        }

        public static string txt_im_history_UsersWhoReceivedButNotConfirm {
            get {
                return ResourceManager.GetString("txt_im_history_UsersWhoReceivedButNotConfirm", resourceCulture);
            }
        }

        public static string txt_im_history_ViaEmail {
            get {
                return ResourceManager.GetString("txt_im_history_ViaEmail", resourceCulture);
            }
        }

        public static string txt_im_history_ViaPush {
            get {
                return ResourceManager.GetString("txt_im_history_ViaPush", resourceCulture);
            }
        }

        public static string txt_im_OrderbyPriority {
            get {
                return ResourceManager.GetString("txt_im_OrderbyPriority", resourceCulture);
            }
        }

        public static string txt_im_OrderbyPriorityDesc {
            get {
                return ResourceManager.GetString("txt_im_OrderbyPriorityDesc", resourceCulture);
            }
        }

        public static string Enum_IncidentCategory_Application {
            get {
                return ResourceManager.GetString("Enum_IncidentCategory_Application", resourceCulture);
            }
        }

        public static string Enum_IncidentCategory_RadioSystems {
            get {
                return ResourceManager.GetString("Enum_IncidentCategory_RadioSystems", resourceCulture);
            }
        }

        public static string Enum_IncidentCategory_Security {
            get {
                return ResourceManager.GetString("Enum_IncidentCategory_Security", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Database {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Database", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Health {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Health", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Connection {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Connection", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Rcm {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Rcm", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Rdac {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Rdac", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Usage {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Usage", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Accounts {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Accounts", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_FailedLogin {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_FailedLogin", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_Unknown {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_Unknown", resourceCulture);
            }
        }

        public static string LoadState_LoadedEmpty {
            get {
                return ResourceManager.GetString("LoadState_LoadedEmpty", resourceCulture);
            }
        }

        public static string txtClientId {
            get {
                return ResourceManager.GetString("txtClientId", resourceCulture);
            }
        }

        public static string txtClosePreset {
            get {
                return ResourceManager.GetString("txtClosePreset", resourceCulture);
            }
        }

        public static string txtCreationPreset {
            get {
                return ResourceManager.GetString("txtCreationPreset", resourceCulture);
            }
        }

        public static string txtEditPreset {
            get {
                return ResourceManager.GetString("txtEditPreset", resourceCulture);
            }
        }

        public static string txtNewEmail {
            get {
                return ResourceManager.GetString("txtNewEmail", resourceCulture);
            }
        }

        public static string txtOauthEmail {
            get {
                return ResourceManager.GetString("txtOauthEmail", resourceCulture);
            }
        }

        public static string txtResultSendingError {
            get {
                return ResourceManager.GetString("txtResultSendingError", resourceCulture);
            }
        }

        public static string txtResultSendingSuccess {
            get {
                return ResourceManager.GetString("txtResultSendingSuccess", resourceCulture);
            }
        }

        public static string txtSecretKey {
            get {
                return ResourceManager.GetString("txtSecretKey", resourceCulture);
            }
        }

        public static string txtSelectedOauthProvider {
            get {
                return ResourceManager.GetString("txtSelectedOauthProvider", resourceCulture);
            }
        }

        public static string txtTestMessageSubject {
            get {
                return ResourceManager.GetString("txtTestMessageSubject", resourceCulture);
            }
        }

        public static string txtTestMessageText {
            get {
                return ResourceManager.GetString("txtTestMessageText", resourceCulture);
            }
        }

        public static string Cmd_Logout {
            get {
                return ResourceManager.GetString("Cmd_Logout", resourceCulture);
            }
        }

        public static string Cmd_DisableAccount {
            get {
                return ResourceManager.GetString("Cmd_DisableAccount", resourceCulture);
            }
        }

        public static string Cmd_EnableAccount {
            get {
                return ResourceManager.GetString("Cmd_EnableAccount", resourceCulture);
            }
        }

        public static string Cmd_StateDisabled {
            get {
                return ResourceManager.GetString("Cmd_StateDisabled", resourceCulture);
            }
        }

        public static string Cmd_StateEnabled {
            get {
                return ResourceManager.GetString("Cmd_StateEnabled", resourceCulture);
            }
        }

        public static string Cmd_NewUser {
            get {
                return ResourceManager.GetString("Cmd_NewUser", resourceCulture);
            }
        }

        public static string Cmd_CreateOfType {
            get {
                return ResourceManager.GetString("Cmd_CreateOfType", resourceCulture);
            }
        }

        public static string cmd_Filter {
            get {
                return ResourceManager.GetString("cmd_Filter", resourceCulture);
            }
        }

        public static string cmd_Group {
            get {
                return ResourceManager.GetString("cmd_Group", resourceCulture);
            }
        }

        public static string cmd_Reset {
            get {
                return ResourceManager.GetString("cmd_Reset", resourceCulture);
            }
        }

        public static string txtBlockedUser {
            get {
                return ResourceManager.GetString("txtBlockedUser", resourceCulture);
            }
        }

        public static string txtBlockedUserBecause {
            get {
                return ResourceManager.GetString("txtBlockedUserBecause", resourceCulture);
            }
        }

        public static string txtCommands {
            get {
                return ResourceManager.GetString("txtCommands", resourceCulture);
            }
        }

        public static string txtConnectionXfromN {
            get {
                return ResourceManager.GetString("txtConnectionXfromN", resourceCulture);
            }
        }

        public static string txtDeleteAccount {
            get {
                return ResourceManager.GetString("txtDeleteAccount", resourceCulture);
            }
        }

        public static string txtDeletingAccount {
            get {
                return ResourceManager.GetString("txtDeletingAccount", resourceCulture);
            }
        }

        public static string txtDisableRule {
            get {
                return ResourceManager.GetString("txtDisableRule", resourceCulture);
            }
        }

        public static string txtNeedMap {
            get {
                return ResourceManager.GetString("txtNeedMap", resourceCulture);
            }
        }

        public static string txtNeedMapForCirlce {
            get {
                return ResourceManager.GetString("txtNeedMapForCirlce", resourceCulture);
            }
        }

        public static string txtNeedMapForDeleteRegion {
            get {
                return ResourceManager.GetString("txtNeedMapForDeleteRegion", resourceCulture);
            }
        }

        public static string txtNeedMapForGeo {
            get {
                return ResourceManager.GetString("txtNeedMapForGeo", resourceCulture);
            }
        }

        public static string txtNeedMapForRegion {
            get {
                return ResourceManager.GetString("txtNeedMapForRegion", resourceCulture);
            }
        }

        public static string txtNeedTopology {
            get {
                return ResourceManager.GetString("txtNeedTopology", resourceCulture);
            }
        }

        public static string txtNoServerConnection {
            get {
                return ResourceManager.GetString("txtNoServerConnection", resourceCulture);
            }
        }

        public static string txtNotAssigned {
            get {
                return ResourceManager.GetString("txtNotAssigned", resourceCulture);
            }
        }

        public static string txtRemoveGroupEmail {
            get {
                return ResourceManager.GetString("txtRemoveGroupEmail", resourceCulture);
            }
        }

        public static string txtRemovePreset {
            get {
                return ResourceManager.GetString("txtRemovePreset", resourceCulture);
            }
        }

        public static string txtRemoveRule {
            get {
                return ResourceManager.GetString("txtRemoveRule", resourceCulture);
            }
        }

        public static string txtSpecifyColorFor {
            get {
                return ResourceManager.GetString("txtSpecifyColorFor", resourceCulture);
            }
        }

        public static string txtStandartView {
            get {
                return ResourceManager.GetString("txtStandartView", resourceCulture);
            }
        }

        public static string txtSureDeleteAccount {
            get {
                return ResourceManager.GetString("txtSureDeleteAccount", resourceCulture);
            }
        }

        public static string txtSureDisableRule {
            get {
                return ResourceManager.GetString("txtSureDisableRule", resourceCulture);
            }
        }

        public static string txtSureRemoveGroupEmail {
            get {
                return ResourceManager.GetString("txtSureRemoveGroupEmail", resourceCulture);
            }
        }

        public static string txtSureRemovePreset {
            get {
                return ResourceManager.GetString("txtSureRemovePreset", resourceCulture);
            }
        }

        public static string txtSureRemoveRule {
            get {
                return ResourceManager.GetString("txtSureRemoveRule", resourceCulture);
            }
        }

        public static string txtTopologyNotFound {
            get {
                return ResourceManager.GetString("txtTopologyNotFound", resourceCulture);
            }
        }

        public static string txtTreeWidgetNotFound {
            get {
                return ResourceManager.GetString("txtTreeWidgetNotFound", resourceCulture);
            }
        }

        public static string txtUserBanned {
            get {
                return ResourceManager.GetString("txtUserBanned", resourceCulture);
            }
        }

        public static string txtVisualTree {
            get {
                return ResourceManager.GetString("txtVisualTree", resourceCulture);
            }
        }

        public static string EmailSettingsStyle_Login {
            get {
                return ResourceManager.GetString("EmailSettingsStyle_Login", resourceCulture);
            }
        }

        public static string MapConfigControl_days {
            get {
                return ResourceManager.GetString("MapConfigControl_days", resourceCulture);
            }
        }

        public static string MapConfigControl_DevIcons {
            get {
                return ResourceManager.GetString("MapConfigControl_DevIcons", resourceCulture);
            }
        }

        public static string MapConfigControl_ExtSettings {
            get {
                return ResourceManager.GetString("MapConfigControl_ExtSettings", resourceCulture);
            }
        }

        public static string MapConfigControl_Group {
            get {
                return ResourceManager.GetString("MapConfigControl_Group", resourceCulture);
            }
        }

        public static string MapConfigControl_GroupObjects {
            get {
                return ResourceManager.GetString("MapConfigControl_GroupObjects", resourceCulture);
            }
        }

        public static string MapConfigControl_HideOverlapping {
            get {
                return ResourceManager.GetString("MapConfigControl_HideOverlapping", resourceCulture);
            }
        }

        public static string MapConfigControl_IconsSize {
            get {
                return ResourceManager.GetString("MapConfigControl_IconsSize", resourceCulture);
            }
        }

        public static string MapConfigControl_SameSize {
            get {
                return ResourceManager.GetString("MapConfigControl_SameSize", resourceCulture);
            }
        }

        public static string MapConfigControl_ShowCursor {
            get {
                return ResourceManager.GetString("MapConfigControl_ShowCursor", resourceCulture);
            }
        }

        public static string MapConfigControl_ShowEqMe {
            get {
                return ResourceManager.GetString("MapConfigControl_ShowEqMe", resourceCulture);
            }
        }

        public static string MapConfigControl_ShowNavigation {
            get {
                return ResourceManager.GetString("MapConfigControl_ShowNavigation", resourceCulture);
            }
        }

        public static string MapConfigControl_ShowPins {
            get {
                return ResourceManager.GetString("MapConfigControl_ShowPins", resourceCulture);
            }
        }

        public static string MapConfigControl_Units {
            get {
                return ResourceManager.GetString("MapConfigControl_Units", resourceCulture);
            }
        }

        public static string MapListControl_delete {
            get {
                return ResourceManager.GetString("MapListControl_delete", resourceCulture);
            }
        }

        public static string MapListControl_description {
            get {
                return ResourceManager.GetString("MapListControl_description", resourceCulture);
            }
        }

        public static string MapListControl_edit {
            get {
                return ResourceManager.GetString("MapListControl_edit", resourceCulture);
            }
        }

        public static string MapListControl_maps {
            get {
                return ResourceManager.GetString("MapListControl_maps", resourceCulture);
            }
        }

        public static string MapListControl_mapType {
            get {
                return ResourceManager.GetString("MapListControl_mapType", resourceCulture);
            }
        }

        public static string MapListControl_name {
            get {
                return ResourceManager.GetString("MapListControl_name", resourceCulture);
            }
        }

        public static string MapListControl_newMap {
            get {
                return ResourceManager.GetString("MapListControl_newMap", resourceCulture);
            }
        }

        public static string EmailSettingsControl_Error {
            get {
                return ResourceManager.GetString("EmailSettingsControl_Error", resourceCulture);
            }
        }

        public static string EmailSettingsControl_Succes {
            get {
                return ResourceManager.GetString("EmailSettingsControl_Succes", resourceCulture);
            }
        }

        public static string EmailSettingsControl_SuccesWithCount {
            get {
                return ResourceManager.GetString("EmailSettingsControl_SuccesWithCount", resourceCulture);
            }
        }

        public static string Enum_EventTypes_DeKey {
            get {
                return ResourceManager.GetString("Enum_EventTypes_DeKey", resourceCulture);
            }
        }

        public static string Enum_EventTypes_Interrupt {
            get {
                return ResourceManager.GetString("Enum_EventTypes_Interrupt", resourceCulture);
            }
        }

        public static string AllChannelsBusyTrh {
            get {
                return ResourceManager.GetString("AllChannelsBusyTrh", resourceCulture);
            }
        }

        public static string AnalyticsChannelsUsage_SysPeerSlot {
            get {
                return ResourceManager.GetString("AnalyticsChannelsUsage_SysPeerSlot", resourceCulture);
            }
        }

        public static string AnalyticsChannelUsage_SysSitePeerSlot {
            get {
                return ResourceManager.GetString("AnalyticsChannelUsage_SysSitePeerSlot", resourceCulture);
            }
        }

        public static string AttentionRequired {
            get {
                return ResourceManager.GetString("AttentionRequired", resourceCulture);
            }
        }

        public static string ChannelUsage {
            get {
                return ResourceManager.GetString("ChannelUsage", resourceCulture);
            }
        }

        public static string ConnectionDuplicationError {
            get {
                return ResourceManager.GetString("ConnectionDuplicationError", resourceCulture);
            }
        }

        public static string DesiredFramesParams {
            get {
                return ResourceManager.GetString("DesiredFramesParams", resourceCulture);
            }
        }

        public static string DetailedView {
            get {
                return ResourceManager.GetString("DetailedView", resourceCulture);
            }
        }

        public static string DocCreatedOpen {
            get {
                return ResourceManager.GetString("DocCreatedOpen", resourceCulture);
            }
        }

        public static string duration {
            get {
                return ResourceManager.GetString("duration", resourceCulture);
            }
        }

        public static string Escape {
            get {
                return ResourceManager.GetString("Escape", resourceCulture);
            }
        }

        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        public static string Filter_All {
            get {
                return ResourceManager.GetString("Filter_All", resourceCulture);
            }
        }

        public static string FindOnMap {
            get {
                return ResourceManager.GetString("FindOnMap", resourceCulture);
            }
        }

        public static string FormatBetween {
            get {
                return ResourceManager.GetString("FormatBetween", resourceCulture);
            }
        }

        public static string Header_AddNewRule {
            get {
                return ResourceManager.GetString("Header_AddNewRule", resourceCulture);
            }
        }

        public static string Header_DetectionRules {
            get {
                return ResourceManager.GetString("Header_DetectionRules", resourceCulture);
            }
        }

        public static string Header_EmailSettings {
            get {
                return ResourceManager.GetString("Header_EmailSettings", resourceCulture);
            }
        }

        public static string Header_FilterInfo {
            get {
                return ResourceManager.GetString("Header_FilterInfo", resourceCulture);
            }
        }

        public static string Header_RssiLevels {
            get {
                return ResourceManager.GetString("Header_RssiLevels", resourceCulture);
            }
        }

        public static string Header_SLA {
            get {
                return ResourceManager.GetString("Header_SLA", resourceCulture);
            }
        }

        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }

        public static string Notification_newObjAdded {
            get {
                return ResourceManager.GetString("Notification_newObjAdded", resourceCulture);
            }
        }

        public static string Notification_newObjDiscovered {
            get {
                return ResourceManager.GetString("Notification_newObjDiscovered", resourceCulture);
            }
        }

        public static string Notification_rssiSet {
            get {
                return ResourceManager.GetString("Notification_rssiSet", resourceCulture);
            }
        }

        public static string NoVoice {
            get {
                return ResourceManager.GetString("NoVoice", resourceCulture);
            }
        }

        public static string ObjectNotOnServer {
            get {
                return ResourceManager.GetString("ObjectNotOnServer", resourceCulture);
            }
        }

        public static string RealTimePresets {
            get {
                return ResourceManager.GetString("RealTimePresets", resourceCulture);
            }
        }

        public static string RepeaterSettingsReloaded {
            get {
                return ResourceManager.GetString("RepeaterSettingsReloaded", resourceCulture);
            }
        }

        public static string ResetCmtToRepeater {
            get {
                return ResourceManager.GetString("ResetCmtToRepeater", resourceCulture);
            }
        }

        public static string StatusesIMVm {
            get {
                return ResourceManager.GetString("StatusesIMVm", resourceCulture);
            }
        }

        public static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }

        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        public static string SystemOverview {
            get {
                return ResourceManager.GetString("SystemOverview", resourceCulture);
            }
        }

        public static string ThresholdVm_duration {
            get {
                return ResourceManager.GetString("ThresholdVm_duration", resourceCulture);
            }
        }

        public static string ThresholdVm_level {
            get {
                return ResourceManager.GetString("ThresholdVm_level", resourceCulture);
            }
        }

        public static string TotalAmount {
            get {
                return ResourceManager.GetString("TotalAmount", resourceCulture);
            }
        }

        public static string txtClick {
            get {
                return ResourceManager.GetString("txtClick", resourceCulture);
            }
        }

        public static string txtHide {
            get {
                return ResourceManager.GetString("txtHide", resourceCulture);
            }
        }

        public static string txtMove {
            get {
                return ResourceManager.GetString("txtMove", resourceCulture);
            }
        }

        public static string WatchServer {
            get {
                return ResourceManager.GetString("WatchServer", resourceCulture);
            }
        }

        public static string WriteCmdToRepeater {
            get {
                return ResourceManager.GetString("WriteCmdToRepeater", resourceCulture);
            }
        }

        public static string txtSetRssiOk {
            get {
                return ResourceManager.GetString("txtSetRssiOk", resourceCulture);
            }
        }

        public static string txtSetRssiOkOnAnotherTab {
            get {
                return ResourceManager.GetString("txtSetRssiOkOnAnotherTab", resourceCulture);
            }
        }

        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string ControlChannel {
            get {
                return ResourceManager.GetString("ControlChannel", resourceCulture);
            }
        }

        public static string dBm {
            get {
                return ResourceManager.GetString("dBm", resourceCulture);
            }
        }

        public static string FrameCount {
            get {
                return ResourceManager.GetString("FrameCount", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string Resume {
            get {
                return ResourceManager.GetString("Resume", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string WatchDisconnected {
            get {
                return ResourceManager.GetString("WatchDisconnected", resourceCulture);
            }
        }

        public static string WatermarkTextSearch {
            get {
                return ResourceManager.GetString("WatermarkTextSearch", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string Caption {
            get {
                return ResourceManager.GetString("Caption", resourceCulture);
            }
        }

        public static string ConfirmationDatetime {
            get {
                return ResourceManager.GetString("ConfirmationDatetime", resourceCulture);
            }
        }

        public static string ConfirmationEmail {
            get {
                return ResourceManager.GetString("ConfirmationEmail", resourceCulture);
            }
        }

        public static string CreationDateTime {
            get {
                return ResourceManager.GetString("CreationDateTime", resourceCulture);
            }
        }

        public static string DataNotFoundUseAnother {
            get {
                return ResourceManager.GetString("DataNotFoundUseAnother", resourceCulture);
            }
        }

        public static string doNotShowAgain {
            get {
                return ResourceManager.GetString("doNotShowAgain", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }

        public static string GoToDetailedView {
            get {
                return ResourceManager.GetString("GoToDetailedView", resourceCulture);
            }
        }

        public static string NotificationChannel {
            get {
                return ResourceManager.GetString("NotificationChannel", resourceCulture);
            }
        }

        public static string Preset {
            get {
                return ResourceManager.GetString("Preset", resourceCulture);
            }
        }

        public static string SuccessfulSending {
            get {
                return ResourceManager.GetString("SuccessfulSending", resourceCulture);
            }
        }

        public static string TextMessage {
            get {
                return ResourceManager.GetString("TextMessage", resourceCulture);
            }
        }

        public static string txtHideAll {
            get {
                return ResourceManager.GetString("txtHideAll", resourceCulture);
            }
        }

        public static string UserLogin {
            get {
                return ResourceManager.GetString("UserLogin", resourceCulture);
            }
        }

        public static string Enum_IncidentPriority_Critical {
            get {
                return ResourceManager.GetString("Enum_IncidentPriority_Critical", resourceCulture);
            }
        }

        public static string Enum_IncidentPriority_High {
            get {
                return ResourceManager.GetString("Enum_IncidentPriority_High", resourceCulture);
            }
        }

        public static string Enum_IncidentPriority_Moderate {
            get {
                return ResourceManager.GetString("Enum_IncidentPriority_Moderate", resourceCulture);
            }
        }

        public static string Enum_IncidentPriority_Low {
            get {
                return ResourceManager.GetString("Enum_IncidentPriority_Low", resourceCulture);
            }
        }

        public static string txt_sla_result_fail {
            get {
                return ResourceManager.GetString("txt_sla_result_fail", resourceCulture);
            }
        }

        public static string txt_sla_result_process {
            get {
                return ResourceManager.GetString("txt_sla_result_process", resourceCulture);
            }
        }

        public static string txt_sla_result_sucsess {
            get {
                return ResourceManager.GetString("txt_sla_result_sucsess", resourceCulture);
            }
        }

        public static string LocationSpecified {
            get {
                return ResourceManager.GetString("LocationSpecified", resourceCulture);
            }
        }

        public static string RssiColorSpecified {
            get {
                return ResourceManager.GetString("RssiColorSpecified", resourceCulture);
            }
        }

        public static string SpecifyColor {
            get {
                return ResourceManager.GetString("SpecifyColor", resourceCulture);
            }
        }

        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }

        public static string roipTooltip_host {
            get {
                return ResourceManager.GetString("roipTooltip_host", resourceCulture);
            }
        }

        public static string roipTooltip_inputs {
            get {
                return ResourceManager.GetString("roipTooltip_inputs", resourceCulture);
            }
        }

        public static string roipTooltip_message {
            get {
                return ResourceManager.GetString("roipTooltip_message", resourceCulture);
            }
        }

        public static string roipTooltip_model {
            get {
                return ResourceManager.GetString("roipTooltip_model", resourceCulture);
            }
        }

        public static string roipTooltip_off {
            get {
                return ResourceManager.GetString("roipTooltip_off", resourceCulture);
            }
        }

        public static string roipTooltip_on {
            get {
                return ResourceManager.GetString("roipTooltip_on", resourceCulture);
            }
        }

        public static string roipTooltip_output {
            get {
                return ResourceManager.GetString("roipTooltip_output", resourceCulture);
            }
        }

        public static string roipTooltip_port {
            get {
                return ResourceManager.GetString("roipTooltip_port", resourceCulture);
            }
        }

        public static string roipTooltip_server {
            get {
                return ResourceManager.GetString("roipTooltip_server", resourceCulture);
            }
        }

        public static string Enum_IncidentSubCategory_InputOutput {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_InputOutput", resourceCulture);
            }
        }

        public static string Enum_MouseLaLoLocation_BottomLeft {
            get {
                return ResourceManager.GetString("Enum_MouseLaLoLocation_BottomLeft", resourceCulture);
            }
        }

        public static string Enum_MouseLaLoLocation_BottomRight {
            get {
                return ResourceManager.GetString("Enum_MouseLaLoLocation_BottomRight", resourceCulture);
            }
        }

        public static string Enum_MouseLaLoLocation_None {
            get {
                return ResourceManager.GetString("Enum_MouseLaLoLocation_None", resourceCulture);
            }
        }

        public static string Enum_GlyphSize_s16 {
            get {
                return ResourceManager.GetString("Enum_GlyphSize_s16", resourceCulture);
            }
        }

        public static string Enum_GlyphSize_s24 {
            get {
                return ResourceManager.GetString("Enum_GlyphSize_s24", resourceCulture);
            }
        }

        public static string Enum_GlyphSize_s32 {
            get {
                return ResourceManager.GetString("Enum_GlyphSize_s32", resourceCulture);
            }
        }

        public static string Enum_GlyphSize_s48 {
            get {
                return ResourceManager.GetString("Enum_GlyphSize_s48", resourceCulture);
            }
        }

        public static string Enum_MeasurementSystemsEnum_Metric {
            get {
                return ResourceManager.GetString("Enum_MeasurementSystemsEnum_Metric", resourceCulture);
            }
        }

        public static string Enum_MeasurementSystemsEnum_Nautical {
            get {
                return ResourceManager.GetString("Enum_MeasurementSystemsEnum_Nautical", resourceCulture);
            }
        }

        public static string Enum_MeasurementSystemsEnum_SystemDefault {
            get {
                return ResourceManager.GetString("Enum_MeasurementSystemsEnum_SystemDefault", resourceCulture);
            }
        }

        public static string Enum_MeasurementSystemsEnum_US {
            get {
                return ResourceManager.GetString("Enum_MeasurementSystemsEnum_US", resourceCulture);
            }
        }

        public static string Enum_PeerType_DigitalSatelliteReceiver {
            get {
                return ResourceManager.GetString("Enum_PeerType_DigitalSatelliteReceiver", resourceCulture);
            }
        }

        public static string Enum_PeerType_DigitalVotingRepeater {
            get {
                return ResourceManager.GetString("Enum_PeerType_DigitalVotingRepeater", resourceCulture);
            }
        }

        public static string Enum_PeerType_Enterprise {
            get {
                return ResourceManager.GetString("Enum_PeerType_Enterprise", resourceCulture);
            }
        }

        public static string Enum_PeerType_Mnis {
            get {
                return ResourceManager.GetString("Enum_PeerType_Mnis", resourceCulture);
            }
        }

        public static string Enum_PeerType_Repeater {
            get {
                return ResourceManager.GetString("Enum_PeerType_Repeater", resourceCulture);
            }
        }

        public static string Enum_PeerType_Unknown {
            get {
                return ResourceManager.GetString("Enum_PeerType_Unknown", resourceCulture);
            }
        }
    }
}
