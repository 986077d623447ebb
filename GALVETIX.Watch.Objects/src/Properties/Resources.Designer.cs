namespace GALVETIX.Watch.Objects.Properties {
    public partial class Resources {
        
        public static string NSC_SYS_CallAlertResponseSuccess {
            get {
                return ResourceManager.GetString("NSC_SYS_CallAlertResponseSuccess", resourceCulture);
            }
        }
        
        public static string NSC_SYS_CheckRadio {
            get {
                return ResourceManager.GetString("NSC_SYS_CheckRadio", resourceCulture);
            }
        }
        
        public static string NSC_SYS_CheckRadioRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_CheckRadioRequest", resourceCulture);
            }
        }
        
        public static string NSC_SYS_CheckRadioResponse {
            get {
                return ResourceManager.GetString("NSC_SYS_CheckRadioResponse", resourceCulture);
            }
        }
        
        public static string NSC_SYS_DeliveryConfirm {
            get {
                return ResourceManager.GetString("NSC_SYS_DeliveryConfirm", resourceCulture);
            }
        }
        
        public static string NSC_SYS_DisableRadioRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_DisableRadioRequest", resourceCulture);
            }
        }
        
        public static string NSC_SYS_DisableResponse {
            get {
                return ResourceManager.GetString("NSC_SYS_DisableResponse", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EmergencyAlarm {
            get {
                return ResourceManager.GetString("NSC_SYS_EmergencyAlarm", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EmergencyAlarmRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_EmergencyAlarmRequest", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EmergencyAlarmResponseFailure {
            get {
                return ResourceManager.GetString("NSC_SYS_EmergencyAlarmResponseFailure", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EmergencyAlarmResponseSuccess {
            get {
                return ResourceManager.GetString("NSC_SYS_EmergencyAlarmResponseSuccess", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EnableRadioRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_EnableRadioRequest", resourceCulture);
            }
        }
        
        public static string NSC_SYS_EnableRadioResponse {
            get {
                return ResourceManager.GetString("NSC_SYS_EnableRadioResponse", resourceCulture);
            }
        }
        
        public static string NSC_SYS_ICMP {
            get {
                return ResourceManager.GetString("NSC_SYS_ICMP", resourceCulture);
            }
        }
        
        public static string NSC_SYS_OTAP {
            get {
                return ResourceManager.GetString("NSC_SYS_OTAP", resourceCulture);
            }
        }
        
        public static string NSC_SYS_PrivateCallRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_PrivateCallRequest", resourceCulture);
            }
        }
        
        public static string NSC_SYS_PrivateCallResponseFailure {
            get {
                return ResourceManager.GetString("NSC_SYS_PrivateCallResponseFailure", resourceCulture);
            }
        }
        
        public static string NSC_SYS_PrivateCallResponseSuccess {
            get {
                return ResourceManager.GetString("NSC_SYS_PrivateCallResponseSuccess", resourceCulture);
            }
        }

        public static string NSC_SYS_RemoteMonitorRequest {
            get {
                return ResourceManager.GetString("NSC_SYS_RemoteMonitorRequest", resourceCulture);
            }
        }

        public static string NSC_SYS_RemoteMonitorResponseFailure {
            get {
                return ResourceManager.GetString("NSC_SYS_RemoteMonitorResponseFailure", resourceCulture);
            }
        }
        
        public static string NSC_SYS_RemoteMonitorResponseSuccess {
            get {
                return ResourceManager.GetString("NSC_SYS_RemoteMonitorResponseSuccess", resourceCulture);
            }
        }
        
        public static string NSC_SYS_SyncUndetect {
            get {
                return ResourceManager.GetString("NSC_SYS_SyncUndetect", resourceCulture);
            }
        }
        
        public static string NSC_TLM_AcknowledgementFailure {
            get {
                return ResourceManager.GetString("NSC_TLM_AcknowledgementFailure", resourceCulture);
            }
        }
        
        public static string NSC_TLM_AcknowledgementSuccess {
            get {
                return ResourceManager.GetString("NSC_TLM_AcknowledgementSuccess", resourceCulture);
            }
        }
        public static string NSC_TLM_AnnounceStatus {
            get {
                return ResourceManager.GetString("NSC_TLM_AnnounceStatus", resourceCulture);
            }
        }
        public static string NSC_TLM_AnnounceStatusWithText {
            get {
                return ResourceManager.GetString("NSC_TLM_AnnounceStatusWithText", resourceCulture);
            }
        }
        public static string NSC_TLM_Clear {
            get {
                return ResourceManager.GetString("NSC_TLM_Clear", resourceCulture);
            }
        }
        public static string NSC_TLM_Pulse {
            get {
                return ResourceManager.GetString("NSC_TLM_Pulse", resourceCulture);
            }
        }
        public static string NSC_TLM_QueryStatus {
            get {
                return ResourceManager.GetString("NSC_TLM_QueryStatus", resourceCulture);
            }
        }
        public static string NSC_TLM_QueryStatusResponse {
            get {
                return ResourceManager.GetString("NSC_TLM_QueryStatusResponse", resourceCulture);
            }
        }
        public static string NSC_TLM_Set {
            get {
                return ResourceManager.GetString("NSC_TLM_Set", resourceCulture);
            }
        }
        public static string NSC_TLM_Toggle {
            get {
                return ResourceManager.GetString("NSC_TLM_Toggle", resourceCulture);
            }
        }
        
        public static string NSC_TMS_AcknowledgementFailure {
            get {
                return ResourceManager.GetString("NSC_TMS_AcknowledgementFailure", resourceCulture);
            }
        }
        
        public static string NSC_TMS_AcknowledgementSuccess {
            get {
                return ResourceManager.GetString("NSC_TMS_AcknowledgementSuccess", resourceCulture);
            }
        }
        
        public static string NSC_TMS_ServiceAvailability {
            get {
                return ResourceManager.GetString("NSC_TMS_ServiceAvailability", resourceCulture);
            }
        }
        
        public static string NSC_TMS_TextMessage {
            get {
                return ResourceManager.GetString("NSC_TMS_TextMessage", resourceCulture);
            }
        }
        
        public static string NSC_SYS_Unknown {
            get {
                return ResourceManager.GetString("NSC_SYS_Unknown", resourceCulture);
            }
        }
        
        public static string NSC_SYS_XRC_Command {
            get {
                return ResourceManager.GetString("NSC_SYS_XRC_Command", resourceCulture);
            }
        }
        
        public static string NSC_XRT_OB_PacketData1 {
            get {
                return ResourceManager.GetString("NSC_XRT_OB_PacketData1", resourceCulture);
            }
        }
        
        public static string NSC_OB_XRT_PacketData10 {
            get {
                return ResourceManager.GetString("NSC_OB_XRT_PacketData10", resourceCulture);
            }
        }
        
        public static string NSC_OB_XRT_DeliveryGID {
            get {
                return ResourceManager.GetString("NSC_OB_XRT_DeliveryGID", resourceCulture);
            }
        }
        
        public static string NSC_OB_XRT_DeliveryUID {
            get {
                return ResourceManager.GetString("NSC_OB_XRT_DeliveryUID", resourceCulture);
            }
        }
        
        public static string NSC_OB_XRT_OBCdplg {
            get {
                return ResourceManager.GetString("NSC_OB_XRT_OBCdplg", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_EmerUpdate {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_EmerUpdate", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_OneTimeReq {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_OneTimeReq", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_ProtoVerReq {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_ProtoVerReq", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_StoreReq {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_StoreReq", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_StoreReq_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_StoreReq_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_UseStoredReq {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_UseStoredReq", resourceCulture);
            }
        }
        
        public static string NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed {
            get {
                return ResourceManager.GetString("NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed", resourceCulture);
            }
        }
        
        public static string NSC_XRT_SYS_DeRegistration {
            get {
                return ResourceManager.GetString("NSC_XRT_SYS_DeRegistration", resourceCulture);
            }
        }
        
        public static string NSC_XRT_SYS_EmergencyAlarm {
            get {
                return ResourceManager.GetString("NSC_XRT_SYS_EmergencyAlarm", resourceCulture);
            }
        }
        
        public static string NSC_XRT_SYS_Registration {
            get {
                return ResourceManager.GetString("NSC_XRT_SYS_Registration", resourceCulture);
            }
        }
        
        public static string NSC_GPS_SwiftV2_Emergency {
            get {
                return ResourceManager.GetString("NSC_GPS_SwiftV2_Emergency", resourceCulture);
            }
        }
        public static string NSC_SYS_CallAlert {
            get {
                return ResourceManager.GetString("NSC_SYS_CallAlert", resourceCulture);
            }
        }
        public static string NSC_SYS_RemoteMonitor {
            get {
                return ResourceManager.GetString("NSC_SYS_RemoteMonitor", resourceCulture);
            }
        }
        public static string NSC_SYS_DisableRadio {
            get {
                return ResourceManager.GetString("NSC_SYS_DisableRadio", resourceCulture);
            }
        }
        public static string NSC_SYS_EnableRadio {
            get {
                return ResourceManager.GetString("NSC_SYS_EnableRadio", resourceCulture);
            }
        }
        public static string NSC_GPS_CapMax {
            get {
                return ResourceManager.GetString("NSC_GPS_CapMax", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Accepted {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Accepted", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Granted {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Granted", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Grant_update {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Grant_update", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Invalid {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Invalid", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Queued {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Queued", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Rejected {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Rejected", resourceCulture);
            }
        }
        public static string NSC_SYS_Max_Success {
            get {
                return ResourceManager.GetString("NSC_SYS_Max_Success", resourceCulture);
            }
        }

        public static string AliasGroup {
            get {
                return ResourceManager.GetString("AliasGroup", resourceCulture);
            }
        }
        
        public static string AliasRadio {
            get {
                return ResourceManager.GetString("AliasRadio", resourceCulture);
            }
        }
        
        public static string ConfigNode_Enterprise {
            get {
                return ResourceManager.GetString("ConfigNode_Enterprise", resourceCulture);
            }
        }
        
        public static string Info_Peer {
            get {
                return ResourceManager.GetString("Info_Peer", resourceCulture);
            }
        }

        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_Ars {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Ars", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_Fs5000LocationService {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Fs5000LocationService", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_G5sRs232Service {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_G5sRs232Service", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_Gps {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Gps", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_IndoorKTerm {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_IndoorKTerm", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_IndoorKTermOverIp {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_IndoorKTermOverIp", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_Swift {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Swift", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_SwiftData {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_SwiftData", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_SwiftDataOverIp {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_SwiftDataOverIp", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_SwiftGprs {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_SwiftGprs", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_TallysmanSpriteService {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_TallysmanSpriteService", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_Tlm {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Tlm", resourceCulture);
            }
        }
        
        public static string Enum_ExtDeviceProtocol_Tms {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_Tms", resourceCulture);
            }
        }
        public static string Enum_ExtDeviceProtocol_ZebraPrinter {
            get {
                return ResourceManager.GetString("Enum_ExtDeviceProtocol_ZebraPrinter", resourceCulture);
            }
        }
        
        public static string Cfg_DataGW {
            get {
                return ResourceManager.GetString("Cfg_DataGW", resourceCulture);
            }
        }
        
        public static string Cfg_Default_ConnectPlusName {
            get {
                return ResourceManager.GetString("Cfg_Default_ConnectPlusName", resourceCulture);
            }
        }
        
        public static string Cfg_Default_MAXName {
            get {
                return ResourceManager.GetString("Cfg_Default_MAXName", resourceCulture);
            }
        }
        
        public static string Cfg_Default_RemoteStationName {
            get {
                return ResourceManager.GetString("Cfg_Default_RemoteStationName", resourceCulture);
            }
        }
        
        public static string Cfg_Default_RepeaterName {
            get {
                return ResourceManager.GetString("Cfg_Default_RepeaterName", resourceCulture);
            }
        }
        
        public static string Cfg_Default_XrcControllerName {
            get {
                return ResourceManager.GetString("Cfg_Default_XrcControllerName", resourceCulture);
            }
        }
        
        public static string Cfg_Info_Group {
            get {
                return ResourceManager.GetString("Cfg_Info_Group", resourceCulture);
            }
        }
        
        public static string Cfg_Info_Radio {
            get {
                return ResourceManager.GetString("Cfg_Info_Radio", resourceCulture);
            }
        }
        
        public static string Cfg_LicenseLimit_StationCount {
            get {
                return ResourceManager.GetString("Cfg_LicenseLimit_StationCount", resourceCulture);
            }
        }
        
        public static string Cfg_License_CountLimit {
            get {
                return ResourceManager.GetString("Cfg_License_CountLimit", resourceCulture);
            }
        }
        
        public static string Cfg_RFSite {
            get {
                return ResourceManager.GetString("Cfg_RFSite", resourceCulture);
            }
        }
        
        public static string Cfg_TrunkingController {
            get {
                return ResourceManager.GetString("Cfg_TrunkingController", resourceCulture);
            }
        }
        
        public static string Cfg_VoiceGW {
            get {
                return ResourceManager.GetString("Cfg_VoiceGW", resourceCulture);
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
        
        public static string Enum_Priority_Urgent {
            get {
                return ResourceManager.GetString("Enum_Priority_Urgent", resourceCulture);
            }
        }
        
        public static string Enum_Priority_High {
            get {
                return ResourceManager.GetString("Enum_Priority_High", resourceCulture);
            }
        }
        
        public static string Enum_Priority_Normal {
            get {
                return ResourceManager.GetString("Enum_Priority_Normal", resourceCulture);
            }
        }
        
        public static string Enum_Priority_Low {
            get {
                return ResourceManager.GetString("Enum_Priority_Low", resourceCulture);
            }
        }
        public static string Enum_EventType_LoginAttemptLimitExceeded {
            get {
                return ResourceManager.GetString("Enum_EventType_LoginAttemptLimitExceeded", resourceCulture);
            }
        }
        public static string Enum_EventType_TryingToLogInWithWrongPassword {
            get {
                return ResourceManager.GetString("Enum_EventType_TryingToLogInWithWrongPassword", resourceCulture);
            }
        }
        public static string Enum_EventType_BlockedUserTriesToLogin {
            get {
                return ResourceManager.GetString("Enum_EventType_BlockedUserTriesToLogin", resourceCulture);
            }
        }
        public static string Enum_EventType_ChannelsAreBusy {
            get {
                return ResourceManager.GetString("Enum_EventType_ChannelsAreBusy", resourceCulture);
            }
        }
        public static string Enum_EventType_ConnectionToEquipmentEstablishedOrLost {
            get {
                return ResourceManager.GetString("Enum_EventType_ConnectionToEquipmentEstablishedOrLost", resourceCulture);
            }
        }
        public static string Enum_EventType_DatabaseWriteQueueOverflow {
            get {
                return ResourceManager.GetString("Enum_EventType_DatabaseWriteQueueOverflow", resourceCulture);
            }
        }
        public static string Enum_EventType_DiskSpaceIsRunningout {
            get {
                return ResourceManager.GetString("Enum_EventType_DiskSpaceIsRunningout", resourceCulture);
            }
        }
        public static string Enum_EventType_FreeSpaceInTheDatabaseWarning {
            get {
                return ResourceManager.GetString("Enum_EventType_FreeSpaceInTheDatabaseWarning", resourceCulture);
            }
        }
        public static string Enum_EventType_FrequentLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_EventType_FrequentLossOfConnectionWithTheBase", resourceCulture);
            }
        }
        public static string Enum_EventType_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_EventType_HighCPUUsage", resourceCulture);
            }
        }
        public static string Enum_EventType_HighMemoryUsage {
            get {
                return ResourceManager.GetString("Enum_EventType_HighMemoryUsage", resourceCulture);
            }
        }
        public static string Enum_EventType_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_EventType_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }
        public static string Enum_EventType_RDACEvensHappened {
            get {
                return ResourceManager.GetString("Enum_EventType_RDACEvensHappened", resourceCulture);
            }
        }
        public static string Enum_EventType_RDACStateActive {
            get {
                return ResourceManager.GetString("Enum_EventType_RDACStateActive", resourceCulture);
            }
        }
        public static string Enum_EventType_TheStateEquipmentHasChanged {
            get {
                return ResourceManager.GetString("Enum_EventType_TheStateEquipmentHasChanged", resourceCulture);
            }
        }


        public static string Enum_EventType_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_EventType_UserCreatedWithAdminRights", resourceCulture);
            }
        }


        public static string Enum_EventType_FreeSpaceInTheDatabaseError {
            get {
                return ResourceManager.GetString("Enum_EventType_FreeSpaceInTheDatabaseError", resourceCulture);
            }
        }

        public static string Enum_IncidentType_EquipmentDisconnectLongTime
        {
            get
            {
                return ResourceManager.GetString("Enum_IncidentType_EquipmentDisconnectLongTime", resourceCulture);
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
        public static string Cfg_Default_HealthName {
            get {
                return ResourceManager.GetString("Cfg_Default_HealthName", resourceCulture);
            }
        }
        public static string txtConnections {
            get {
                return ResourceManager.GetString("txtConnections", resourceCulture);
            }
        }
        public static string txtMaster {
            get {
                return ResourceManager.GetString("txtMaster", resourceCulture);
            }
        }
        public static string txtMnis {
            get {
                return ResourceManager.GetString("txtMnis", resourceCulture);
            }
        }
        public static string txtPeer {
            get {
                return ResourceManager.GetString("txtPeer", resourceCulture);
            }
        }
        public static string txtRoipGateways {
            get {
                return ResourceManager.GetString("txtRoipGateways", resourceCulture);
            }
        }
        public static string txtSlaCritical {
            get {
                return ResourceManager.GetString("txtSlaCritical", resourceCulture);
            }
        }
        public static string txtSlaNonCriticalProblems {
            get {
                return ResourceManager.GetString("txtSlaNonCriticalProblems", resourceCulture);
            }
        }
        public static string txtSlaPartialFailure {
            get {
                return ResourceManager.GetString("txtSlaPartialFailure", resourceCulture);
            }
        }
        public static string txtSlaSecurityOrHardware {
            get {
                return ResourceManager.GetString("txtSlaSecurityOrHardware", resourceCulture);
            }
        }
        public static string txtSlot {
            get {
                return ResourceManager.GetString("txtSlot", resourceCulture);
            }
        }
        public static string txtWatchPeer {
            get {
                return ResourceManager.GetString("txtWatchPeer", resourceCulture);
            }
        }
        public static string txtYou {
            get {
                return ResourceManager.GetString("txtYou", resourceCulture);
            }
        }
        public static string ConfigItemAction_MoveToAllowed {
            get {
                return ResourceManager.GetString("ConfigItemAction_MoveToAllowed", resourceCulture);
            }
        }
        public static string ConfigItemAction_NewObject {
            get {
                return ResourceManager.GetString("ConfigItemAction_NewObject", resourceCulture);
            }
        }
        public static string ConfigItemAction_NewServer {
            get {
                return ResourceManager.GetString("ConfigItemAction_NewServer", resourceCulture);
            }
        }
        public static string ConfigItemAction_Notify {
            get {
                return ResourceManager.GetString("ConfigItemAction_Notify", resourceCulture);
            }
        }
        public static string ConfigItemAction_UnknownValue {
            get {
                return ResourceManager.GetString("ConfigItemAction_UnknownValue", resourceCulture);
            }
        }
        public static string exc_unknownConfFile {
            get {
                return ResourceManager.GetString("exc_unknownConfFile", resourceCulture);
            }
        }
        public static string Incident {
            get {
                return ResourceManager.GetString("Incident", resourceCulture);
            }
        }

        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        public static string watchEventType_unsupported {
            get {
                return ResourceManager.GetString("watchEventType_unsupported", resourceCulture);
            }
        }
        public static string StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent {
            get {
                return ResourceManager.GetString("StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent", resourceCulture);
            }
        }
        public static string StatusEvent_DatabaseWriteQueueOverflowEvent {
            get {
                return ResourceManager.GetString("StatusEvent_DatabaseWriteQueueOverflowEvent", resourceCulture);
            }
        }
        public static string StatusEvent_DiskSpaceIsRunningoutEvent {
            get {
                return ResourceManager.GetString("StatusEvent_DiskSpaceIsRunningoutEvent", resourceCulture);
            }
        }
        public static string StatusEvent_FreeSpaceInTheDatabaseErrorEvent {
            get {
                return ResourceManager.GetString("StatusEvent_FreeSpaceInTheDatabaseErrorEvent", resourceCulture);
            }
        }
        public static string StatusEvent_ChangedFreeSpaceTheDatabaseEvent {
            get {
                return ResourceManager.GetString("StatusEvent_ChangedFreeSpaceTheDatabaseEvent", resourceCulture);
            }
        }
        public static string StatusEvent_FrequentLossOfConnectionWithTheEvent {
            get {
                return ResourceManager.GetString("StatusEvent_FrequentLossOfConnectionWithTheEvent", resourceCulture);
            }
        }
        public static string StatusEvent_HighCpuUsageEvent {
            get {
                return ResourceManager.GetString("StatusEvent_HighCpuUsageEvent", resourceCulture);
            }
        }
        public static string StatusEvent_HighMemoryUsageEvent {
            get {
                return ResourceManager.GetString("StatusEvent_HighMemoryUsageEvent", resourceCulture);
            }
        }
        public static string StatusEvent_LoginAttemptLimitExceededEvent {
            get {
                return ResourceManager.GetString("StatusEvent_LoginAttemptLimitExceededEvent", resourceCulture);
            }
        }
        public static string StatusEvent_LoginDetectedEvent {
            get {
                return ResourceManager.GetString("StatusEvent_LoginDetectedEvent", resourceCulture);
            }
        }
        public static string StatusEvent_LongtermLossOfConnectionWithTheBaseEvent {
            get {
                return ResourceManager.GetString("StatusEvent_LongtermLossOfConnectionWithTheBaseEvent", resourceCulture);
            }
        }
        public static string StatusEvent_RDACEvensHappenedEvent {
            get {
                return ResourceManager.GetString("StatusEvent_RDACEvensHappenedEvent", resourceCulture);
            }
        }
        public static string StatusEvent_RdacStateActiveEvent {
            get {
                return ResourceManager.GetString("StatusEvent_RdacStateActiveEvent", resourceCulture);
            }
        }
        public static string StatusEvent_StateOfEquipmentHasChangedEvent {
            get {
                return ResourceManager.GetString("StatusEvent_StateOfEquipmentHasChangedEvent", resourceCulture);
            }
        }
        public static string StatusEvent_UserCreatedWithAdminRightsEvent {
            get {
                return ResourceManager.GetString("StatusEvent_UserCreatedWithAdminRightsEvent", resourceCulture);
            }
        }
        public static string StatusEvent_UserLoginBlockedArgs {
            get {
                return ResourceManager.GetString("StatusEvent_UserLoginBlockedArgs", resourceCulture);
            }
        }
        public static string StatusEvent_InputOutputChangedEvent {
            get {
                return ResourceManager.GetString("StatusEvent_InputOutputChangedEvent", resourceCulture);
            }
        }
    }
}
