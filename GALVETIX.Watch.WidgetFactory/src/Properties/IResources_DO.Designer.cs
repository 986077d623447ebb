#pragma warning disable 1591

namespace GALVETIX.Watch.WidgetFactory.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO
    {
        
        string AnalysisMode_avgChannelsView {
            get;
        }
        
        string AnalysisMode_BlackoutReview {
            get;
        }
        
        string AnalysisMode_coverage {
            get;
        }
        
        string AnalysisMode_datariview {
            get;
        }
        
        string AnalysisMode_DiagEventViewer {
            get;
        }
        
        string AnalysisMode_ForSlots {
            get;
        }
        
        string AnalysisMode_groupTrafficSources {
            get;
        }
        
        string AnalysisMode_maxChannelsView {
            get;
        }
        
        string AnalysisMode_RSSI {
            get;
        }
        
        string AnalysisMode_RSSI_GPS {
            get;
        }
        
        string AnalysisMode_SystemOverview {
            get;
        }
        
        string AnalysisMode_trafficSources {
            get;
        }
        
        string ReportingMode_Blackout {
            get;
        }
        
        string Enum_RssiViewType_Peer {
            get;
        }
        
        string Enum_RssiViewType_Server {
            get;
        }
        
        string Enum_RssiViewType_Site {
            get;
        }
        
        string Enum_RssiViewType_System {
            get;
        }
        
        string label_dataCalls {
            get;
        }
        
        string label_voiceCalls {
            get;
        }
        
        string Message_TopologyConfirmLayoutDelete {
            get;
        }
        
        string Mode_Analys_BlackoutReview {
            get;
        }
        
        string AnalysisMode_ConcurrencyReview {
            get;
        }
        
        string AnalysisMode_UsageReview {
            get;
        }
        
        string PanelPeerInfo_dataCalls {
            get;
        }
        
        string PanelPeerInfo_id {
            get;
        }
        
        string PanelPeerInfo_ipaddress {
            get;
        }
        
        string PanelPeerInfo_IPSiteConnectCallSupport {
            get;
        }
        
        string PanelPeerInfo_LocalSiteCallSupportOnly {
            get;
        }
        
        string PanelPeerInfo_noCallSupport {
            get;
        }
        
        string PanelPeerInfo_port {
            get;
        }
        
        string PanelPeerInfo_RESERVED {
            get;
        }
        
        string PanelPeerInfo_services {
            get;
        }
        
        string PanelPeerInfo_site {
            get;
        }
        
        string PanelPeerInfo_slot {
            get;
        }
        
        string PanelPeerInfo_voiceCalls {
            get;
        }
        
        string RDACControl_statusbar_commandError {
            get;
        }
        
        string RDACControl_statusbar_successReload {
            get;
        }
        
        string RDACControl_statusbar_successreset {
            get;
        }
        
        string RDACControl_statusbar_successwrite {
            get;
        }
        
        string Report_NoDataMessage {
            get;
        }
        
        string Reporting_ActivityDuringBlackout {
            get;
        }
        
        string Reporting_AllChannelsBusyQty {
            get;
        }
        
        string Reporting_Blackouts_ActiveChannelsLegend {
            get;
        }
        
        string Reporting_Blackouts_DisconnectedChannelsLegend {
            get;
        }
        
        string Reporting_Blackouts_DurationLegend {
            get;
        }
        
        string Reporting_caption {
            get;
        }
        
        string Reporting_MaxRowLimitExceeded {
            get;
        }
        
        string Reporting_NoActivityDuringBlackout {
            get;
        }
        
        string Reporting_PrintHeader_Eventlog {
            get;
        }
        
        string Reporting_PrintHeader_ReportAllSystems {
            get;
        }
        
        string Reporting_PrintHeader_ReportSelectedSystems {
            get;
        }
        
        string ReportingMode_radiosActivity2 {
            get;
        }
        
        string ReportingMode_allData {
            get;
        }
        
        string ReportingMode_Events {
            get;
        }
        
        string ReportingMode_FrequencyUsage {
            get;
        }
        
        string ReportingMode_GPS {
            get;
        }
        
        string ReportingMode_groupActivity {
            get;
        }
        
        string ReportingMode_Rcm {
            get;
        }
        
        string ReportingMode_SMS {
            get;
        }
        
        string Reports_CantReceiveData {
            get;
        }
        
        string REPORTS_channelAvgUsageText {
            get;
        }
        
        string REPORTS_channelMaxUsageText {
            get;
        }
        
        string Reports_ChannelUsage {
            get;
        }
        
        string ReportingMode_DiagEvents {
            get;
        }
        
        string REPORTS_individualChannelsDiagramText {
            get;
        }
        
        string selectAlarm {
            get;
        }
        
        string selectStatus {
            get;
        }
        
        string text_Duration {
            get;
        }
        
        string text_Qty {
            get;
        }
        
        string Topology_CustomLayoutTooltip {
            get;
        }
        
        string TopologyBackground {
            get;
        }
        
        string TopologyHorizontalLayout {
            get;
        }
        
        string TopologyLabels {
            get;
        }
        
        string TopologyNoNodes {
            get;
        }
        
        string TopologyNoSelectedNodes {
            get;
        }
        
        string TopologyStandardColors {
            get;
        }
        
        string TopologyThemeColors {
            get;
        }
        
        string TopologyVerticalLayout {
            get;
        }
        
        string TreeToolbar_AddServer {
            get;
        }
        
        string txt_RssiTooltip_area {
            get;
        }
        
        string txt_RssiTooltip_color {
            get;
        }
        
        string txt_RssiTooltip_counts {
            get;
        }
        
        string txt_RssiTooltip_rssi {
            get;
        }
        
        string txt_RssiTooltip_system {
            get;
        }
        
        string txtEditIncident {
            get;
        }
        
        string txtEditMap2 {
            get;
        }
        
        string txtWorkflow {
            get;
        }
        
        string txtWorkflowIncident {
            get;
        }
        
        string txt_RssiTooltip_peer {
            get;
        }

        string txt_RssiTooltip_site {
            get;
        }

        string txtPrintMap {
            get;
        }

        string MonitoringMapRssiData {
            get;
        }
        
        string Add {
            get;
        }
        
        string AnalyticsWidget_CommandStoped {
            get;
        }
        
        string AnalyticsWidget_DataMissFilter {
            get;
        }
        
        string AnalyticsWidget_NoConnectionToServer {
            get;
        }
        
        string BackgroundColor {
            get;
        }
        
        string BeginEditMap {
            get;
        }
        
        string BorderColor {
            get;
        }
        
        string CannotContinueOrSave {
            get;
        }
        
        string Copy {
            get;
        }
        
        string Delete {
            get;
        }
        
        string Error2 {
            get;
        }
        
        string FeedListBox_License {
            get;
        }
        
        string FeedListBox_Offline {
            get;
        }
        
        string Header {
            get;
        }

        string HierarchyViewWidget_AutoActions {
            get;
        }

        string Icons {
            get;
        }
        
        string IncidentIMAssignVM_NotAssigned {
            get;
        }
        
        string LiveGrid_Clear {
            get;
        }
        
        string LiveGrid_Filter {
            get;
        }
        
        string LiveGrid_Group {
            get;
        }
        
        string LiveGrid_NoActivity {
            get;
        }
        
        string LiveGrid_Pause {
            get;
        }
        
        string LiveGrid_Reload {
            get;
        }
        
        string LiveGrid_Reset {
            get;
        }
        
        string LiveGrid_Start {
            get;
        }
        
        string Map_dataLicense {
            get;
        }
        
        string Map_NoDataToView {
            get;
        }
        
        string Map_ObjectNoData {
            get;
        }

        string Map_SetLocation {
            get;
        }
        
        string Map_SetLocationEditMode {
            get;
        }
        
        string NoData {
            get;
        }

        string PresetsControl_Test {
            get;
        }

        string PresetsControl_TextFor {
            get;
        }

        string SelectObject {
            get;
        }
        
        string ServerConnectionLost {
            get;
        }
        
        string ServerNotConnected {
            get;
        }
        
        string ServerNotFound {
            get;
        }
        
        string Settings {
            get;
        }

        string IconSize {
            get;
        }

        string SpecifyCircleRegion {
            get;
        }

        string SpecifyCircleRegionDesc {
            get;
        }
        
        string SpecifyPolylineRegion {
            get;
        }
        
        string SpecifyPolylineRegionDesc {
            get;
        }
        
        string Titles {
            get;
        }
        
        string LiveGrid_Duration {
            get;
        }
        
        string LiveGrid_Peer {
            get;
        }
        
        string LiveGrid_Protocol {
            get;
        }
        
        string LiveGrid_ReceivedFrom {
            get;
        }
        
        string LiveGrid_Site {
            get;
        }
        
        string LiveGrid_Slot {
            get;
        }
        
        string LiveGrid_Source {
            get;
        }
        
        string LiveGrid_SourceAlias {
            get;
        }
        
        string LiveGrid_System {
            get;
        }
        
        string LiveGrid_Target {
            get;
        }
        
        string LiveGrid_TargetAlias {
            get;
        }
        
        string LiveGrid_Type {
            get;
        }
        
        string Apply {
            get;
        }
        
        string Cancel2 {
            get;
        }
        
        string EmailGroups_Info {
            get;
        }
        
        string FeedListBox_ControlChannel {
            get;
        }
        
        string FeedListBox_Info {
            get;
        }
        
        string FeedListBox_NoLicense {
            get;
        }
        
        string FeedListBox_NoSlotToView {
            get;
        }
        
        string FeedListBox_percentFor {
            get;
        }
        
        string GroupBy {
            get;
        }
        
        string MapListComboBoxStyle_ManageMaps {
            get;
        }
        
        string MapListComboBoxStyle_Maps {
            get;
        }
        
        string MapListComboBoxStyle_NewMap {
            get;
        }
        
        string Map_SelectMap {
            get;
        }
        
        string Map_ShowIntersections {
            get;
        }
        
        string Map_ShowLabels {
            get;
        }
        
        string Map_ShowLoadedRssi {
            get;
        }
        
        string Map_ShowRetrAndSystems {
            get;
        }
        
        string Map_ShowRssiRegionsRx {
            get;
        }
        
        string Map_UseBackground {
            get;
        }
        
        string OnlineVoiceControl_Mute {
            get;
        }
        
        string OnlineVoiceControl_UnMute {
            get;
        }
        
        string RssiInfoPanel_Bad {
            get;
        }
        
        string RssiInfoPanel_Good {
            get;
        }
        
        string RssiInfoPanel_Level {
            get;
        }
        
        string Alarm {
            get;
        }
        
        string AnalysisMode_FrequencyUsage {
            get;
        }
        
        string AnalysisMode_trafficSources_duration {
            get;
        }
        
        string AnalysisMode_trafficSources_qty {
            get;
        }
        
        string AnalysisMode_BlackoutReview_descr {
            get;
        }
        
        string AnalysisMode_ConcurrencyReview_descr {
            get;
        }
        
        string AnalysisMode_datariview_descr {
            get;
        }
        
        string AnalysisMode_FrequencyUsage_descr {
            get;
        }
        
        string AnalysisMode_groupTrafficSources_descr {
            get;
        }
        
        string AnalysisMode_RSSI_descr {
            get;
        }
        
        string AnalysisMode_RSSI_GPS_descr {
            get;
        }
        
        string AnalysisMode_SystemOverview_descr {
            get;
        }
        
        string AnalysisMode_trafficSources_duration_descr {
            get;
        }
        
        string AnalysisMode_trafficSources_qty_descr {
            get;
        }
        
        string AnalysisMode_UsageReview_descr {
            get;
        }
        
        string ReportingMode_radiosActivity_descr {
            get;
        }
        
        string ReportingMode_allData_descr {
            get;
        }
        
        string ReportingMode_Blackout_descr {
            get;
        }
        
        string ReportingMode_DiagEvents_descr {
            get;
        }
        
        string ReportingMode_Events_descr {
            get;
        }
        
        string ReportingMode_FrequencyUsage_descr {
            get;
        }
        
        string ReportingMode_GPS_descr {
            get;
        }
        
        string ReportingMode_groupActivity_descr {
            get;
        }
        
        string ReportingMode_Rcm_descr {
            get;
        }
        
        string ReportingMode_SMS_descr {
            get;
        }
        
        string ApplyForAllTabs {
            get;
        }
        
        string Connect {
            get;
        }
        
        string CreatedBy {
            get;
        }
        
        string dBm2 {
            get;
        }
        
        string Disconnect {
            get;
        }
        
        string DocCreatedOpen2 {
            get;
        }
        
        string Hide {
            get;
        }
        
        string IncludeMisc {
            get;
        }
        
        string Latitude {
            get;
        }
        
        string Longitude {
            get;
        }
        
        string Misc {
            get;
        }
        
        string NA2 {
            get;
        }
        
        string AllDevices {
            get;
        }
        
        string AllUsers {
            get;
        }
        
        string Caption2 {
            get;
        }
        
        string Channel {
            get;
        }
        
        string CheckTime {
            get;
        }
        
        string Clear {
            get;
        }
        
        string ClientStatus {
            get;
        }
        
        string ColorCode {
            get;
        }
        
        string ConfirmationTime {
            get;
        }
        
        string ConnectedNoRDACsupported {
            get;
        }
        
        string ConnectedRDACsupported {
            get;
        }
        
        string Description {
            get;
        }
        
        string EmailGroup {
            get;
        }
        
        string Emails {
            get;
        }
        
        string EnabledImap {
            get;
        }
        
        string EnabledSmtp {
            get;
        }
        
        string EstablishingConnection {
            get;
        }
        
        string Export {
            get;
        }
        
        string Filter2 {
            get;
        }
        
        string Firmware {
            get;
        }
        
        string Group {
            get;
        }
        
        string imapPort {
            get;
        }
        
        string imapServer {
            get;
        }
        
        string imapUseSSL {
            get;
        }
        
        string IncludeSnmp {
            get;
        }
        
        string IsLicensed {
            get;
        }
        
        string Legend {
            get;
        }
        
        string Loading {
            get;
        }
        
        string Name {
            get;
        }
        
        string NoDownloadedChannels {
            get;
        }
        
        string NoItems {
            get;
        }
        
        string None {
            get;
        }
        
        string ObjectnotSelected {
            get;
        }
        
        string Password {
            get;
        }
        
        string Peer {
            get;
        }
        
        string PeerID {
            get;
        }
        
        string PleaseWait {
            get;
        }
        
        string Port {
            get;
        }
        
        string Reload {
            get;
        }
        
        string RepeatersAndApps {
            get;
        }
        
        string RepeatersControllersAndSoftwareApplications {
            get;
        }
        
        string Reset {
            get;
        }
        
        string RestoreDefaults {
            get;
        }
        
        string RoIPGateways {
            get;
        }
        
        string RssiDbm {
            get;
        }
        
        string Rules {
            get;
        }
        
        string Save {
            get;
        }
        
        string sAZ {
            get;
        }
        
        string SelectAnItemForDetailedInformation {
            get;
        }
        
        string SelectedPreset {
            get;
        }
        
        string Sender {
            get;
        }
        
        string SendTestMessage {
            get;
        }
        
        string Sensors {
            get;
        }
        
        string SerialNumber {
            get;
        }
        
        string ShowPeersFromAllSystems {
            get;
        }
        
        string ShowSoftwarePeers {
            get;
        }
        
        string Site {
            get;
        }
        
        string SmtpPort {
            get;
        }
        
        string SmtpServer {
            get;
        }
        
        string SmtpUseSSL {
            get;
        }
        
        string Status {
            get;
        }
        
        string SystemCaption {
            get;
        }
        
        string sZA {
            get;
        }
        
        string TextMessage2 {
            get;
        }
        
        string Triggered {
            get;
        }
        
        string Type2 {
            get;
        }
        
        string View {
            get;
        }
        
        string View1 {
            get;
        }
        
        string WatermarkTextSearch2 {
            get;
        }
        
        string Zone {
            get;
        }
        
        string txt_user_not_set {
            get;
        }
        
        string FindOnMap2 {
            get;
        }

        string HierarchyViewWidget_noObjectsInTree {
            get;
        }

        string Map_downloadTiles {
            get;
        }
        
        string Map_export {
            get;
        }

        string Map_print {
            get;
        }
        
        string Enum_LayoutKind_Circular {
            get;
        }
        
        string Enum_LayoutKind_Custom {
            get;
        }
        
        string Enum_LayoutKind_MindMapTree {
            get;
        }
        
        string Enum_LayoutKind_OrgChart {
            get;
        }
        
        string Enum_LayoutKind_Sugiyama {
            get;
        }
        
        string Enum_LayoutKind_TipOverTree {
            get;
        }
        
        string Enum_LayoutKind_Tree {
            get;
        }
        
        string Username {
            get;
        }
        
        string Enum_RdacAlarmStatus_Disconnected {
            get;
        }
        
        string Enum_RdacAlarmStatus_Information {
            get;
        }
        
        string Enum_RdacAlarmStatus_Major {
            get;
        }
        
        string Enum_RdacAlarmStatus_Minor {
            get;
        }
        
        string Enum_RdacAlarmStatus_Normal {
            get;
        }
        
        string Enum_RdacAlarmStatus_NotApplic {
            get;
        }
        
        string Enum_RdacAlarmStatus_NotAvailable {
            get;
        }
        
        string Enum_RdacAlarmStatus_Unknown {
            get;
        }
        
        string Enum_RdacAlarmStatus_Unlicensed {
            get;
        }
        
        string Print_header_HealthMonitor {
            get;
        }
        
        string Alias {
            get;
        }
        
        string Bandwidth {
            get;
        }
        
        string ChannelType {
            get;
        }
        
        string LinkType {
            get;
        }
        
        string Message {
            get;
        }
        
        string Model {
            get;
        }
        
        string NoLoadedChannels {
            get;
        }
        
        string NoRDACsupport {
            get;
        }
        
        string NoRecordsText {
            get;
        }
        
        string ObjectToViewIsNotSelected {
            get;
        }
        
        string OutputPower {
            get;
        }
        
        string RXFreq {
            get;
        }
        
        string Server {
            get;
        }
        
        string TOT {
            get;
        }
        
        string TXFreq {
            get;
        }
        
        string TXPower {
            get;
        }
        
        string Uptime {
            get;
        }
        
        string VSWR {
            get;
        }

        string FlyoutControl_LoadRssi {
            get;
        }

        string FlyoutControl_PressLoadToGetNewData {
            get;
        }
        
        string txt_selectAlarmToShowDescr {
            get;
        }
        
        string txtAddMap2 {
            get;
        }
        
        string excInvalidTimeFilterStart {
            get;
        }

        string HierarchyViewWidget_noFoundObjectsInTree {
            get;
        }
        
        string Enum_DeviceRole_Master {
            get;
        }
        
        string Enum_DeviceRole_MNIS {
            get;
        }
        
        string Enum_DeviceRole_Peer {
            get;
        }
        
        string Enum_DeviceRole_SwiftAgent {
            get;
        }
        
        string Enum_DeviceRole_RalrenexEnterprise {
            get;
        }
        
        string Enum_DeviceRole_RalrenexEnterpriseAgent {
            get;
        }
        
        string Enum_DeviceRole_Watch {
            get;
        }
        
        string ColumnRole {
            get;
        }

        string txt_btn_Archive {
            get;
        }
        string txt_btn_ArchiveAll {
            get;
        }

        string txt_header_Archive {
            get;
        }
        string txt_header_ArchiveAll {
            get;
        }

        string txt_message_Archive {
            get;
        }
        string txt_message_ArchiveAll {
            get;
        }
        
        string ReportingMode_Incidents {
            get;
        }
        
        string ReportingMode_Incidents_descr {
            get;
        }
        
        string ReportingMode_Queued {
            get;
        }
        
        string ReportingMode_Queued_descr {
            get;
        }

        string Map_ShowRssiRegionsTx {
            get;
        }
        
        string ReportingMode_ACPowerStability {
            get;
        }
        
        string ReportingMode_ACPowerStability_descr {
            get;
        }
        
        string ReportingMode_RSSINoise {
            get;
        }
        
        string ReportingMode_RSSINoise_descr {
            get;
        }
        
        string Enum_RssiType_Rx {
            get;
        }
        
        string Enum_RssiType_RxAndTx {
            get;
        }
        
        string Enum_RssiType_Tx {
            get;
        }
        
        string rxTooltip {
            get;
        }
        
        string txTooltip {
            get;
        }
        
        string Cfg_Common_Ip {
            get;
        }
        
        string Cfg_CapMaxTC_PnIp {
            get;
        }
        
        string Cfg_CapMaxTc_ServicePort {
            get;
        }
        
        string Cfg_Common_Name {
            get;
        }
        
        string Cfg_Common_SiteId {
            get;
        }
        
        string Cfg_Common_Test {
            get;
        }
        
        string Cfg_Add_CapMaxTC {
            get;
        }
        
        string Cfg_Bridge {
            get;
        }
        
        string Cfg_Bridge_Cmd_Link {
            get;
        }
        
        string Cfg_Bridge_Cmd_UpdateSystems {
            get;
        }
        
        string Cfg_Bridge_Info {
            get;
        }
        
        string Cfg_Bridge_LinkStatus {
            get;
        }
        
        string Cfg_Bridge_Server {
            get;
        }
        
        string Cfg_Bridge_System {
            get;
        }
        
        string Cfg_CapMax_Interval {
            get;
        }
        
        string Cfg_CapMax_ListeningUDP {
            get;
        }
        
        string Cfg_CapMax_MainItems {
            get;
        }
        
        string Cfg_CapMax_RedundantItems {
            get;
        }
        
        string Cfg_CapMax_Status {
            get;
        }

        string Cfg_Cmd_Add_CapMax {
            get;
        }

        string Cfg_Cmd_Add_DataGateway {
            get;
        }

        string Cfg_Cmd_Add_IPSite {
            get;
        }
        
        string Cfg_Cmd_Add_Lcp {
            get;
        }

        string Cfg_Cmd_Add_Peer {
            get;
        }

        string Cfg_Cmd_Add_RFSite {
            get;
        }

        string Cfg_Cmd_Add_Site {
            get;
        }

        string Cfg_Cmd_Add_SwiftAgent {
            get;
        }

        string Cfg_Cmd_Add_RalreNexEnterprise {
            get;
        }

        string Cfg_Cmd_Add_VRCGateway {
            get;
        }

        string Cfg_Cmd_Add_WatchPM {
            get;
        }
        
        string Cfg_Cmd_DefaultValue {
            get;
        }
        
        string Cfg_Cmd_DisableSystem {
            get;
        }
        
        string Cfg_Cmd_EnableSystem {
            get;
        }
        
        string Cfg_Cmd_Remove {
            get;
        }
        
        string Cfg_Cmd_RemoveSystem {
            get;
        }
        
        string Cfg_Cmd_Save {
            get;
        }
        
        string Cfg_Cmd_TestConnection {
            get;
        }
        
        string Cfg_Cmd_UndoChanges {
            get;
        }
        
        string Cfg_Common_Authenticationkey {
            get;
        }
        
        string Cfg_Common_Connection {
            get;
        }
        
        string Cfg_Common_IPAddress {
            get;
        }
        
        string Cfg_Common_Localport {
            get;
        }
        
        string Cfg_Common_MasterIPAddress {
            get;
        }
        
        string Cfg_Common_MasterPeer {
            get;
        }
        
        string Cfg_Common_MasterUDPPort {
            get;
        }
        
        string Cfg_Common_Port {
            get;
        }
        
        string Cfg_Common_SNMPID {
            get;
        }
        
        string Cfg_Common_SystemName {
            get;
        }
        
        string Cfg_Common_SystemType {
            get;
        }
        
        string Cfg_Common_RalreNexlocalport {
            get;
        }
        
        string Cfg_Common_RalreNexPeerID {
            get;
        }
        
        string Cfg_Gen_BasicPrivacyKeyID {
            get;
        }
        
        string Cfg_Gen_PrivacyType {
            get;
        }
        
        string Cfg_Gen_Privacy_SpecifyAlgorithm {
            get;
        }
        
        string Cfg_Gen_Privacy_SpecifyKeyId {
            get;
        }
        
        string Cfg_Gen_Privacy_SpecifyKeyName {
            get;
        }
        
        string Cfg_Gen_Privacy_SpecifyKeys {
            get;
        }
        
        string Cfg_Gen_Privacy_Value {
            get;
        }
        
        string Cfg_Gen_RalreNexServer {
            get;
        }
        
        string Cfg_Health_Cmd_Import {
            get;
        }
        
        string Cfg_Health_Cmd_ImportAll {
            get;
        }
        
        string Cfg_Health_Cmd_Reload {
            get;
        }
        
        string Cfg_Health_Cmd_Test {
            get;
        }
        
        string Cfg_Health_Col_Imported {
            get;
        }
        
        string Cfg_Health_Col_IPaddress {
            get;
        }
        
        string Cfg_Health_Col_Name {
            get;
        }
        
        string Cfg_Health_EnterpriseInfo {
            get;
        }
        
        string Cfg_Health_ImportConfSettings {
            get;
        }
        
        string Cfg_Health_RalreNexEnterprise {
            get;
        }
        
        string Cfg_Persistance_AddCallContact {
            get;
        }

        string Cfg_Persistance_AddCallContactsRange {
            get;
        }

        string Cfg_Persistance_Advanced {
            get;
        }
        
        string Cfg_Persistance_AllCall {
            get;
        }
        
        string Cfg_Persistance_AllChannelsBusyThreshold {
            get;
        }
        
        string Cfg_Persistance_AllowSync {
            get;
        }
        
        string Cfg_Persistance_CallContactID {
            get;
        }
        
        string Cfg_Persistance_Cmd_AddRange {
            get;
        }
        
        string Cfg_Persistance_Cmd_Delete {
            get;
        }

        string Cfg_Persistance_Cmd_Edit {
            get;
        }
        
        string Cfg_Persistance_Col_Enable {
            get;
        }
        
        string Cfg_Persistance_Col_Range {
            get;
        }
        
        string Cfg_Persistance_Col_ShowInConsole {
            get;
        }
        
        string Cfg_Persistance_Col_StoreData {
            get;
        }
        
        string Cfg_Persistance_Col_StoreVoice {
            get;
        }
        
        string Cfg_Persistance_DataStorage {
            get;
        }
        
        string Cfg_Persistance_EnableGroupFilter {
            get;
        }
        
        string Cfg_Persistance_EnablePrivateFilter {
            get;
        }
        
        string Cfg_Persistance_From {
            get;
        }
        
        string Cfg_Persistance_GroupCall {
            get;
        }
        
        string Cfg_Persistance_GroupIdRange {
            get;
        }
        
        string Cfg_Persistance_PrivateCall {
            get;
        }
        
        string Cfg_Persistance_RradioIdRange {
            get;
        }
        
        string Cfg_Persistance_ShowAllCall {
            get;
        }
        
        string Cfg_Persistance_StoreRCM {
            get;
        }
        
        string Cfg_Persistance_StoreVoiceAllCall {
            get;
        }
        
        string Cfg_Persistance_To {
            get;
        }
        
        string Cfg_Privacy_aes256 {
            get;
        }
        
        string Cfg_Privacy_aesPritatro {
            get;
        }
        
        string Cfg_Privacy_Algorithm {
            get;
        }
        
        string Cfg_Privacy_arc4 {
            get;
        }
        
        string Cfg_Privacy_Cmd_Delete {
            get;
        }
        
        string Cfg_Privacy_Cmd_Edit {
            get;
        }

        string Cfg_Privacy_Cmd_File {
            get;
        }

        string Cfg_Privacy_Cmd_LoadFromFile {
            get;
        }
        
        string Cfg_Privacy_Cmd_Newkey {
            get;
        }

        string Cfg_Privacy_Cmd_SaveToFile {
            get;
        }

        string Cfg_Privacy_KeyID {
            get;
        }
        
        string Cfg_Privacy_KeyName {
            get;
        }
        
        string Cfg_Privacy_KeyValue {
            get;
        }

        string Cfg_Swift_AudioFormat {
            get;
        }

        string Cfg_Swift_IgnoreVoiceData {
            get;
        }

        string Cfg_Swift_VoIPPort {
            get;
        }
        
        string Enum_PrivacyTypes_Basic {
            get;
        }

        string Enum_PrivacyTypes_Enhanced {
            get;
        }

        string Enum_PrivacyTypes_None {
            get;
        }
        
        string Cfg_CapMaxElement_BaseIP {
            get;
        }
        
        string Cfg_CapMaxElement_IP {
            get;
        }
        
        string Cfg_CapMaxElement_RouterIP {
            get;
        }
        
        string Cfg_CapMaxPeer_Alias {
            get;
        }
        
        string Cfg_CapMaxPeer_HostName {
            get;
        }
        
        string Cfg_CapMaxPeer_PeerId {
            get;
        }
        
        string Cfg_Cmd_TestListeningPort {
            get;
        }
        
        string Cfg_Common_General {
            get;
        }
        
        string Cfg_Health_Yes {
            get;
        }
        
        string Cfg_Persistance_Cmd_GroupRange {
            get;
        }
        
        string Cfg_Persistance_Cmd_SpecifiedGroup {
            get;
        }
        
        string Cfg_Privacy {
            get;
        }
        
        string Dashboard_RadiosPerSite {
            get;
        }
        
        string Dashboard_RadiosPerGroup {
            get;
        }
        
        string Dashboard_PresenceNotifierOverview {
            get;
        }
        
        string Dashboard_Search {
            get;
        }
        
        string Dashboard_RadiosPerSitesHeader {
            get;
        }
        
        string Dashboard_RadiosPerGroupsHeader {
            get;
        }

        string Dashboard_TimeSpanFormatString {
            get;
        }
        
        string Dashboard_groupDetails {
            get;
        }
        
        string Dashboard_otherGroups {
            get;
        }
        
        string Dashboard_otherSites {
            get;
        }
        
        string Dashboard_siteDetails {
            get;
        }
        
        string Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader {
            get;
        }
        
        string Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess {
            get;
        }
        
        string Cfg_Cmd_res_LoadEnterpriseSettingsHeader {
            get;
        }
        
        string Cfg_Cmd_res_LoadEnterpriseSettingsSuccess {
            get;
        }
        
        string Cfg_Cmd_res_TestConnectionHeader {
            get;
        }
        
        string Cfg_Cmd_res_TestConnectionSuccess {
            get;
        }
        
        string Cfg_Cmd_res_TestEnterpriseSettingHeader {
            get;
        }
        
        string Cfg_Cmd_res_TestEnterpriseSettingSuccess {
            get;
        }
        
        string Cfg_Confirm {
            get;
        }
        
        string Cfg_Info_Apply {
            get;
        }
        
        string Cfg_Info_ConfigurationNotChanged {
            get;
        }
        
        string Cfg_Info_Header {
            get;
        }
        
        string Cfg_Info_InitWidget {
            get;
        }
        
        string Dashboard_SystemItemsCount {
            get;
        }
        
        string Dashboard_major {
            get;
        }
        
        string Dashboard_minor {
            get;
        }
        
        string Dashboard_normal {
            get;
        }
        
        string Dashboard_offline {
            get;
        }
        
        string Dashboard_totalItems {
            get;
        }
        
        string Dashboard_normalItems {
            get;
        }
        
        string Dashboard_offlineItems {
            get;
        }
        
        string Cfg_Cmd_Add_CapacityPlus {
            get;
        }
        
        string Dashboard_group {
            get;
        }
        
        string Cfg_CapMaxTc_LocalPort {
            get;
        }
        
        string Dashboard_fileName {
            get;
        }
        
        string Dashboard_cActiveCalls {
            get;
        }
        
        string Dashboard_cControllers {
            get;
        }
        
        string Dashboard_cOnline {
            get;
        }
        
        string Dashboard_cQueuedCalls {
            get;
        }
        
        string Dashboard_cRadios {
            get;
        }
        
        string Dashboard_cRetrs {
            get;
        }
        
        string Dashboard_cSites {
            get;
        }
        
        string Cfg_Bridge_ContactCall_allGroups {
            get;
        }
        
        string Cfg_Bridge_ContactCall_group {
            get;
        }
        
        string Cfg_Bridge_ContactCall_rangeGroups {
            get;
        }

        string Enum_FilterCriteria_AllowCallsFromSubscribers {
            get;
        }
        
        string Enum_FilterCriteria_AllowCallsOnGroups {
            get;
        }
        
        string Enum_FilterCriteria_AllowCallsToSubscribers {
            get;
        }
        
        string Enum_FilterCriteria_AllowInSystem {
            get;
        }
        
        string Enum_FilterCriteria_AllowStoreData {
            get;
        }
        
        string Enum_FilterCriteria_AllowStoreVoice {
            get;
        }
        
        string Cfg_ContactCall_allSubscribers {
            get;
        }
        
        string Cfg_ContactCall_rangeSubscribers {
            get;
        }
        
        string Cfg_Persistance_Allowed {
            get;
        }
        
        string Cfg_Persistance_Disallowed {
            get;
        }

        string Cfg_CapMaxTC_VrcIp {
            get;
        }
        
        string Cfg_CapMaxVrc_Encryption {
            get;
        }
        
        string Cfg_CapMaxDgw_Ip {
            get;
        }
        
        string Dashboard_redundant {
            get;
        }
        
        string Dashboard_unlicensed {
            get;
        }
        
        string Dashboard_majorItems {
            get;
        }
        
        string Dashboard_minorItems {
            get;
        }
        
        string Dashboard_redundancyItems {
            get;
        }
        
        string Dashboard_unlicensedItems {
            get;
        }
        
        string ModemTemperature {
            get;
        }
        
        string PATemperature {
            get;
        }
        
        string Cfg_Health_ImportAliases {
            get;
        }
        
        string Cfg_Health_Cmd_ReloadAliases {
            get;
        }
        
        string Cfg_Health_ImportAliases_import {
            get;
        }
        
        string Cfg_Health_ImportAliases_info {
            get;
        }
        
        string Cfg_Health_ImportAliases_totalGroups {
            get;
        }
        
        string Cfg_Health_ImportAliases_totalRadios {
            get;
        }
        
        string ImportAliasesMessageBox_details {
            get;
        }
        
        string ImportAliasesMessageBox_success {
            get;
        }
        
        string MessageBox_importGroups {
            get;
        }
        
        string MessageBox_importGroups_details {
            get;
        }
        
        string MessageBox_importRadios {
            get;
        }
        
        string MessageBox_importRadios_details {
            get;
        }
        
        string NotSelected {
            get;
        }
        
        string Cfg_Cmd_Add_Erdm {
            get;
        }
        
        string Cfg_AddCallContact {
            get;
        }
        
        string Cfg_AddCallContactRange {
            get;
        }
        
        string Cfg_AddPrivacyKey {
            get;
        }
        
        string Cfg_EditPrivacyKey {
            get;
        }
        
        string Cfg_Reset {
            get;
        }

        string Cfg_Reset_Desc {
            get;
        }
        
        string ConfigHealth_disabled {
            get;
        }

        string Cfg_Cmd_res_ImportEnterpriseSettingsHeader {
            get;
        }

        string MessageBox_conflictHeader {
            get;
        }

        string MessageBox_conflict {
            get;
        }
        
        string Configuration_agentRedNameFormat {
            get;
        }
        
        string Cfg_widget_apply {
            get;
        }
        
        string Cfg_widget_apply_tooltip {
            get;
        }
        
        string Cfg_widget_cancelAll {
            get;
        }
        
        string Cfg_widget_cancelAll_tooltip {
            get;
        }
        
        string Cfg_widget_edit {
            get;
        }
        
        string Cfg_widget_exit_tooltip {
            get;
        }
        
        string Cfg_widget_showSlots {
            get;
        }

        string DiscardCancelMessageBox_header {
            get;
        }

        string DiscardCancelMessageBox_text {
            get;
        }
        
        string Cfg_Cmd_CancelDelete {
            get;
        }
        
        string Cfg_ApplyCancel_header {
            get;
        }
        
        string Cfg_ApplyCancel_text {
            get;
        }
        
        string Cfg_Privacy_KeyNameEmpty {
            get;
        }
        
        string Cfg_Privacy_KeyValueEmpty {
            get;
        }
        
        string Cfg_SysGeneric_LoadPeers {
            get;
        }
        
        string Cfg_captureFail_header {
            get;
        }
        
        string Cfg_captureFail_text {
            get;
        }
        
        string Cfg_Privacy_NewKeyName {
            get;
        }
        
        string Cfg_Health_WatchInfo {
            get;
        }
        
        string Dashboard_cActiveCalls_tooltip {
            get;
        }
        
        string Dashboard_cControllers_tooltip {
            get;
        }
        
        string Dashboard_cOnline_tooltip {
            get;
        }
        
        string Dashboard_cQueuedCalls_tooltip {
            get;
        }
        
        string Dashboard_cRadios_tooltip {
            get;
        }
        
        string Dashboard_cRetrs_tooltip {
            get;
        }
        
        string Dashboard_cSites_tooltip {
            get;
        }
        
        string txt_ValidationError {
            get;
        }
        
        string Cfg_Common_WatchPMPort {
            get;
        }
        
        string Cfg_Cmd_SaveAndRestart {
            get;
        }
        
        string Dashboard_pleaseAddCapMax {
            get;
        }
        
        string Cfg_WatchPm_Port {
            get;
        }

        string Enum_LinkStatus_Empty {
            get;
        }

        string Enum_LinkStatus_Unknown {
            get;
        }

        string Enum_LinkStatus_Ok {
            get;
        }

        string Enum_LinkStatus_Warning {
            get;
        }

        string Enum_LinkStatus_Error {
            get;
        }

        string Enum_LinkStatus_Error_RemovedFromEnterprise {
            get;
        }

        string Enum_LinkStatus_Error_SystemTypeMismatch {
            get;
        }

        string Enum_LinkStatus_Error_Endpoint {
            get;
        }

        string Enum_LinkStatus_Warning_SystemDisabled {
            get;
        }

        string Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled {
            get;
        }

        string Enum_LinkStatus_Warning_CapMaxNoDgw {
            get;
        }

        string Enum_LinkStatus_Warning_CapMaxAllDgwDisabled {
            get;
        }

        string Enum_LinkStatus_Unknown_Unknown {
            get;
        }
    }
}
#pragma warning restore 1591
