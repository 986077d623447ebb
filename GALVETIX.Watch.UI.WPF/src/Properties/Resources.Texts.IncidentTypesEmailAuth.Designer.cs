namespace GALVETIX.Watch.UI.WPF.Properties {
    
    public partial class Resources {

        public static string Enum_PeerType_Watch {
            get {
                return ResourceManager.GetString("Enum_PeerType_Watch", resourceCulture);
            }
        }

        public static string Enum_PeerType_XRC {
            get {
                return ResourceManager.GetString("Enum_PeerType_XRC", resourceCulture);
            }
        }

        public static string txtHostOrIP {
            get {
                return ResourceManager.GetString("txtHostOrIP", resourceCulture);
            }
        }

        public static string ResetCmtToSwiftAgent {
            get {
                return ResourceManager.GetString("ResetCmtToSwiftAgent", resourceCulture);
            }
        }

        public static string txtMessage {
            get {
                return ResourceManager.GetString("txtMessage", resourceCulture);
            }
        }

        public static string txtPeer {
            get {
                return ResourceManager.GetString("txtPeer", resourceCulture);
            }
        }

        public static string radioName {
            get {
                return ResourceManager.GetString("radioName", resourceCulture);
            }
        }

        public static string txtMaster {
            get {
                return ResourceManager.GetString("txtMaster", resourceCulture);
            }
        }
        
        public static string connectionTime {
            get {
                return ResourceManager.GetString("connectionTime", resourceCulture);
            }
        }

        public static string Enum_CapMaxElementType_CapMaxDgw {
            get {
                return ResourceManager.GetString("Enum_CapMaxElementType_CapMaxDgw", resourceCulture);
            }
        }

        public static string Enum_CapMaxElementType_CapMaxTc {
            get {
                return ResourceManager.GetString("Enum_CapMaxElementType_CapMaxTc", resourceCulture);
            }
        }

        public static string Enum_CapMaxElementType_CapMaxVgw {
            get {
                return ResourceManager.GetString("Enum_CapMaxElementType_CapMaxVgw", resourceCulture);
            }
        }

        public static string Node {
            get {
                return ResourceManager.GetString("Node", resourceCulture);
            }
        }

        public static string rfSite {
            get {
                return ResourceManager.GetString("rfSite", resourceCulture);
            }
        }

        public static string monitoringPort {
            get {
                return ResourceManager.GetString("monitoringPort", resourceCulture);
            }
        }

        public static string roipTooltip_firmware {
            get {
                return ResourceManager.GetString("roipTooltip_firmware", resourceCulture);
            }
        }

        public static string txtIo {
            get {
                return ResourceManager.GetString("txtIo", resourceCulture);
            }
        }

        public static string txtSerialNumber {
            get {
                return ResourceManager.GetString("txtSerialNumber", resourceCulture);
            }
        }

        public static string txtUnlimited {
            get {
                return ResourceManager.GetString("txtUnlimited", resourceCulture);
            }
        }

        public static string Enum_FilterIMStatuses_SLAAll {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_SLAAll", resourceCulture);
            }
        }

        public static string txtSlaFilterHeader {
            get {
                return ResourceManager.GetString("txtSlaFilterHeader", resourceCulture);
            }
        }

        public static string MapConfigControl_DefaultMapName {
            get {
                return ResourceManager.GetString("MapConfigControl_DefaultMapName", resourceCulture);
            }
        }

        public static string txt_im_Add_Note {
            get {
                return ResourceManager.GetString("txt_im_Add_Note", resourceCulture);
            }
        }

        public static string txt_im_Conditions {
            get {
                return ResourceManager.GetString("txt_im_Conditions", resourceCulture);
            }
        }

        public static string txt_im_history_from {
            get {
                return ResourceManager.GetString("txt_im_history_from", resourceCulture);
            }
        }

        public static string txt_AddEmail_Error_Header {
            get {
                return ResourceManager.GetString("txt_AddEmail_Error_Header", resourceCulture);
            }
        }
        
        public static string txt_AddEmail_Error_Message {
            get {
                return ResourceManager.GetString("txt_AddEmail_Error_Message", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_BlockedUserTriesToLogin {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_BlockedUserTriesToLogin", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_ChannelsAreBusy {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_ChannelsAreBusy", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_DiskSpaceChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_DiskSpaceChanged", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_HighCPUUsage", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_MemoryUsageChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_MemoryUsageChanged", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_InputOutputChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_InputOutputChanged", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_RDACEvensHappened {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_RDACEvensHappened", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_RDACStateActive {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_RDACStateActive", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword", resourceCulture);
            }
        }

        public static string Enum_StatusEventTypesEnum_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_UserCreatedWithAdminRights", resourceCulture);
            }
        }

        public static string txt_im_ObjectTreeInfo {
            get {
                return ResourceManager.GetString("txt_im_ObjectTreeInfo", resourceCulture);
            }
        }

        public static string Filtering_Peers {
            get {
                return ResourceManager.GetString("Filtering_Peers", resourceCulture);
            }
        }
        
        public static string Filtering_Systems {
            get {
                return ResourceManager.GetString("Filtering_Systems", resourceCulture);
            }
        }

        public static string Filtering_SystemsAndPeers {
            get {
                return ResourceManager.GetString("Filtering_SystemsAndPeers", resourceCulture);
            }
        }

        public static string btnCopyToClipboard {
            get {
                return ResourceManager.GetString("btnCopyToClipboard", resourceCulture);
            }
        }

        public static string txtNumberOfEvents {
            get {
                return ResourceManager.GetString("txtNumberOfEvents", resourceCulture);
            }
        }

        public static string txt_SLAAtRisk {
            get {
                return ResourceManager.GetString("txt_SLAAtRisk", resourceCulture);
            }
        }

        public static string txt_SLABreached {
            get {
                return ResourceManager.GetString("txt_SLABreached", resourceCulture);
            }
        }

        public static string txt_SLAClosed {
            get {
                return ResourceManager.GetString("txt_SLAClosed", resourceCulture);
            }
        }

        public static string txt_SLACompleted {
            get {
                return ResourceManager.GetString("txt_SLACompleted", resourceCulture);
            }
        }

        public static string txt_SLANormal {
            get {
                return ResourceManager.GetString("txt_SLANormal", resourceCulture);
            }
        }

        public static string Enum_RowType_RepeatersConnection {
            get {
                return ResourceManager.GetString("Enum_RowType_RepeatersConnection", resourceCulture);
            }
        }

        public static string Enum_RowType_Session {
            get {
                return ResourceManager.GetString("Enum_RowType_Session", resourceCulture);
            }
        }

        public static string Enum_RowType_WatchDown {
            get {
                return ResourceManager.GetString("Enum_RowType_WatchDown", resourceCulture);
            }
        }

        public static string txt_NumberOfEvents {
            get {
                return ResourceManager.GetString("txt_NumberOfEvents", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_Location {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_Location", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_OptionBoard {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_OptionBoard", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_Registration {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_Registration", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_System {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_System", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_Telemetry {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_Telemetry", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_TextMessages {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_TextMessages", resourceCulture);
            }
        }

        public static string Enum_NotifyClass_Voice {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_Voice", resourceCulture);
            }
        }

        public static string Email_AuthorizeAndCheck {
            get {
                return ResourceManager.GetString("Email_AuthorizeAndCheck", resourceCulture);
            }
        }

        public static string btn_confirmNotification_tooltip {
            get {
                return ResourceManager.GetString("btn_confirmNotification_tooltip", resourceCulture);
            }
        }

        public static string txt_btn_HideAllNotification {
            get {
                return ResourceManager.GetString("txt_btn_HideAllNotification", resourceCulture);
            }
        }

        public static string txt_notificationtimer_tooltip {
            get {
                return ResourceManager.GetString("txt_notificationtimer_tooltip", resourceCulture);
            }
        }

        public static string DiagMototrboPeersWidget_ResetSettings {
            get {
                return ResourceManager.GetString("DiagMototrboPeersWidget_ResetSettings", resourceCulture);
            }
        }

        public static string DiagMototrboPeersWidget_SetSettings {
            get {
                return ResourceManager.GetString("DiagMototrboPeersWidget_SetSettings", resourceCulture);
            }
        }

        public static string DiagMototrboPeersWidget_SureResetSettings {
            get {
                return ResourceManager.GetString("DiagMototrboPeersWidget_SureResetSettings", resourceCulture);
            }
        }

        public static string DiagMototrboPeersWidget_SureSetSettings {
            get {
                return ResourceManager.GetString("DiagMototrboPeersWidget_SureSetSettings", resourceCulture);
            }
        }

        public static string txt_im_OrderbyPriorityAsc {
            get {
                return ResourceManager.GetString("txt_im_OrderbyPriorityAsc", resourceCulture);
            }
        }

        public static string txtSystemOverviewTimespanFormat {
            get {
                return ResourceManager.GetString("txtSystemOverviewTimespanFormat", resourceCulture);
            }
        }

        public static string txtAddMap {
            get {
                return ResourceManager.GetString("txtAddMap", resourceCulture);
            }
        }

        public static string WorkflowClose {
            get {
                return ResourceManager.GetString("WorkflowClose", resourceCulture);
            }
        }

        public static string WorkflowDefer {
            get {
                return ResourceManager.GetString("WorkflowDefer", resourceCulture);
            }
        }

        public static string WorkflowReject {
            get {
                return ResourceManager.GetString("WorkflowReject", resourceCulture);
            }
        }

        public static string WorkflowStartTask {
            get {
                return ResourceManager.GetString("WorkflowStartTask", resourceCulture);
            }
        }

        public static string Enum_FilterIMStatuses_Deferred {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_Deferred", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_BlockedUserLogin {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_BlockedUserLogin", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_ConnectionLost {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionLost", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_DatabaseAlmostFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DatabaseAlmostFull", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_DatabaseFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DatabaseFull", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_DiskAlmostFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DiskAlmostFull", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_FailedLoginAttempt {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_FailedLoginAttempt", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_HighCPUUsage", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_HighRAMUsage {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_HighRAMUsage", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_MultipleLoginsBlocked", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_RDACACLongFailure {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACACLongFailure", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_RDACHardwareFailure {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACHardwareFailure", resourceCulture);
            }
        }

        public static string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_BlockedUserTriesToLogin {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_BlockedUserTriesToLogin", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_ChannelsAreBusy {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_ChannelsAreBusy", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_DiskSpaceIsRunningout {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_DiskSpaceIsRunningout", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_EquipmentDisconnectLongTime {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_EquipmentDisconnectLongTime", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_HighCPUUsage", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_HighMemoryUsage {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_HighMemoryUsage", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_LoginAttemptLimitExceeded {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_LoginAttemptLimitExceeded", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_RDACHardwareFailure {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_RDACHardwareFailure", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_RDACSelectedEventsHappened {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_RDACSelectedEventsHappened", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_RDACStateActive {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_RDACStateActive", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_StateOfEquipmentChanged {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_StateOfEquipmentChanged", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword", resourceCulture);
            }
        }

        public static string Enum_IncidentTypeDescription_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_IncidentTypeDescription_UserCreatedWithAdminRights", resourceCulture);
            }
        }

        public static string Enum_IncidentType_BlockedUserTriesToLogin {
            get {
                return ResourceManager.GetString("Enum_IncidentType_BlockedUserTriesToLogin", resourceCulture);
            }
        }

        public static string Enum_IncidentType_ChannelsAreBusy {
            get {
                return ResourceManager.GetString("Enum_IncidentType_ChannelsAreBusy", resourceCulture);
            }
        }

        public static string Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost {
            get {
                return ResourceManager.GetString("Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost", resourceCulture);
            }
        }

        public static string Enum_IncidentType_DatabaseWriteQueueOverflow {
            get {
                return ResourceManager.GetString("Enum_IncidentType_DatabaseWriteQueueOverflow", resourceCulture);
            }
        }

        public static string Enum_IncidentType_DiskSpaceIsRunningout {
            get {
                return ResourceManager.GetString("Enum_IncidentType_DiskSpaceIsRunningout", resourceCulture);
            }
        }

        public static string Enum_IncidentType_EquipmentDisconnectLongTime {
            get {
                return ResourceManager.GetString("Enum_IncidentType_EquipmentDisconnectLongTime", resourceCulture);
            }
        }

        public static string Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout {
            get {
                return ResourceManager.GetString("Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout", resourceCulture);
            }
        }

        public static string Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout {
            get {
                return ResourceManager.GetString("Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout", resourceCulture);
            }
        }

        public static string Enum_IncidentType_FrequentLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_IncidentType_FrequentLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_IncidentType_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_IncidentType_HighCPUUsage", resourceCulture);
            }
        }

        public static string Enum_IncidentType_HighMemoryUsage {
            get {
                return ResourceManager.GetString("Enum_IncidentType_HighMemoryUsage", resourceCulture);
            }
        }

        public static string Enum_IncidentType_LoginAttemptLimitExceeded {
            get {
                return ResourceManager.GetString("Enum_IncidentType_LoginAttemptLimitExceeded", resourceCulture);
            }
        }

        public static string Enum_IncidentType_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_IncidentType_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }

        public static string Enum_IncidentType_RDACHardwareFailure {
            get {
                return ResourceManager.GetString("Enum_IncidentType_RDACHardwareFailure", resourceCulture);
            }
        }

        public static string Enum_IncidentType_RDACSelectedEventsHappened {
            get {
                return ResourceManager.GetString("Enum_IncidentType_RDACSelectedEventsHappened", resourceCulture);
            }
        }

        public static string Enum_IncidentType_RDACStateActive {
            get {
                return ResourceManager.GetString("Enum_IncidentType_RDACStateActive", resourceCulture);
            }
        }

        public static string Enum_IncidentType_StateOfEquipmentChanged {
            get {
                return ResourceManager.GetString("Enum_IncidentType_StateOfEquipmentChanged", resourceCulture);
            }
        }

        public static string Enum_IncidentType_SwiftAgentInputOutputChanged {
            get {
                return ResourceManager.GetString("Enum_IncidentType_SwiftAgentInputOutputChanged", resourceCulture);
            }
        }

        public static string Enum_IncidentType_TryingToLogInWithWrongPassword {
            get {
                return ResourceManager.GetString("Enum_IncidentType_TryingToLogInWithWrongPassword", resourceCulture);
            }
        }

        public static string Enum_IncidentType_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_IncidentType_UserCreatedWithAdminRights", resourceCulture);
            }
        }

        public static string txtPeriodOfEmergenceFormat {
            get {
                return ResourceManager.GetString("txtPeriodOfEmergenceFormat", resourceCulture);
            }
        }

        public static string Enum_ReportFrequencyUsageStatusEnum_Activity {
            get {
                return ResourceManager.GetString("Enum_ReportFrequencyUsageStatusEnum_Activity", resourceCulture);
            }
        }

        public static string Enum_ReportFrequencyUsageStatusEnum_Connection {
            get {
                return ResourceManager.GetString("Enum_ReportFrequencyUsageStatusEnum_Connection", resourceCulture);
            }
        }

        public static string txtChooseNotifyProfile {
            get {
                return ResourceManager.GetString("txtChooseNotifyProfile", resourceCulture);
            }
        }

        public static string txtTenant {
            get {
                return ResourceManager.GetString("txtTenant", resourceCulture);
            }
        }

        public static string Enum_OAuthProviders_Gmail {
            get {
                return ResourceManager.GetString("Enum_OAuthProviders_Gmail", resourceCulture);
            }
        }

        public static string Enum_OAuthProviders_Office365 {
            get {
                return ResourceManager.GetString("Enum_OAuthProviders_Office365", resourceCulture);
            }
        }

        public static string Enum_Pop3AuthType_Anonymous {
            get {
                return ResourceManager.GetString("Enum_Pop3AuthType_Anonymous", resourceCulture);
            }
        }

        public static string Enum_Pop3AuthType_Login {
            get {
                return ResourceManager.GetString("Enum_Pop3AuthType_Login", resourceCulture);
            }
        }

        public static string Enum_Pop3AuthType_NTLM {
            get {
                return ResourceManager.GetString("Enum_Pop3AuthType_NTLM", resourceCulture);
            }
        }

        public static string Enum_Pop3AuthType_OAuth2 {
            get {
                return ResourceManager.GetString("Enum_Pop3AuthType_OAuth2", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_Anonymous {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_Anonymous", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_Auto {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_Auto", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_ClearText {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_ClearText", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_CramMd5 {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_CramMd5", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_Login {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_Login", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_NTLM {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_NTLM", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_OAuth2 {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_OAuth2", resourceCulture);
            }
        }

        public static string Enum_SmtpAuthType_Plain {
            get {
                return ResourceManager.GetString("Enum_SmtpAuthType_Plain", resourceCulture);
            }
        }

        public static string Enum_SmtpEncrypt_Explicit {
            get {
                return ResourceManager.GetString("Enum_SmtpEncrypt_Explicit", resourceCulture);
            }
        }

        public static string Enum_SmtpEncrypt_Implicit {
            get {
                return ResourceManager.GetString("Enum_SmtpEncrypt_Implicit", resourceCulture);
            }
        }

        public static string Enum_SmtpEncrypt_None {
            get {
                return ResourceManager.GetString("Enum_SmtpEncrypt_None", resourceCulture);
            }
        }

        public static string txtCalls {
            get {
                return ResourceManager.GetString("txtCalls", resourceCulture);
            }
        }

        public static string txtStates {
            get {
                return ResourceManager.GetString("txtStates", resourceCulture);
            }
        }

        public static string Email_AuthProvider {
            get {
                return ResourceManager.GetString("Email_AuthProvider", resourceCulture);
            }
        }

        public static string txt_im_Commented {
            get {
                return ResourceManager.GetString("txt_im_Commented", resourceCulture);
            }
        }

        public static string txtCommandPort {
            get {
                return ResourceManager.GetString("txtCommandPort", resourceCulture);
            }
        }

        public static string txtOnlyHealthConnection {
            get {
                return ResourceManager.GetString("txtOnlyHealthConnection", resourceCulture);
            }
        }

        public static string txtRssiLevelFrom {
            get {
                return ResourceManager.GetString("txtRssiLevelFrom", resourceCulture);
            }
        }

        public static string txtRssiLevelTo {
            get {
                return ResourceManager.GetString("txtRssiLevelTo", resourceCulture);
            }
        }

        public static string Topology_Tooltip_CenterWatchServer {
            get {
                return ResourceManager.GetString("Topology_Tooltip_CenterWatchServer", resourceCulture);
            }
        }

        public static string Topology_Tooltip_OriginalScale {
            get {
                return ResourceManager.GetString("Topology_Tooltip_OriginalScale", resourceCulture);
            }
        }

        public static string txt_im_history_emptyRecipients {
            get {
                return ResourceManager.GetString("txt_im_history_emptyRecipients", resourceCulture);
            }
        }
    }
}
