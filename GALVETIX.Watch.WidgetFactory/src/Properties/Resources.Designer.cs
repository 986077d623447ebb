namespace GALVETIX.Watch.WidgetFactory.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public partial class Resources
    {
        static Resources()
        {
            localizationReader = new LocalizationReader();
            resourceCulture = new System.Globalization.CultureInfo("en");
            Instance = new Resources_DO();
            UpdateProperties();
        }

        internal Resources()
        {
        }

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new RM(localizationReader);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                if ((((object)(resourceCulture) == (object)(value)) == false))
                {
                    resourceCulture = value;

                    if (resourceCulture == null)
                        resourceCulture = System.Globalization.CultureInfo.InvariantCulture;

                    localizationReader.ChangeLocalizationSourceFile(string.Format(localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));

                    if(LocalizationCultureChangedEvent != null)
                        LocalizationCultureChangedEvent(value);

                    UpdateProperties();
                }
            }
        }

        public static IResources_DO Instance { get; private set; }


        internal const string localizationFileTemplate = "Settings\\lang.{0}.lxml";
        private static LocalizationReader localizationReader;
        public delegate void LocalizationCultureChangedDelegate(System.Globalization.CultureInfo value);
        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        public static string AnalysisMode_avgChannelsView {
            get { return ResourceManager.GetString("AnalysisMode_avgChannelsView", resourceCulture); }
        }

        public static string AnalysisMode_BlackoutReview {
            get { return ResourceManager.GetString("AnalysisMode_BlackoutReview", resourceCulture); }
        }

        public static string AnalysisMode_coverage {
            get { return ResourceManager.GetString("AnalysisMode_coverage", resourceCulture); }
        }

        public static string AnalysisMode_datariview {
            get { return ResourceManager.GetString("AnalysisMode_datariview", resourceCulture); }
        }

        public static string AnalysisMode_DiagEventViewer {
            get { return ResourceManager.GetString("AnalysisMode_DiagEventViewer", resourceCulture); }
        }

        public static string AnalysisMode_ForSlots {
            get { return ResourceManager.GetString("AnalysisMode_ForSlots", resourceCulture); }
        }

        public static string AnalysisMode_groupTrafficSources {
            get { return ResourceManager.GetString("AnalysisMode_groupTrafficSources", resourceCulture); }
        }

        public static string AnalysisMode_maxChannelsView {
            get { return ResourceManager.GetString("AnalysisMode_maxChannelsView", resourceCulture); }
        }

        public static string AnalysisMode_RSSI {
            get { return ResourceManager.GetString("AnalysisMode_RSSI", resourceCulture); }
        }

        public static string AnalysisMode_RSSI_GPS {
            get { return ResourceManager.GetString("AnalysisMode_RSSI_GPS", resourceCulture); }
        }

        public static string AnalysisMode_SystemOverview {
            get { return ResourceManager.GetString("AnalysisMode_SystemOverview", resourceCulture); }
        }

        public static string AnalysisMode_trafficSources {
            get { return ResourceManager.GetString("AnalysisMode_trafficSources", resourceCulture); }
        }

        public static string ReportingMode_Blackout {
            get { return ResourceManager.GetString("ReportingMode_Blackout", resourceCulture); }
        }

        public static string Enum_RssiViewType_Peer {
            get { return ResourceManager.GetString("Enum_RssiViewType_Peer", resourceCulture); }
        }

        public static string Enum_RssiViewType_Server {
            get { return ResourceManager.GetString("Enum_RssiViewType_Server", resourceCulture); }
        }

        public static string Enum_RssiViewType_Site {
            get { return ResourceManager.GetString("Enum_RssiViewType_Site", resourceCulture); }
        }

        public static string Enum_RssiViewType_System {
            get { return ResourceManager.GetString("Enum_RssiViewType_System", resourceCulture); }
        }

        public static string label_dataCalls {
            get { return ResourceManager.GetString("label_dataCalls", resourceCulture); }
        }

        public static string label_voiceCalls {
            get { return ResourceManager.GetString("label_voiceCalls", resourceCulture); }
        }

        public static string Message_TopologyConfirmLayoutDelete {
            get { return ResourceManager.GetString("Message_TopologyConfirmLayoutDelete", resourceCulture); }
        }

        public static string Mode_Analys_BlackoutReview {
            get { return ResourceManager.GetString("Mode_Analys_BlackoutReview", resourceCulture); }
        }

        public static string AnalysisMode_ConcurrencyReview {
            get { return ResourceManager.GetString("AnalysisMode_ConcurrencyReview", resourceCulture); }
        }

        public static string AnalysisMode_UsageReview {
            get { return ResourceManager.GetString("AnalysisMode_UsageReview", resourceCulture); }
        }

        public static string PanelPeerInfo_dataCalls {
            get { return ResourceManager.GetString("PanelPeerInfo_dataCalls", resourceCulture); }
        }

        public static string PanelPeerInfo_id {
            get { return ResourceManager.GetString("PanelPeerInfo_id", resourceCulture); }
        }

        public static string PanelPeerInfo_ipaddress {
            get { return ResourceManager.GetString("PanelPeerInfo_ipaddress", resourceCulture); }
        }

        public static string PanelPeerInfo_IPSiteConnectCallSupport {
            get { return ResourceManager.GetString("PanelPeerInfo_IPSiteConnectCallSupport", resourceCulture); }
        }

        public static string PanelPeerInfo_LocalSiteCallSupportOnly {
            get { return ResourceManager.GetString("PanelPeerInfo_LocalSiteCallSupportOnly", resourceCulture); }
        }

        public static string PanelPeerInfo_noCallSupport {
            get { return ResourceManager.GetString("PanelPeerInfo_noCallSupport", resourceCulture); }
        }

        public static string PanelPeerInfo_port {
            get { return ResourceManager.GetString("PanelPeerInfo_port", resourceCulture); }
        }

        public static string PanelPeerInfo_RESERVED {
            get { return ResourceManager.GetString("PanelPeerInfo_RESERVED", resourceCulture); }
        }

        public static string PanelPeerInfo_services {
            get { return ResourceManager.GetString("PanelPeerInfo_services", resourceCulture); }
        }

        public static string PanelPeerInfo_site {
            get { return ResourceManager.GetString("PanelPeerInfo_site", resourceCulture); }
        }

        public static string PanelPeerInfo_slot {
            get { return ResourceManager.GetString("PanelPeerInfo_slot", resourceCulture); }
        }

        public static string PanelPeerInfo_voiceCalls {
            get { return ResourceManager.GetString("PanelPeerInfo_voiceCalls", resourceCulture); }
        }

        public static string RDACControl_statusbar_commandError {
            get { return ResourceManager.GetString("RDACControl_statusbar_commandError", resourceCulture); }
        }

        public static string RDACControl_statusbar_successReload {
            get { return ResourceManager.GetString("RDACControl_statusbar_successReload", resourceCulture); }
        }

        public static string RDACControl_statusbar_successreset {
            get { return ResourceManager.GetString("RDACControl_statusbar_successreset", resourceCulture); }
        }

        public static string RDACControl_statusbar_successwrite {
            get { return ResourceManager.GetString("RDACControl_statusbar_successwrite", resourceCulture); }
        }

        public static string Report_NoDataMessage {
            get { return ResourceManager.GetString("Report_NoDataMessage", resourceCulture); }
        }

        public static string Reporting_ActivityDuringBlackout {
            get { return ResourceManager.GetString("Reporting_ActivityDuringBlackout", resourceCulture); }
        }

        public static string Reporting_AllChannelsBusyQty {
            get { return ResourceManager.GetString("Reporting_AllChannelsBusyQty", resourceCulture); }
        }

        public static string Reporting_Blackouts_ActiveChannelsLegend {
            get { return ResourceManager.GetString("Reporting_Blackouts_ActiveChannelsLegend", resourceCulture); }
        }

        public static string Reporting_Blackouts_DisconnectedChannelsLegend {
            get { return ResourceManager.GetString("Reporting_Blackouts_DisconnectedChannelsLegend", resourceCulture); }
        }

        public static string Reporting_Blackouts_DurationLegend {
            get { return ResourceManager.GetString("Reporting_Blackouts_DurationLegend", resourceCulture); }
        }

        public static string Reporting_caption {
            get { return ResourceManager.GetString("Reporting_caption", resourceCulture); }
        }

        public static string Reporting_MaxRowLimitExceeded {
            get { return ResourceManager.GetString("Reporting_MaxRowLimitExceeded", resourceCulture); }
        }

        public static string Reporting_NoActivityDuringBlackout {
            get { return ResourceManager.GetString("Reporting_NoActivityDuringBlackout", resourceCulture); }
        }

        public static string Reporting_PrintHeader_Eventlog {
            get { return ResourceManager.GetString("Reporting_PrintHeader_Eventlog", resourceCulture); }
        }

        public static string Reporting_PrintHeader_ReportAllSystems {
            get { return ResourceManager.GetString("Reporting_PrintHeader_ReportAllSystems", resourceCulture); }
        }

        public static string Reporting_PrintHeader_ReportSelectedSystems {
            get { return ResourceManager.GetString("Reporting_PrintHeader_ReportSelectedSystems", resourceCulture); }
        }

        public static string ReportingMode_radiosActivity2 {
            get { return ResourceManager.GetString("ReportingMode_radiosActivity2", resourceCulture); }
        }

        public static string ReportingMode_allData {
            get { return ResourceManager.GetString("ReportingMode_allData", resourceCulture); }
        }

        public static string ReportingMode_Events {
            get { return ResourceManager.GetString("ReportingMode_Events", resourceCulture); }
        }

        public static string ReportingMode_FrequencyUsage {
            get { return ResourceManager.GetString("ReportingMode_FrequencyUsage", resourceCulture); }
        }

        public static string ReportingMode_GPS {
            get { return ResourceManager.GetString("ReportingMode_GPS", resourceCulture); }
        }

        public static string ReportingMode_groupActivity {
            get { return ResourceManager.GetString("ReportingMode_groupActivity", resourceCulture); }
        }

        public static string ReportingMode_Rcm {
            get { return ResourceManager.GetString("ReportingMode_Rcm", resourceCulture); }
        }

        public static string ReportingMode_SMS {
            get { return ResourceManager.GetString("ReportingMode_SMS", resourceCulture); }
        }

        public static string Reports_CantReceiveData {
            get { return ResourceManager.GetString("Reports_CantReceiveData", resourceCulture); }
        }

        public static string REPORTS_channelAvgUsageText {
            get { return ResourceManager.GetString("REPORTS_channelAvgUsageText", resourceCulture); }
        }

        public static string REPORTS_channelMaxUsageText {
            get { return ResourceManager.GetString("REPORTS_channelMaxUsageText", resourceCulture); }
        }

        public static string Reports_ChannelUsage {
            get { return ResourceManager.GetString("Reports_ChannelUsage", resourceCulture); }
        }

        public static string ReportingMode_DiagEvents {
            get { return ResourceManager.GetString("ReportingMode_DiagEvents", resourceCulture); }
        }

        public static string REPORTS_individualChannelsDiagramText {
            get { return ResourceManager.GetString("REPORTS_individualChannelsDiagramText", resourceCulture); }
        }

        public static string selectAlarm {
            get { return ResourceManager.GetString("selectAlarm", resourceCulture); }
        }

        public static string selectStatus {
            get { return ResourceManager.GetString("selectStatus", resourceCulture); }
        }

        public static string text_Duration {
            get { return ResourceManager.GetString("text_Duration", resourceCulture); }
        }

        public static string text_Qty {
            get { return ResourceManager.GetString("text_Qty", resourceCulture); }
        }

        public static string Topology_CustomLayoutTooltip {
            get { return ResourceManager.GetString("Topology_CustomLayoutTooltip", resourceCulture); }
        }

        public static string TopologyBackground {
            get { return ResourceManager.GetString("TopologyBackground", resourceCulture); }
        }

        public static string TopologyHorizontalLayout {
            get { return ResourceManager.GetString("TopologyHorizontalLayout", resourceCulture); }
        }

        public static string TopologyLabels {
            get { return ResourceManager.GetString("TopologyLabels", resourceCulture); }
        }

        public static string TopologyNoNodes {
            get { return ResourceManager.GetString("TopologyNoNodes", resourceCulture); }
        }

        public static string TopologyNoSelectedNodes {
            get { return ResourceManager.GetString("TopologyNoSelectedNodes", resourceCulture); }
        }

        public static string TopologyStandardColors {
            get { return ResourceManager.GetString("TopologyStandardColors", resourceCulture); }
        }

        public static string TopologyThemeColors {
            get { return ResourceManager.GetString("TopologyThemeColors", resourceCulture); }
        }

        public static string TopologyVerticalLayout {
            get { return ResourceManager.GetString("TopologyVerticalLayout", resourceCulture); }
        }

        public static string TreeToolbar_AddServer {
            get { return ResourceManager.GetString("TreeToolbar_AddServer", resourceCulture); }
        }

        public static string txt_RssiTooltip_area {
            get { return ResourceManager.GetString("txt_RssiTooltip_area", resourceCulture); }
        }

        public static string txt_RssiTooltip_color {
            get { return ResourceManager.GetString("txt_RssiTooltip_color", resourceCulture); }
        }

        public static string txt_RssiTooltip_counts {
            get { return ResourceManager.GetString("txt_RssiTooltip_counts", resourceCulture); }
        }

        public static string txt_RssiTooltip_rssi {
            get { return ResourceManager.GetString("txt_RssiTooltip_rssi", resourceCulture); }
        }

        public static string txt_RssiTooltip_system {
            get { return ResourceManager.GetString("txt_RssiTooltip_system", resourceCulture); }
        }

        public static string txtEditIncident {
            get { return ResourceManager.GetString("txtEditIncident", resourceCulture); }
        }

        public static string txtEditMap2 {
            get { return ResourceManager.GetString("txtEditMap2", resourceCulture); }
        }

        public static string txtWorkflow {
            get { return ResourceManager.GetString("txtWorkflow", resourceCulture); }
        }

        public static string txtWorkflowIncident {
            get { return ResourceManager.GetString("txtWorkflowIncident", resourceCulture); }
        }

        public static string txt_RssiTooltip_peer {
            get { return ResourceManager.GetString("txt_RssiTooltip_peer", resourceCulture); }
        }

        public static string txt_RssiTooltip_site {
            get { return ResourceManager.GetString("txt_RssiTooltip_site", resourceCulture); }
        }

        public static string txtPrintMap {
            get { return ResourceManager.GetString("txtPrintMap", resourceCulture); }
        }

        public static string MonitoringMapRssiData {
            get { return ResourceManager.GetString("MonitoringMapRssiData", resourceCulture); }
        }

        public static string Add {
            get { return ResourceManager.GetString("Add", resourceCulture); }
        }

        public static string AnalyticsWidget_CommandStoped {
            get { return ResourceManager.GetString("AnalyticsWidget_CommandStoped", resourceCulture); }
        }

        public static string AnalyticsWidget_DataMissFilter {
            get { return ResourceManager.GetString("AnalyticsWidget_DataMissFilter", resourceCulture); }
        }

        public static string AnalyticsWidget_NoConnectionToServer {
            get { return ResourceManager.GetString("AnalyticsWidget_NoConnectionToServer", resourceCulture); }
        }

        public static string BackgroundColor {
            get { return ResourceManager.GetString("BackgroundColor", resourceCulture); }
        }

        public static string BeginEditMap {
            get { return ResourceManager.GetString("BeginEditMap", resourceCulture); }
        }

        public static string BorderColor {
            get { return ResourceManager.GetString("BorderColor", resourceCulture); }
        }

        public static string CannotContinueOrSave {
            get { return ResourceManager.GetString("CannotContinueOrSave", resourceCulture); }
        }

        public static string Copy {
            get { return ResourceManager.GetString("Copy", resourceCulture); }
        }

        public static string Delete {
            get { return ResourceManager.GetString("Delete", resourceCulture); }
        }

        public static string Error2 {
            get { return ResourceManager.GetString("Error2", resourceCulture); }
        }

        public static string FeedListBox_License {
            get { return ResourceManager.GetString("FeedListBox_License", resourceCulture); }
        }

        public static string FeedListBox_Offline {
            get { return ResourceManager.GetString("FeedListBox_Offline", resourceCulture); }
        }

        public static string Header {
            get { return ResourceManager.GetString("Header", resourceCulture); }
        }

        public static string HierarchyViewWidget_AutoActions {
            get { return ResourceManager.GetString("HierarchyViewWidget_AutoActions", resourceCulture); }
        }

        public static string Icons {
            get { return ResourceManager.GetString("Icons", resourceCulture); }
        }

        public static string IncidentIMAssignVM_NotAssigned {
            get { return ResourceManager.GetString("IncidentIMAssignVM_NotAssigned", resourceCulture); }
        }

        public static string LiveGrid_Clear {
            get { return ResourceManager.GetString("LiveGrid_Clear", resourceCulture); }
        }

        public static string LiveGrid_Filter {
            get { return ResourceManager.GetString("LiveGrid_Filter", resourceCulture); }
        }

        public static string LiveGrid_Group {
            get { return ResourceManager.GetString("LiveGrid_Group", resourceCulture); }
        }

        public static string LiveGrid_NoActivity {
            get { return ResourceManager.GetString("LiveGrid_NoActivity", resourceCulture); }
        }

        public static string LiveGrid_Pause {
            get { return ResourceManager.GetString("LiveGrid_Pause", resourceCulture); }
        }

        public static string LiveGrid_Reload {
            get { return ResourceManager.GetString("LiveGrid_Reload", resourceCulture); }
        }

        public static string LiveGrid_Reset {
            get { return ResourceManager.GetString("LiveGrid_Reset", resourceCulture); }
        }

        public static string LiveGrid_Start {
            get { return ResourceManager.GetString("LiveGrid_Start", resourceCulture); }
        }

        public static string Map_dataLicense {
            get { return ResourceManager.GetString("Map_dataLicense", resourceCulture); }
        }

        public static string Map_NoDataToView {
            get { return ResourceManager.GetString("Map_NoDataToView", resourceCulture); }
        }

        public static string Map_ObjectNoData {
            get { return ResourceManager.GetString("Map_ObjectNoData", resourceCulture); }
        }

        public static string Map_SetLocation {
            get { return ResourceManager.GetString("Map_SetLocation", resourceCulture); }
        }

        public static string Map_SetLocationEditMode {
            get { return ResourceManager.GetString("Map_SetLocationEditMode", resourceCulture); }
        }

        public static string NoData {
            get { return ResourceManager.GetString("NoData", resourceCulture); }
        }

        public static string PresetsControl_Test {
            get { return ResourceManager.GetString("PresetsControl_Test", resourceCulture); }
        }

        public static string PresetsControl_TextFor {
            get { return ResourceManager.GetString("PresetsControl_TextFor", resourceCulture); }
        }

        public static string SelectObject {
            get { return ResourceManager.GetString("SelectObject", resourceCulture); }
        }

        public static string ServerConnectionLost {
            get { return ResourceManager.GetString("ServerConnectionLost", resourceCulture); }
        }

        public static string ServerNotConnected {
            get { return ResourceManager.GetString("ServerNotConnected", resourceCulture); }
        }

        public static string ServerNotFound {
            get { return ResourceManager.GetString("ServerNotFound", resourceCulture); }
        }

        public static string Settings {
            get { return ResourceManager.GetString("Settings", resourceCulture); }
        }

        public static string IconSize {
            get { return ResourceManager.GetString("IconSize", resourceCulture); }
        }

        public static string SpecifyCircleRegion {
            get { return ResourceManager.GetString("SpecifyCircleRegion", resourceCulture); }
        }

        public static string SpecifyCircleRegionDesc {
            get { return ResourceManager.GetString("SpecifyCircleRegionDesc", resourceCulture); }
        }

        public static string SpecifyPolylineRegion {
            get { return ResourceManager.GetString("SpecifyPolylineRegion", resourceCulture); }
        }

        public static string SpecifyPolylineRegionDesc {
            get { return ResourceManager.GetString("SpecifyPolylineRegionDesc", resourceCulture); }
        }

        public static string Titles {
            get { return ResourceManager.GetString("Titles", resourceCulture); }
        }

        public static string LiveGrid_Duration {
            get { return ResourceManager.GetString("LiveGrid_Duration", resourceCulture); }
        }

        public static string LiveGrid_Peer {
            get { return ResourceManager.GetString("LiveGrid_Peer", resourceCulture); }
        }

        public static string LiveGrid_Protocol {
            get { return ResourceManager.GetString("LiveGrid_Protocol", resourceCulture); }
        }

        public static string LiveGrid_ReceivedFrom {
            get { return ResourceManager.GetString("LiveGrid_ReceivedFrom", resourceCulture); }
        }

        public static string LiveGrid_Site {
            get { return ResourceManager.GetString("LiveGrid_Site", resourceCulture); }
        }

        public static string LiveGrid_Slot {
            get { return ResourceManager.GetString("LiveGrid_Slot", resourceCulture); }
        }

        public static string LiveGrid_Source {
            get { return ResourceManager.GetString("LiveGrid_Source", resourceCulture); }
        }

        public static string LiveGrid_SourceAlias {
            get { return ResourceManager.GetString("LiveGrid_SourceAlias", resourceCulture); }
        }

        public static string LiveGrid_System {
            get { return ResourceManager.GetString("LiveGrid_System", resourceCulture); }
        }

        public static string LiveGrid_Target {
            get { return ResourceManager.GetString("LiveGrid_Target", resourceCulture); }
        }

        public static string LiveGrid_TargetAlias {
            get { return ResourceManager.GetString("LiveGrid_TargetAlias", resourceCulture); }
        }

        public static string LiveGrid_Type {
            get { return ResourceManager.GetString("LiveGrid_Type", resourceCulture); }
        }

        public static string Apply {
            get { return ResourceManager.GetString("Apply", resourceCulture); }
        }

        public static string Cancel2 {
            get { return ResourceManager.GetString("Cancel2", resourceCulture); }
        }

        public static string EmailGroups_Info {
            get { return ResourceManager.GetString("EmailGroups_Info", resourceCulture); }
        }

        public static string FeedListBox_ControlChannel {
            get { return ResourceManager.GetString("FeedListBox_ControlChannel", resourceCulture); }
        }

        public static string FeedListBox_Info {
            get { return ResourceManager.GetString("FeedListBox_Info", resourceCulture); }
        }

        public static string FeedListBox_NoLicense {
            get { return ResourceManager.GetString("FeedListBox_NoLicense", resourceCulture); }
        }

        public static string FeedListBox_NoSlotToView {
            get { return ResourceManager.GetString("FeedListBox_NoSlotToView", resourceCulture); }
        }

        public static string FeedListBox_percentFor {
            get { return ResourceManager.GetString("FeedListBox_percentFor", resourceCulture); }
        }

        public static string GroupBy {
            get { return ResourceManager.GetString("GroupBy", resourceCulture); }
        }

        public static string MapListComboBoxStyle_ManageMaps {
            get { return ResourceManager.GetString("MapListComboBoxStyle_ManageMaps", resourceCulture); }
        }

        public static string MapListComboBoxStyle_Maps {
            get { return ResourceManager.GetString("MapListComboBoxStyle_Maps", resourceCulture); }
        }

        public static string MapListComboBoxStyle_NewMap {
            get { return ResourceManager.GetString("MapListComboBoxStyle_NewMap", resourceCulture); }
        }

        public static string Map_SelectMap {
            get { return ResourceManager.GetString("Map_SelectMap", resourceCulture); }
        }

        public static string Map_ShowIntersections {
            get { return ResourceManager.GetString("Map_ShowIntersections", resourceCulture); }
        }

        public static string Map_ShowLabels {
            get { return ResourceManager.GetString("Map_ShowLabels", resourceCulture); }
        }

        public static string Map_ShowLoadedRssi {
            get { return ResourceManager.GetString("Map_ShowLoadedRssi", resourceCulture); }
        }

        public static string Map_ShowRetrAndSystems {
            get { return ResourceManager.GetString("Map_ShowRetrAndSystems", resourceCulture); }
        }

        public static string Map_ShowRssiRegionsRx {
            get { return ResourceManager.GetString("Map_ShowRssiRegionsRx", resourceCulture); }
        }

        public static string Map_UseBackground {
            get { return ResourceManager.GetString("Map_UseBackground", resourceCulture); }
        }

        public static string OnlineVoiceControl_Mute {
            get { return ResourceManager.GetString("OnlineVoiceControl_Mute", resourceCulture); }
        }

        public static string OnlineVoiceControl_UnMute {
            get { return ResourceManager.GetString("OnlineVoiceControl_UnMute", resourceCulture); }
        }

        public static string RssiInfoPanel_Bad {
            get { return ResourceManager.GetString("RssiInfoPanel_Bad", resourceCulture); }
        }

        public static string RssiInfoPanel_Good {
            get { return ResourceManager.GetString("RssiInfoPanel_Good", resourceCulture); }
        }

        public static string RssiInfoPanel_Level {
            get { return ResourceManager.GetString("RssiInfoPanel_Level", resourceCulture); }
        }

        public static string Alarm {
            get { return ResourceManager.GetString("Alarm", resourceCulture); }
        }

        public static string AnalysisMode_FrequencyUsage {
            get { return ResourceManager.GetString("AnalysisMode_FrequencyUsage", resourceCulture); }
        }

        public static string AnalysisMode_trafficSources_duration {
            get { return ResourceManager.GetString("AnalysisMode_trafficSources_duration", resourceCulture); }
        }

        public static string AnalysisMode_trafficSources_qty {
            get { return ResourceManager.GetString("AnalysisMode_trafficSources_qty", resourceCulture); }
        }

        public static string AnalysisMode_BlackoutReview_descr {
            get { return ResourceManager.GetString("AnalysisMode_BlackoutReview_descr", resourceCulture); }
        }

        public static string AnalysisMode_ConcurrencyReview_descr {
            get { return ResourceManager.GetString("AnalysisMode_ConcurrencyReview_descr", resourceCulture); }
        }

        public static string AnalysisMode_datariview_descr {
            get { return ResourceManager.GetString("AnalysisMode_datariview_descr", resourceCulture); }
        }

        public static string AnalysisMode_FrequencyUsage_descr {
            get { return ResourceManager.GetString("AnalysisMode_FrequencyUsage_descr", resourceCulture); }
        }

        public static string AnalysisMode_groupTrafficSources_descr {
            get { return ResourceManager.GetString("AnalysisMode_groupTrafficSources_descr", resourceCulture); }
        }

        public static string AnalysisMode_RSSI_descr {
            get { return ResourceManager.GetString("AnalysisMode_RSSI_descr", resourceCulture); }
        }

        public static string AnalysisMode_RSSI_GPS_descr {
            get { return ResourceManager.GetString("AnalysisMode_RSSI_GPS_descr", resourceCulture); }
        }

        public static string AnalysisMode_SystemOverview_descr {
            get { return ResourceManager.GetString("AnalysisMode_SystemOverview_descr", resourceCulture); }
        }

        public static string AnalysisMode_trafficSources_duration_descr {
            get { return ResourceManager.GetString("AnalysisMode_trafficSources_duration_descr", resourceCulture); }
        }

        public static string AnalysisMode_trafficSources_qty_descr {
            get { return ResourceManager.GetString("AnalysisMode_trafficSources_qty_descr", resourceCulture); }
        }

        public static string AnalysisMode_UsageReview_descr {
            get { return ResourceManager.GetString("AnalysisMode_UsageReview_descr", resourceCulture); }
        }

        public static string ReportingMode_radiosActivity_descr {
            get { return ResourceManager.GetString("ReportingMode_radiosActivity_descr", resourceCulture); }
        }

        public static string ReportingMode_allData_descr {
            get { return ResourceManager.GetString("ReportingMode_allData_descr", resourceCulture); }
        }

        public static string ReportingMode_Blackout_descr {
            get { return ResourceManager.GetString("ReportingMode_Blackout_descr", resourceCulture); }
        }

        public static string ReportingMode_DiagEvents_descr {
            get { return ResourceManager.GetString("ReportingMode_DiagEvents_descr", resourceCulture); }
        }

        public static string ReportingMode_Events_descr {
            get { return ResourceManager.GetString("ReportingMode_Events_descr", resourceCulture); }
        }

        public static string ReportingMode_FrequencyUsage_descr {
            get { return ResourceManager.GetString("ReportingMode_FrequencyUsage_descr", resourceCulture); }
        }

        public static string ReportingMode_GPS_descr {
            get { return ResourceManager.GetString("ReportingMode_GPS_descr", resourceCulture); }
        }

        public static string ReportingMode_groupActivity_descr {
            get { return ResourceManager.GetString("ReportingMode_groupActivity_descr", resourceCulture); }
        }

        public static string ReportingMode_Rcm_descr {
            get { return ResourceManager.GetString("ReportingMode_Rcm_descr", resourceCulture); }
        }

        public static string ReportingMode_SMS_descr {
            get { return ResourceManager.GetString("ReportingMode_SMS_descr", resourceCulture); }
        }

        public static string ApplyForAllTabs {
            get { return ResourceManager.GetString("ApplyForAllTabs", resourceCulture); }
        }

        public static string Connect {
            get { return ResourceManager.GetString("Connect", resourceCulture); }
        }

        public static string CreatedBy {
            get { return ResourceManager.GetString("CreatedBy", resourceCulture); }
        }

        public static string dBm2 {
            get { return ResourceManager.GetString("dBm2", resourceCulture); }
        }

        public static string Disconnect {
            get { return ResourceManager.GetString("Disconnect", resourceCulture); }
        }
    }
}
