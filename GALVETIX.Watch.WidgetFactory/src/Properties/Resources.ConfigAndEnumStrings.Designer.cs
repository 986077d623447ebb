namespace GALVETIX.Watch.WidgetFactory.Properties {
    public partial class Resources {

        public static string DocCreatedOpen2 {
            get {
                return ResourceManager.GetString("DocCreatedOpen2", resourceCulture);
            }
        }

        public static string Hide {
            get {
                return ResourceManager.GetString("Hide", resourceCulture);
            }
        }

        public static string IncludeMisc {
            get {
                return ResourceManager.GetString("IncludeMisc", resourceCulture);
            }
        }

        public static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }

        public static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }

        public static string Misc {
            get {
                return ResourceManager.GetString("Misc", resourceCulture);
            }
        }

        public static string NA2 {
            get {
                return ResourceManager.GetString("NA2", resourceCulture);
            }
        }

        public static string AllDevices {
            get {
                return ResourceManager.GetString("AllDevices", resourceCulture);
            }
        }

        public static string AllUsers {
            get {
                return ResourceManager.GetString("AllUsers", resourceCulture);
            }
        }

        public static string Caption2 {
            get {
                return ResourceManager.GetString("Caption2", resourceCulture);
            }
        }

        public static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }

        public static string CheckTime {
            get {
                return ResourceManager.GetString("CheckTime", resourceCulture);
            }
        }

        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }

        public static string ClientStatus {
            get {
                return ResourceManager.GetString("ClientStatus", resourceCulture);
            }
        }

        public static string ColorCode {
            get {
                return ResourceManager.GetString("ColorCode", resourceCulture);
            }
        }

        public static string ConfirmationTime {
            get {
                return ResourceManager.GetString("ConfirmationTime", resourceCulture);
            }
        }

        public static string ConnectedNoRDACsupported {
            get {
                return ResourceManager.GetString("ConnectedNoRDACsupported", resourceCulture);
            }
        }

        public static string ConnectedRDACsupported {
            get {
                return ResourceManager.GetString("ConnectedRDACsupported", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string EmailGroup {
            get {
                return ResourceManager.GetString("EmailGroup", resourceCulture);
            }
        }

        public static string Emails {
            get {
                return ResourceManager.GetString("Emails", resourceCulture);
            }
        }

        public static string EnabledImap {
            get {
                return ResourceManager.GetString("EnabledImap", resourceCulture);
            }
        }

        public static string EnabledSmtp {
            get {
                return ResourceManager.GetString("EnabledSmtp", resourceCulture);
            }
        }

        public static string EstablishingConnection {
            get {
                return ResourceManager.GetString("EstablishingConnection", resourceCulture);
            }
        }

        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        public static string Filter2 {
            get {
                return ResourceManager.GetString("Filter2", resourceCulture);
            }
        }

        public static string Firmware {
            get {
                return ResourceManager.GetString("Firmware", resourceCulture);
            }
        }

        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }

        public static string imapPort {
            get {
                return ResourceManager.GetString("imapPort", resourceCulture);
            }
        }

        public static string imapServer {
            get {
                return ResourceManager.GetString("imapServer", resourceCulture);
            }
        }

        public static string imapUseSSL {
            get {
                return ResourceManager.GetString("imapUseSSL", resourceCulture);
            }
        }

        public static string IncludeSnmp {
            get {
                return ResourceManager.GetString("IncludeSnmp", resourceCulture);
            }
        }

        public static string IsLicensed {
            get {
                return ResourceManager.GetString("IsLicensed", resourceCulture);
            }
        }

        public static string Legend {
            get {
                return ResourceManager.GetString("Legend", resourceCulture);
            }
        }

        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NoDownloadedChannels {
            get {
                return ResourceManager.GetString("NoDownloadedChannels", resourceCulture);
            }
        }

        public static string NoItems {
            get {
                return ResourceManager.GetString("NoItems", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string ObjectnotSelected {
            get {
                return ResourceManager.GetString("ObjectnotSelected", resourceCulture);
            }
        }

        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        public static string Peer {
            get {
                return ResourceManager.GetString("Peer", resourceCulture);
            }
        }

        public static string PeerID {
            get {
                return ResourceManager.GetString("PeerID", resourceCulture);
            }
        }

        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }

        public static string Reload {
            get {
                return ResourceManager.GetString("Reload", resourceCulture);
            }
        }

        public static string RepeatersAndApps {
            get {
                return ResourceManager.GetString("RepeatersAndApps", resourceCulture);
            }
        }

        public static string RepeatersControllersAndSoftwareApplications {
            get {
                return ResourceManager.GetString("RepeatersControllersAndSoftwareApplications", resourceCulture);
            }
        }

        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }

        public static string RestoreDefaults {
            get {
                return ResourceManager.GetString("RestoreDefaults", resourceCulture);
            }
        }

        public static string RoIPGateways {
            get {
                return ResourceManager.GetString("RoIPGateways", resourceCulture);
            }
        }

        public static string RssiDbm {
            get {
                return ResourceManager.GetString("RssiDbm", resourceCulture);
            }
        }

        public static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }

        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string sAZ {
            get {
                return ResourceManager.GetString("sAZ", resourceCulture);
            }
        }

        public static string SelectAnItemForDetailedInformation {
            get {
                return ResourceManager.GetString("SelectAnItemForDetailedInformation", resourceCulture);
            }
        }

        public static string SelectedPreset {
            get {
                return ResourceManager.GetString("SelectedPreset", resourceCulture);
            }
        }

        public static string Sender {
            get {
                return ResourceManager.GetString("Sender", resourceCulture);
            }
        }

        public static string SendTestMessage {
            get {
                return ResourceManager.GetString("SendTestMessage", resourceCulture);
            }
        }

        public static string Sensors {
            get {
                return ResourceManager.GetString("Sensors", resourceCulture);
            }
        }

        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }

        public static string ShowPeersFromAllSystems {
            get {
                return ResourceManager.GetString("ShowPeersFromAllSystems", resourceCulture);
            }
        }

        public static string ShowSoftwarePeers {
            get {
                return ResourceManager.GetString("ShowSoftwarePeers", resourceCulture);
            }
        }

        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }

        public static string SmtpPort {
            get {
                return ResourceManager.GetString("SmtpPort", resourceCulture);
            }
        }

        public static string SmtpServer {
            get {
                return ResourceManager.GetString("SmtpServer", resourceCulture);
            }
        }

        public static string SmtpUseSSL {
            get {
                return ResourceManager.GetString("SmtpUseSSL", resourceCulture);
            }
        }

        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        public static string SystemCaption {
            get {
                return ResourceManager.GetString("SystemCaption", resourceCulture);
            }
        }

        public static string sZA {
            get {
                return ResourceManager.GetString("sZA", resourceCulture);
            }
        }

        public static string TextMessage2 {
            get {
                return ResourceManager.GetString("TextMessage2", resourceCulture);
            }
        }

        public static string Triggered {
            get {
                return ResourceManager.GetString("Triggered", resourceCulture);
            }
        }

        public static string Type2 {
            get {
                return ResourceManager.GetString("Type2", resourceCulture);
            }
        }

        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }

        public static string View1 {
            get {
                return ResourceManager.GetString("View1", resourceCulture);
            }
        }

        public static string WatermarkTextSearch2 {
            get {
                return ResourceManager.GetString("WatermarkTextSearch2", resourceCulture);
            }
        }

        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }

        public static string txt_user_not_set {
            get {
                return ResourceManager.GetString("txt_user_not_set", resourceCulture);
            }
        }

        public static string FindOnMap2 {
            get {
                return ResourceManager.GetString("FindOnMap2", resourceCulture);
            }
        }

        public static string HierarchyViewWidget_noObjectsInTree {
            get {
                return ResourceManager.GetString("HierarchyViewWidget_noObjectsInTree", resourceCulture);
            }
        }

        public static string Map_downloadTiles {
            get {
                return ResourceManager.GetString("Map_downloadTiles", resourceCulture);
            }
        }

        public static string Map_export {
            get {
                return ResourceManager.GetString("Map_export", resourceCulture);
            }
        }

        public static string Map_print {
            get {
                return ResourceManager.GetString("Map_print", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_Circular {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_Circular", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_Custom {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_Custom", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_MindMapTree {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_MindMapTree", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_OrgChart {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_OrgChart", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_Sugiyama {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_Sugiyama", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_TipOverTree {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_TipOverTree", resourceCulture);
            }
        }

        public static string Enum_LayoutKind_Tree {
            get {
                return ResourceManager.GetString("Enum_LayoutKind_Tree", resourceCulture);
            }
        }

        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Disconnected {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Disconnected", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Information {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Information", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Major {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Major", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Minor {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Minor", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Normal {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Normal", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_NotApplic {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_NotApplic", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_NotAvailable {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_NotAvailable", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Unknown {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Unknown", resourceCulture);
            }
        }

        public static string Enum_RdacAlarmStatus_Unlicensed {
            get {
                return ResourceManager.GetString("Enum_RdacAlarmStatus_Unlicensed", resourceCulture);
            }
        }

        public static string Print_header_HealthMonitor {
            get {
                return ResourceManager.GetString("Print_header_HealthMonitor", resourceCulture);
            }
        }

        public static string Alias {
            get {
                return ResourceManager.GetString("Alias", resourceCulture);
            }
        }

        public static string Bandwidth {
            get {
                return ResourceManager.GetString("Bandwidth", resourceCulture);
            }
        }

        public static string ChannelType {
            get {
                return ResourceManager.GetString("ChannelType", resourceCulture);
            }
        }

        public static string LinkType {
            get {
                return ResourceManager.GetString("LinkType", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }

        public static string NoLoadedChannels {
            get {
                return ResourceManager.GetString("NoLoadedChannels", resourceCulture);
            }
        }

        public static string NoRDACsupport {
            get {
                return ResourceManager.GetString("NoRDACsupport", resourceCulture);
            }
        }

        public static string NoRecordsText {
            get {
                return ResourceManager.GetString("NoRecordsText", resourceCulture);
            }
        }

        public static string ObjectToViewIsNotSelected {
            get {
                return ResourceManager.GetString("ObjectToViewIsNotSelected", resourceCulture);
            }
        }

        public static string OutputPower {
            get {
                return ResourceManager.GetString("OutputPower", resourceCulture);
            }
        }

        public static string RXFreq {
            get {
                return ResourceManager.GetString("RXFreq", resourceCulture);
            }
        }

        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }

        public static string TOT {
            get {
                return ResourceManager.GetString("TOT", resourceCulture);
            }
        }

        public static string TXFreq {
            get {
                return ResourceManager.GetString("TXFreq", resourceCulture);
            }
        }

        public static string TXPower {
            get {
                return ResourceManager.GetString("TXPower", resourceCulture);
            }
        }

        public static string Uptime {
            get {
                return ResourceManager.GetString("Uptime", resourceCulture);
            }
        }

        public static string VSWR {
            get {
                return ResourceManager.GetString("VSWR", resourceCulture);
            }
        }

        public static string FlyoutControl_LoadRssi {
            get {
                return ResourceManager.GetString("FlyoutControl_LoadRssi", resourceCulture);
            }
        }

        public static string FlyoutControl_PressLoadToGetNewData {
            get {
                return ResourceManager.GetString("FlyoutControl_PressLoadToGetNewData", resourceCulture);
            }
        }

        public static string txt_selectAlarmToShowDescr {
            get {
                return ResourceManager.GetString("txt_selectAlarmToShowDescr", resourceCulture);
            }
        }

        public static string txtAddMap2 {
            get {
                return ResourceManager.GetString("txtAddMap2", resourceCulture);
            }
        }

        public static string excInvalidTimeFilterStart {
            get {
                return ResourceManager.GetString("excInvalidTimeFilterStart", resourceCulture);
            }
        }

        public static string HierarchyViewWidget_noFoundObjectsInTree {
            get {
                return ResourceManager.GetString("HierarchyViewWidget_noFoundObjectsInTree", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_Master {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_Master", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_MNIS {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_MNIS", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_Peer {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_Peer", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_SwiftAgent {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_SwiftAgent", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_RalrenexEnterprise {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_RalrenexEnterprise", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_RalrenexEnterpriseAgent {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_RalrenexEnterpriseAgent", resourceCulture);
            }
        }

        public static string Enum_DeviceRole_Watch {
            get {
                return ResourceManager.GetString("Enum_DeviceRole_Watch", resourceCulture);
            }
        }

        public static string ColumnRole {
            get {
                return ResourceManager.GetString("ColumnRole", resourceCulture);
            }
        }

        public static string txt_btn_Archive {
            get {
                return ResourceManager.GetString("txt_btn_Archive", resourceCulture);
            }
        }

        public static string txt_btn_ArchiveAll {
            get {
                return ResourceManager.GetString("txt_btn_ArchiveAll", resourceCulture);
            }
        }

        public static string txt_header_Archive {
            get {
                return ResourceManager.GetString("txt_header_Archive", resourceCulture);
            }
        }

        public static string txt_header_ArchiveAll {
            get {
                return ResourceManager.GetString("txt_header_ArchiveAll", resourceCulture);
            }
        }

        public static string txt_message_Archive {
            get {
                return ResourceManager.GetString("txt_message_Archive", resourceCulture);
            }
        }

        public static string txt_message_ArchiveAll {
            get {
                return ResourceManager.GetString("txt_message_ArchiveAll", resourceCulture);
            }
        }

        public static string ReportingMode_Incidents {
            get {
                return ResourceManager.GetString("ReportingMode_Incidents", resourceCulture);
            }
        }

        public static string ReportingMode_Incidents_descr {
            get {
                return ResourceManager.GetString("ReportingMode_Incidents_descr", resourceCulture);
            }
        }

        public static string ReportingMode_Queued {
            get {
                return ResourceManager.GetString("ReportingMode_Queued", resourceCulture);
            }
        }

        public static string ReportingMode_Queued_descr {
            get {
                return ResourceManager.GetString("ReportingMode_Queued_descr", resourceCulture);
            }
        }

        public static string Map_ShowRssiRegionsTx {
            get {
                return ResourceManager.GetString("Map_ShowRssiRegionsTx", resourceCulture);
            }
        }

        public static string ReportingMode_ACPowerStability {
            get {
                return ResourceManager.GetString("ReportingMode_ACPowerStability", resourceCulture);
            }
        }

        public static string ReportingMode_ACPowerStability_descr {
            get {
                return ResourceManager.GetString("ReportingMode_ACPowerStability_descr", resourceCulture);
            }
        }

        public static string ReportingMode_RSSINoise {
            get {
                return ResourceManager.GetString("ReportingMode_RSSINoise", resourceCulture);
            }
        }

        public static string ReportingMode_RSSINoise_descr {
            get {
                return ResourceManager.GetString("ReportingMode_RSSINoise_descr", resourceCulture);
            }
        }

        public static string Enum_RssiType_Rx {
            get {
                return ResourceManager.GetString("Enum_RssiType_Rx", resourceCulture);
            }
        }

        public static string Enum_RssiType_RxAndTx {
            get {
                return ResourceManager.GetString("Enum_RssiType_RxAndTx", resourceCulture);
            }
        }

        public static string Enum_RssiType_Tx {
            get {
                return ResourceManager.GetString("Enum_RssiType_Tx", resourceCulture);
            }
        }

        public static string rxTooltip {
            get {
                return ResourceManager.GetString("rxTooltip", resourceCulture);
            }
        }

        public static string txTooltip {
            get {
                return ResourceManager.GetString("txTooltip", resourceCulture);
            }
        }

        public static string Cfg_Common_Ip {
            get {
                return ResourceManager.GetString("Cfg_Common_Ip", resourceCulture);
            }
        }

        public static string Cfg_CapMaxTC_PnIp {
            get {
                return ResourceManager.GetString("Cfg_CapMaxTC_PnIp", resourceCulture);
            }
        }

        public static string Cfg_CapMaxTc_ServicePort {
            get {
                return ResourceManager.GetString("Cfg_CapMaxTc_ServicePort", resourceCulture);
            }
        }

        public static string Cfg_Common_Name {
            get {
                return ResourceManager.GetString("Cfg_Common_Name", resourceCulture);
            }
        }

        public static string Cfg_Common_SiteId {
            get {
                return ResourceManager.GetString("Cfg_Common_SiteId", resourceCulture);
            }
        }

        public static string Cfg_Common_Test {
            get {
                return ResourceManager.GetString("Cfg_Common_Test", resourceCulture);
            }
        }

        public static string Cfg_Add_CapMaxTC {
            get {
                return ResourceManager.GetString("Cfg_Add_CapMaxTC", resourceCulture);
            }
        }

        public static string Cfg_Bridge {
            get {
                return ResourceManager.GetString("Cfg_Bridge", resourceCulture);
            }
        }

        public static string Cfg_Bridge_Cmd_Link {
            get {
                return ResourceManager.GetString("Cfg_Bridge_Cmd_Link", resourceCulture);
            }
        }

        public static string Cfg_Bridge_Cmd_UpdateSystems {
            get {
                return ResourceManager.GetString("Cfg_Bridge_Cmd_UpdateSystems", resourceCulture);
            }
        }

        public static string Cfg_Bridge_Info {
            get {
                return ResourceManager.GetString("Cfg_Bridge_Info", resourceCulture);
            }
        }

        public static string Cfg_Bridge_LinkStatus {
            get {
                return ResourceManager.GetString("Cfg_Bridge_LinkStatus", resourceCulture);
            }
        }

        public static string Cfg_Bridge_Server {
            get {
                return ResourceManager.GetString("Cfg_Bridge_Server", resourceCulture);
            }
        }

        public static string Cfg_Bridge_System {
            get {
                return ResourceManager.GetString("Cfg_Bridge_System", resourceCulture);
            }
        }

        public static string Cfg_CapMax_Interval {
            get {
                return ResourceManager.GetString("Cfg_CapMax_Interval", resourceCulture);
            }
        }

        public static string Cfg_CapMax_ListeningUDP {
            get {
                return ResourceManager.GetString("Cfg_CapMax_ListeningUDP", resourceCulture);
            }
        }

        public static string Cfg_CapMax_MainItems {
            get {
                return ResourceManager.GetString("Cfg_CapMax_MainItems", resourceCulture);
            }
        }

        public static string Cfg_CapMax_RedundantItems {
            get {
                return ResourceManager.GetString("Cfg_CapMax_RedundantItems", resourceCulture);
            }
        }

        public static string Cfg_CapMax_Status {
            get {
                return ResourceManager.GetString("Cfg_CapMax_Status", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_CapMax {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_CapMax", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_DataGateway {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_DataGateway", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_IPSite {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_IPSite", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_Lcp {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_Lcp", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_Peer {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_Peer", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_RFSite {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_RFSite", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_Site {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_Site", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_SwiftAgent {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_SwiftAgent", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_RalreNexEnterprise {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_RalreNexEnterprise", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_VRCGateway {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_VRCGateway", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Add_WatchPM {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_WatchPM", resourceCulture);
            }
        }

        public static string Cfg_Cmd_DefaultValue {
            get {
                return ResourceManager.GetString("Cfg_Cmd_DefaultValue", resourceCulture);
            }
        }

        public static string Cfg_Cmd_DisableSystem {
            get {
                return ResourceManager.GetString("Cfg_Cmd_DisableSystem", resourceCulture);
            }
        }

        public static string Cfg_Cmd_EnableSystem {
            get {
                return ResourceManager.GetString("Cfg_Cmd_EnableSystem", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Remove {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Remove", resourceCulture);
            }
        }

        public static string Cfg_Cmd_RemoveSystem {
            get {
                return ResourceManager.GetString("Cfg_Cmd_RemoveSystem", resourceCulture);
            }
        }

        public static string Cfg_Cmd_Save {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Save", resourceCulture);
            }
        }

        public static string Cfg_Cmd_TestConnection {
            get {
                return ResourceManager.GetString("Cfg_Cmd_TestConnection", resourceCulture);
            }
        }

        public static string Cfg_Cmd_UndoChanges {
            get {
                return ResourceManager.GetString("Cfg_Cmd_UndoChanges", resourceCulture);
            }
        }

        public static string Cfg_Common_Authenticationkey {
            get {
                return ResourceManager.GetString("Cfg_Common_Authenticationkey", resourceCulture);
            }
        }

        public static string Cfg_Common_Connection {
            get {
                return ResourceManager.GetString("Cfg_Common_Connection", resourceCulture);
            }
        }

        public static string Cfg_Common_IPAddress {
            get {
                return ResourceManager.GetString("Cfg_Common_IPAddress", resourceCulture);
            }
        }

        public static string Cfg_Common_Localport {
            get {
                return ResourceManager.GetString("Cfg_Common_Localport", resourceCulture);
            }
        }

        public static string Cfg_Common_MasterIPAddress {
            get {
                return ResourceManager.GetString("Cfg_Common_MasterIPAddress", resourceCulture);
            }
        }

        public static string Cfg_Common_MasterPeer {
            get {
                return ResourceManager.GetString("Cfg_Common_MasterPeer", resourceCulture);
            }
        }

        public static string Cfg_Common_MasterUDPPort {
            get {
                return ResourceManager.GetString("Cfg_Common_MasterUDPPort", resourceCulture);
            }
        }

        public static string Cfg_Common_Port {
            get {
                return ResourceManager.GetString("Cfg_Common_Port", resourceCulture);
            }
        }

        public static string Cfg_Common_SNMPID {
            get {
                return ResourceManager.GetString("Cfg_Common_SNMPID", resourceCulture);
            }
        }

        public static string Cfg_Common_SystemName {
            get {
                return ResourceManager.GetString("Cfg_Common_SystemName", resourceCulture);
            }
        }

        public static string Cfg_Common_SystemType {
            get {
                return ResourceManager.GetString("Cfg_Common_SystemType", resourceCulture);
            }
        }

        public static string Cfg_Common_RalreNexlocalport {
            get {
                return ResourceManager.GetString("Cfg_Common_RalreNexlocalport", resourceCulture);
            }
        }

        public static string Cfg_Common_RalreNexPeerID {
            get {
                return ResourceManager.GetString("Cfg_Common_RalreNexPeerID", resourceCulture);
            }
        }

        public static string Cfg_Gen_BasicPrivacyKeyID {
            get {
                return ResourceManager.GetString("Cfg_Gen_BasicPrivacyKeyID", resourceCulture);
            }
        }

        public static string Cfg_Gen_PrivacyType {
            get {
                return ResourceManager.GetString("Cfg_Gen_PrivacyType", resourceCulture);
            }
        }

        public static string Cfg_Gen_Privacy_SpecifyAlgorithm {
            get {
                return ResourceManager.GetString("Cfg_Gen_Privacy_SpecifyAlgorithm", resourceCulture);
            }
        }

        public static string Cfg_Gen_Privacy_SpecifyKeyId {
            get {
                return ResourceManager.GetString("Cfg_Gen_Privacy_SpecifyKeyId", resourceCulture);
            }
        }

        public static string Cfg_Gen_Privacy_SpecifyKeyName {
            get {
                return ResourceManager.GetString("Cfg_Gen_Privacy_SpecifyKeyName", resourceCulture);
            }
        }

        public static string Cfg_Gen_Privacy_SpecifyKeys {
            get {
                return ResourceManager.GetString("Cfg_Gen_Privacy_SpecifyKeys", resourceCulture);
            }
        }

        public static string Cfg_Gen_Privacy_Value {
            get {
                return ResourceManager.GetString("Cfg_Gen_Privacy_Value", resourceCulture);
            }
        }

        public static string Cfg_Gen_RalreNexServer {
            get {
                return ResourceManager.GetString("Cfg_Gen_RalreNexServer", resourceCulture);
            }
        }

        public static string Cfg_Health_Cmd_Import {
            get {
                return ResourceManager.GetString("Cfg_Health_Cmd_Import", resourceCulture);
            }
        }

        public static string Cfg_Health_Cmd_ImportAll {
            get {
                return ResourceManager.GetString("Cfg_Health_Cmd_ImportAll", resourceCulture);
            }
        }

        public static string Cfg_Health_Cmd_Reload {
            get {
                return ResourceManager.GetString("Cfg_Health_Cmd_Reload", resourceCulture);
            }
        }

        public static string Cfg_Health_Cmd_Test {
            get {
                return ResourceManager.GetString("Cfg_Health_Cmd_Test", resourceCulture);
            }
        }

        public static string Cfg_Health_Col_Imported {
            get {
                return ResourceManager.GetString("Cfg_Health_Col_Imported", resourceCulture);
            }
        }

        public static string Cfg_Health_Col_IPaddress {
            get {
                return ResourceManager.GetString("Cfg_Health_Col_IPaddress", resourceCulture);
            }
        }

        public static string Cfg_Health_Col_Name {
            get {
                return ResourceManager.GetString("Cfg_Health_Col_Name", resourceCulture);
            }
        }

        public static string Cfg_Health_EnterpriseInfo {
            get {
                return ResourceManager.GetString("Cfg_Health_EnterpriseInfo", resourceCulture);
            }
        }

        public static string Cfg_Health_ImportConfSettings {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportConfSettings", resourceCulture);
            }
        }
    }
}
