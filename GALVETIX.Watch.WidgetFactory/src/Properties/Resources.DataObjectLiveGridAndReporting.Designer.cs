namespace GALVETIX.Watch.WidgetFactory.Properties {
    /// <summary>
    ///A strongly-typed resource class, for looking up localized strings, etc.
    ///Некоторые методы добавленны при помощи LocalizationTool2.
    ///</summary>
    public partial class Resources {
        
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged{
            public string AnalysisMode_RSSI {
                get {
                    return this._AnalysisMode_RSSI;
                }
                set {
                    this._AnalysisMode_RSSI = value;
                    this.OnPropertyChanged("AnalysisMode_RSSI");
                }
            }
            
            public string AnalysisMode_RSSI_GPS {
                get {
                    return this._AnalysisMode_RSSI_GPS;
                }
                set {
                    this._AnalysisMode_RSSI_GPS = value;
                    this.OnPropertyChanged("AnalysisMode_RSSI_GPS");
                }
            }
            
            public string AnalysisMode_SystemOverview {
                get {
                    return this._AnalysisMode_SystemOverview;
                }
                set {
                    this._AnalysisMode_SystemOverview = value;
                    this.OnPropertyChanged("AnalysisMode_SystemOverview");
                }
            }
            
            public string AnalysisMode_trafficSources {
                get {
                    return this._AnalysisMode_trafficSources;
                }
                set {
                    this._AnalysisMode_trafficSources = value;
                    this.OnPropertyChanged("AnalysisMode_trafficSources");
                }
            }
            
            public string ReportingMode_Blackout {
                get {
                    return this._ReportingMode_Blackout;
                }
                set {
                    this._ReportingMode_Blackout = value;
                    this.OnPropertyChanged("ReportingMode_Blackout");
                }
            }
            
            public string Enum_RssiViewType_Peer {
                get {
                    return this._Enum_RssiViewType_Peer;
                }
                set {
                    this._Enum_RssiViewType_Peer = value;
                    this.OnPropertyChanged("Enum_RssiViewType_Peer");
                }
            }
            
            public string Enum_RssiViewType_Server {
                get {
                    return this._Enum_RssiViewType_Server;
                }
                set {
                    this._Enum_RssiViewType_Server = value;
                    this.OnPropertyChanged("Enum_RssiViewType_Server");
                }
            }
            
            public string Enum_RssiViewType_Site {
                get {
                    return this._Enum_RssiViewType_Site;
                }
                set {
                    this._Enum_RssiViewType_Site = value;
                    this.OnPropertyChanged("Enum_RssiViewType_Site");
                }
            }
            
            public string Enum_RssiViewType_System {
                get {
                    return this._Enum_RssiViewType_System;
                }
                set {
                    this._Enum_RssiViewType_System = value;
                    this.OnPropertyChanged("Enum_RssiViewType_System");
                }
            }
            
            public string label_dataCalls {
                get {
                    return this._label_dataCalls;
                }
                set {
                    this._label_dataCalls = value;
                    this.OnPropertyChanged("label_dataCalls");
                }
            }
            
            public string label_voiceCalls {
                get {
                    return this._label_voiceCalls;
                }
                set {
                    this._label_voiceCalls = value;
                    this.OnPropertyChanged("label_voiceCalls");
                }
            }
            
            public string Message_TopologyConfirmLayoutDelete {
                get {
                    return this._Message_TopologyConfirmLayoutDelete;
                }
                set {
                    this._Message_TopologyConfirmLayoutDelete = value;
                    this.OnPropertyChanged("Message_TopologyConfirmLayoutDelete");
                }
            }
            
            public string Mode_Analys_BlackoutReview {
                get {
                    return this._Mode_Analys_BlackoutReview;
                }
                set {
                    this._Mode_Analys_BlackoutReview = value;
                    this.OnPropertyChanged("Mode_Analys_BlackoutReview");
                }
            }
            
            public string AnalysisMode_ConcurrencyReview {
                get {
                    return this._AnalysisMode_ConcurrencyReview;
                }
                set {
                    this._AnalysisMode_ConcurrencyReview = value;
                    this.OnPropertyChanged("AnalysisMode_ConcurrencyReview");
                }
            }
            
            public string AnalysisMode_UsageReview {
                get {
                    return this._AnalysisMode_UsageReview;
                }
                set {
                    this._AnalysisMode_UsageReview = value;
                    this.OnPropertyChanged("AnalysisMode_UsageReview");
                }
            }
            
            public string PanelPeerInfo_dataCalls {
                get {
                    return this._PanelPeerInfo_dataCalls;
                }
                set {
                    this._PanelPeerInfo_dataCalls = value;
                    this.OnPropertyChanged("PanelPeerInfo_dataCalls");
                }
            }
            
            public string PanelPeerInfo_id {
                get {
                    return this._PanelPeerInfo_id;
                }
                set {
                    this._PanelPeerInfo_id = value;
                    this.OnPropertyChanged("PanelPeerInfo_id");
                }
            }
            
            public string PanelPeerInfo_ipaddress {
                get {
                    return this._PanelPeerInfo_ipaddress;
                }
                set {
                    this._PanelPeerInfo_ipaddress = value;
                    this.OnPropertyChanged("PanelPeerInfo_ipaddress");
                }
            }
            
            public string PanelPeerInfo_IPSiteConnectCallSupport {
                get {
                    return this._PanelPeerInfo_IPSiteConnectCallSupport;
                }
                set {
                    this._PanelPeerInfo_IPSiteConnectCallSupport = value;
                    this.OnPropertyChanged("PanelPeerInfo_IPSiteConnectCallSupport");
                }
            }
            
            public string PanelPeerInfo_LocalSiteCallSupportOnly {
                get {
                    return this._PanelPeerInfo_LocalSiteCallSupportOnly;
                }
                set {
                    this._PanelPeerInfo_LocalSiteCallSupportOnly = value;
                    this.OnPropertyChanged("PanelPeerInfo_LocalSiteCallSupportOnly");
                }
            }
            
            public string PanelPeerInfo_noCallSupport {
                get {
                    return this._PanelPeerInfo_noCallSupport;
                }
                set {
                    this._PanelPeerInfo_noCallSupport = value;
                    this.OnPropertyChanged("PanelPeerInfo_noCallSupport");
                }
            }
            
            public string PanelPeerInfo_port {
                get {
                    return this._PanelPeerInfo_port;
                }
                set {
                    this._PanelPeerInfo_port = value;
                    this.OnPropertyChanged("PanelPeerInfo_port");
                }
            }
            
            public string PanelPeerInfo_RESERVED {
                get {
                    return this._PanelPeerInfo_RESERVED;
                }
                set {
                    this._PanelPeerInfo_RESERVED = value;
                    this.OnPropertyChanged("PanelPeerInfo_RESERVED");
                }
            }
            
            public string PanelPeerInfo_services {
                get {
                    return this._PanelPeerInfo_services;
                }
                set {
                    this._PanelPeerInfo_services = value;
                    this.OnPropertyChanged("PanelPeerInfo_services");
                }
            }
            
            public string PanelPeerInfo_site {
                get {
                    return this._PanelPeerInfo_site;
                }
                set {
                    this._PanelPeerInfo_site = value;
                    this.OnPropertyChanged("PanelPeerInfo_site");
                }
            }
            
            public string PanelPeerInfo_slot {
                get {
                    return this._PanelPeerInfo_slot;
                }
                set {
                    this._PanelPeerInfo_slot = value;
                    this.OnPropertyChanged("PanelPeerInfo_slot");
                }
            }
            
            public string PanelPeerInfo_voiceCalls {
                get {
                    return this._PanelPeerInfo_voiceCalls;
                }
                set {
                    this._PanelPeerInfo_voiceCalls = value;
                    this.OnPropertyChanged("PanelPeerInfo_voiceCalls");
                }
            }
            
            public string RDACControl_statusbar_commandError {
                get {
                    return this._RDACControl_statusbar_commandError;
                }
                set {
                    this._RDACControl_statusbar_commandError = value;
                    this.OnPropertyChanged("RDACControl_statusbar_commandError");
                }
            }
            
            public string RDACControl_statusbar_successReload {
                get {
                    return this._RDACControl_statusbar_successReload;
                }
                set {
                    this._RDACControl_statusbar_successReload = value;
                    this.OnPropertyChanged("RDACControl_statusbar_successReload");
                }
            }
            
            public string RDACControl_statusbar_successreset {
                get {
                    return this._RDACControl_statusbar_successreset;
                }
                set {
                    this._RDACControl_statusbar_successreset = value;
                    this.OnPropertyChanged("RDACControl_statusbar_successreset");
                }
            }
            
            public string RDACControl_statusbar_successwrite {
                get {
                    return this._RDACControl_statusbar_successwrite;
                }
                set {
                    this._RDACControl_statusbar_successwrite = value;
                    this.OnPropertyChanged("RDACControl_statusbar_successwrite");
                }
            }
            
            public string Report_NoDataMessage {
                get {
                    return this._Report_NoDataMessage;
                }
                set {
                    this._Report_NoDataMessage = value;
                    this.OnPropertyChanged("Report_NoDataMessage");
                }
            }
            
            public string Reporting_ActivityDuringBlackout {
                get {
                    return this._Reporting_ActivityDuringBlackout;
                }
                set {
                    this._Reporting_ActivityDuringBlackout = value;
                    this.OnPropertyChanged("Reporting_ActivityDuringBlackout");
                }
            }
            
            public string Reporting_AllChannelsBusyQty {
                get {
                    return this._Reporting_AllChannelsBusyQty;
                }
                set {
                    this._Reporting_AllChannelsBusyQty = value;
                    this.OnPropertyChanged("Reporting_AllChannelsBusyQty");
                }
            }
            
            public string Reporting_Blackouts_ActiveChannelsLegend {
                get {
                    return this._Reporting_Blackouts_ActiveChannelsLegend;
                }
                set {
                    this._Reporting_Blackouts_ActiveChannelsLegend = value;
                    this.OnPropertyChanged("Reporting_Blackouts_ActiveChannelsLegend");
                }
            }
            
            public string Reporting_Blackouts_DisconnectedChannelsLegend {
                get {
                    return this._Reporting_Blackouts_DisconnectedChannelsLegend;
                }
                set {
                    this._Reporting_Blackouts_DisconnectedChannelsLegend = value;
                    this.OnPropertyChanged("Reporting_Blackouts_DisconnectedChannelsLegend");
                }
            }
            
            public string Reporting_Blackouts_DurationLegend {
                get {
                    return this._Reporting_Blackouts_DurationLegend;
                }
                set {
                    this._Reporting_Blackouts_DurationLegend = value;
                    this.OnPropertyChanged("Reporting_Blackouts_DurationLegend");
                }
            }
            
            public string Reporting_caption {
                get {
                    return this._Reporting_caption;
                }
                set {
                    this._Reporting_caption = value;
                    this.OnPropertyChanged("Reporting_caption");
                }
            }
            
            public string Reporting_MaxRowLimitExceeded {
                get {
                    return this._Reporting_MaxRowLimitExceeded;
                }
                set {
                    this._Reporting_MaxRowLimitExceeded = value;
                    this.OnPropertyChanged("Reporting_MaxRowLimitExceeded");
                }
            }
            
            public string Reporting_NoActivityDuringBlackout {
                get {
                    return this._Reporting_NoActivityDuringBlackout;
                }
                set {
                    this._Reporting_NoActivityDuringBlackout = value;
                    this.OnPropertyChanged("Reporting_NoActivityDuringBlackout");
                }
            }
            
            public string Reporting_PrintHeader_Eventlog {
                get {
                    return this._Reporting_PrintHeader_Eventlog;
                }
                set {
                    this._Reporting_PrintHeader_Eventlog = value;
                    this.OnPropertyChanged("Reporting_PrintHeader_Eventlog");
                }
            }
            
            public string Reporting_PrintHeader_ReportAllSystems {
                get {
                    return this._Reporting_PrintHeader_ReportAllSystems;
                }
                set {
                    this._Reporting_PrintHeader_ReportAllSystems = value;
                    this.OnPropertyChanged("Reporting_PrintHeader_ReportAllSystems");
                }
            }
            
            public string Reporting_PrintHeader_ReportSelectedSystems {
                get {
                    return this._Reporting_PrintHeader_ReportSelectedSystems;
                }
                set {
                    this._Reporting_PrintHeader_ReportSelectedSystems = value;
                    this.OnPropertyChanged("Reporting_PrintHeader_ReportSelectedSystems");
                }
            }
            
            public string ReportingMode_radiosActivity2 {
                get {
                    return this._ReportingMode_radiosActivity2;
                }
                set {
                    this._ReportingMode_radiosActivity2 = value;
                    this.OnPropertyChanged("ReportingMode_radiosActivity2");
                }
            }
            
            public string ReportingMode_allData {
                get {
                    return this._ReportingMode_allData;
                }
                set {
                    this._ReportingMode_allData = value;
                    this.OnPropertyChanged("ReportingMode_allData");
                }
            }
            
            public string ReportingMode_Events {
                get {
                    return this._ReportingMode_Events;
                }
                set {
                    this._ReportingMode_Events = value;
                    this.OnPropertyChanged("ReportingMode_Events");
                }
            }
            
            public string ReportingMode_FrequencyUsage {
                get {
                    return this._ReportingMode_FrequencyUsage;
                }
                set {
                    this._ReportingMode_FrequencyUsage = value;
                    this.OnPropertyChanged("ReportingMode_FrequencyUsage");
                }
            }
            
            public string ReportingMode_GPS {
                get {
                    return this._ReportingMode_GPS;
                }
                set {
                    this._ReportingMode_GPS = value;
                    this.OnPropertyChanged("ReportingMode_GPS");
                }
            }
            
            public string ReportingMode_groupActivity {
                get {
                    return this._ReportingMode_groupActivity;
                }
                set {
                    this._ReportingMode_groupActivity = value;
                    this.OnPropertyChanged("ReportingMode_groupActivity");
                }
            }
            
            public string ReportingMode_Rcm {
                get {
                    return this._ReportingMode_Rcm;
                }
                set {
                    this._ReportingMode_Rcm = value;
                    this.OnPropertyChanged("ReportingMode_Rcm");
                }
            }
            
            public string ReportingMode_SMS {
                get {
                    return this._ReportingMode_SMS;
                }
                set {
                    this._ReportingMode_SMS = value;
                    this.OnPropertyChanged("ReportingMode_SMS");
                }
            }
            
            public string Reports_CantReceiveData {
                get {
                    return this._Reports_CantReceiveData;
                }
                set {
                    this._Reports_CantReceiveData = value;
                    this.OnPropertyChanged("Reports_CantReceiveData");
                }
            }
            
            public string REPORTS_channelAvgUsageText {
                get {
                    return this._REPORTS_channelAvgUsageText;
                }
                set {
                    this._REPORTS_channelAvgUsageText = value;
                    this.OnPropertyChanged("REPORTS_channelAvgUsageText");
                }
            }
            
            public string REPORTS_channelMaxUsageText {
                get {
                    return this._REPORTS_channelMaxUsageText;
                }
                set {
                    this._REPORTS_channelMaxUsageText = value;
                    this.OnPropertyChanged("REPORTS_channelMaxUsageText");
                }
            }
            
            public string Reports_ChannelUsage {
                get {
                    return this._Reports_ChannelUsage;
                }
                set {
                    this._Reports_ChannelUsage = value;
                    this.OnPropertyChanged("Reports_ChannelUsage");
                }
            }
            
            public string ReportingMode_DiagEvents {
                get {
                    return this._ReportingMode_DiagEvents;
                }
                set {
                    this._ReportingMode_DiagEvents = value;
                    this.OnPropertyChanged("ReportingMode_DiagEvents");
                }
            }
            
            public string REPORTS_individualChannelsDiagramText {
                get {
                    return this._REPORTS_individualChannelsDiagramText;
                }
                set {
                    this._REPORTS_individualChannelsDiagramText = value;
                    this.OnPropertyChanged("REPORTS_individualChannelsDiagramText");
                }
            }
            
            public string selectAlarm {
                get {
                    return this._selectAlarm;
                }
                set {
                    this._selectAlarm = value;
                    this.OnPropertyChanged("selectAlarm");
                }
            }
            
            public string selectStatus {
                get {
                    return this._selectStatus;
                }
                set {
                    this._selectStatus = value;
                    this.OnPropertyChanged("selectStatus");
                }
            }
            
            public string text_Duration {
                get {
                    return this._text_Duration;
                }
                set {
                    this._text_Duration = value;
                    this.OnPropertyChanged("text_Duration");
                }
            }
            
            public string text_Qty {
                get {
                    return this._text_Qty;
                }
                set {
                    this._text_Qty = value;
                    this.OnPropertyChanged("text_Qty");
                }
            }
            
            public string Topology_CustomLayoutTooltip {
                get {
                    return this._Topology_CustomLayoutTooltip;
                }
                set {
                    this._Topology_CustomLayoutTooltip = value;
                    this.OnPropertyChanged("Topology_CustomLayoutTooltip");
                }
            }
            
            public string TopologyBackground {
                get {
                    return this._TopologyBackground;
                }
                set {
                    this._TopologyBackground = value;
                    this.OnPropertyChanged("TopologyBackground");
                }
            }
            
            public string TopologyHorizontalLayout {
                get {
                    return this._TopologyHorizontalLayout;
                }
                set {
                    this._TopologyHorizontalLayout = value;
                    this.OnPropertyChanged("TopologyHorizontalLayout");
                }
            }
            
            public string TopologyLabels {
                get {
                    return this._TopologyLabels;
                }
                set {
                    this._TopologyLabels = value;
                    this.OnPropertyChanged("TopologyLabels");
                }
            }
            
            public string TopologyNoNodes {
                get {
                    return this._TopologyNoNodes;
                }
                set {
                    this._TopologyNoNodes = value;
                    this.OnPropertyChanged("TopologyNoNodes");
                }
            }
            
            public string TopologyNoSelectedNodes {
                get {
                    return this._TopologyNoSelectedNodes;
                }
                set {
                    this._TopologyNoSelectedNodes = value;
                    this.OnPropertyChanged("TopologyNoSelectedNodes");
                }
            }
            
            public string TopologyStandardColors {
                get {
                    return this._TopologyStandardColors;
                }
                set {
                    this._TopologyStandardColors = value;
                    this.OnPropertyChanged("TopologyStandardColors");
                }
            }
            
            public string TopologyThemeColors {
                get {
                    return this._TopologyThemeColors;
                }
                set {
                    this._TopologyThemeColors = value;
                    this.OnPropertyChanged("TopologyThemeColors");
                }
            }
            
            public string TopologyVerticalLayout {
                get {
                    return this._TopologyVerticalLayout;
                }
                set {
                    this._TopologyVerticalLayout = value;
                    this.OnPropertyChanged("TopologyVerticalLayout");
                }
            }
            
            public string TreeToolbar_AddServer {
                get {
                    return this._TreeToolbar_AddServer;
                }
                set {
                    this._TreeToolbar_AddServer = value;
                    this.OnPropertyChanged("TreeToolbar_AddServer");
                }
            }
            
            public string txt_RssiTooltip_area {
                get {
                    return this._txt_RssiTooltip_area;
                }
                set {
                    this._txt_RssiTooltip_area = value;
                    this.OnPropertyChanged("txt_RssiTooltip_area");
                }
            }
            
            public string txt_RssiTooltip_color {
                get {
                    return this._txt_RssiTooltip_color;
                }
                set {
                    this._txt_RssiTooltip_color = value;
                    this.OnPropertyChanged("txt_RssiTooltip_color");
                }
            }
            
            public string txt_RssiTooltip_counts {
                get {
                    return this._txt_RssiTooltip_counts;
                }
                set {
                    this._txt_RssiTooltip_counts = value;
                    this.OnPropertyChanged("txt_RssiTooltip_counts");
                }
            }
            
            public string txt_RssiTooltip_rssi {
                get {
                    return this._txt_RssiTooltip_rssi;
                }
                set {
                    this._txt_RssiTooltip_rssi = value;
                    this.OnPropertyChanged("txt_RssiTooltip_rssi");
                }
            }
            
            public string txt_RssiTooltip_system {
                get {
                    return this._txt_RssiTooltip_system;
                }
                set {
                    this._txt_RssiTooltip_system = value;
                    this.OnPropertyChanged("txt_RssiTooltip_system");
                }
            }
            
            public string txtEditIncident {
                get {
                    return this._txtEditIncident;
                }
                set {
                    this._txtEditIncident = value;
                    this.OnPropertyChanged("txtEditIncident");
                }
            }
            
            public string txtEditMap2 {
                get {
                    return this._txtEditMap2;
                }
                set {
                    this._txtEditMap2 = value;
                    this.OnPropertyChanged("txtEditMap2");
                }
            }
            
            public string txtWorkflow {
                get {
                    return this._txtWorkflow;
                }
                set {
                    this._txtWorkflow = value;
                    this.OnPropertyChanged("txtWorkflow");
                }
            }
            
            public string txtWorkflowIncident {
                get {
                    return this._txtWorkflowIncident;
                }
                set {
                    this._txtWorkflowIncident = value;
                    this.OnPropertyChanged("txtWorkflowIncident");
                }
            }
            
            public string txt_RssiTooltip_peer {
                get {
                    return this._txt_RssiTooltip_peer;
                }
                set {
                    this._txt_RssiTooltip_peer = value;
                    this.OnPropertyChanged("txt_RssiTooltip_peer");
                }
            }
            
            public string txt_RssiTooltip_site {
                get {
                    return this._txt_RssiTooltip_site;
                }
                set {
                    this._txt_RssiTooltip_site = value;
                    this.OnPropertyChanged("txt_RssiTooltip_site");
                }
            }
            
            public string txtPrintMap {
                get {
                    return this._txtPrintMap;
                }
                set {
                    this._txtPrintMap = value;
                    this.OnPropertyChanged("txtPrintMap");
                }
            }
            
            public string MonitoringMapRssiData {
                get {
                    return this._MonitoringMapRssiData;
                }
                set {
                    this._MonitoringMapRssiData = value;
                    this.OnPropertyChanged("MonitoringMapRssiData");
                }
            }
            
            public string Add {
                get {
                    return this._Add;
                }
                set {
                    this._Add = value;
                    this.OnPropertyChanged("Add");
                }
            }
            
            public string AnalyticsWidget_CommandStoped {
                get {
                    return this._AnalyticsWidget_CommandStoped;
                }
                set {
                    this._AnalyticsWidget_CommandStoped = value;
                    this.OnPropertyChanged("AnalyticsWidget_CommandStoped");
                }
            }
            
            public string AnalyticsWidget_DataMissFilter {
                get {
                    return this._AnalyticsWidget_DataMissFilter;
                }
                set {
                    this._AnalyticsWidget_DataMissFilter = value;
                    this.OnPropertyChanged("AnalyticsWidget_DataMissFilter");
                }
            }
            
            public string AnalyticsWidget_NoConnectionToServer {
                get {
                    return this._AnalyticsWidget_NoConnectionToServer;
                }
                set {
                    this._AnalyticsWidget_NoConnectionToServer = value;
                    this.OnPropertyChanged("AnalyticsWidget_NoConnectionToServer");
                }
            }
            
            public string BackgroundColor {
                get {
                    return this._BackgroundColor;
                }
                set {
                    this._BackgroundColor = value;
                    this.OnPropertyChanged("BackgroundColor");
                }
            }
            
            public string BeginEditMap {
                get {
                    return this._BeginEditMap;
                }
                set {
                    this._BeginEditMap = value;
                    this.OnPropertyChanged("BeginEditMap");
                }
            }
            
            public string BorderColor {
                get {
                    return this._BorderColor;
                }
                set {
                    this._BorderColor = value;
                    this.OnPropertyChanged("BorderColor");
                }
            }
            
            public string CannotContinueOrSave {
                get {
                    return this._CannotContinueOrSave;
                }
                set {
                    this._CannotContinueOrSave = value;
                    this.OnPropertyChanged("CannotContinueOrSave");
                }
            }
            
            public string Copy {
                get {
                    return this._Copy;
                }
                set {
                    this._Copy = value;
                    this.OnPropertyChanged("Copy");
                }
            }
            
            public string Delete {
                get {
                    return this._Delete;
                }
                set {
                    this._Delete = value;
                    this.OnPropertyChanged("Delete");
                }
            }
            
            public string Error2 {
                get {
                    return this._Error2;
                }
                set {
                    this._Error2 = value;
                    this.OnPropertyChanged("Error2");
                }
            }
            
            public string FeedListBox_License {
                get {
                    return this._FeedListBox_License;
                }
                set {
                    this._FeedListBox_License = value;
                    this.OnPropertyChanged("FeedListBox_License");
                }
            }
            
            public string FeedListBox_Offline {
                get {
                    return this._FeedListBox_Offline;
                }
                set {
                    this._FeedListBox_Offline = value;
                    this.OnPropertyChanged("FeedListBox_Offline");
                }
            }
            
            public string Header {
                get {
                    return this._Header;
                }
                set {
                    this._Header = value;
                    this.OnPropertyChanged("Header");
                }
            }
            
            public string HierarchyViewWidget_AutoActions {
                get {
                    return this._HierarchyViewWidget_AutoActions;
                }
                set {
                    this._HierarchyViewWidget_AutoActions = value;
                    this.OnPropertyChanged("HierarchyViewWidget_AutoActions");
                }
            }
            
            public string Icons {
                get {
                    return this._Icons;
                }
                set {
                    this._Icons = value;
                    this.OnPropertyChanged("Icons");
                }
            }
            
            public string IncidentIMAssignVM_NotAssigned {
                get {
                    return this._IncidentIMAssignVM_NotAssigned;
                }
                set {
                    this._IncidentIMAssignVM_NotAssigned = value;
                    this.OnPropertyChanged("IncidentIMAssignVM_NotAssigned");
                }
            }
            
            public string LiveGrid_Clear {
                get {
                    return this._LiveGrid_Clear;
                }
                set {
                    this._LiveGrid_Clear = value;
                    this.OnPropertyChanged("LiveGrid_Clear");
                }
            }
            
            public string LiveGrid_Filter {
                get {
                    return this._LiveGrid_Filter;
                }
                set {
                    this._LiveGrid_Filter = value;
                    this.OnPropertyChanged("LiveGrid_Filter");
                }
            }
            
            public string LiveGrid_Group {
                get {
                    return this._LiveGrid_Group;
                }
                set {
                    this._LiveGrid_Group = value;
                    this.OnPropertyChanged("LiveGrid_Group");
                }
            }
            
            public string LiveGrid_NoActivity {
                get {
                    return this._LiveGrid_NoActivity;
                }
                set {
                    this._LiveGrid_NoActivity = value;
                    this.OnPropertyChanged("LiveGrid_NoActivity");
                }
            }
            
            public string LiveGrid_Pause {
                get {
                    return this._LiveGrid_Pause;
                }
                set {
                    this._LiveGrid_Pause = value;
                    this.OnPropertyChanged("LiveGrid_Pause");
                }
            }
            
            public string LiveGrid_Reload {
                get {
                    return this._LiveGrid_Reload;
                }
                set {
                    this._LiveGrid_Reload = value;
                    this.OnPropertyChanged("LiveGrid_Reload");
                }
            }
            
            public string LiveGrid_Reset {
                get {
                    return this._LiveGrid_Reset;
                }
                set {
                    this._LiveGrid_Reset = value;
                    this.OnPropertyChanged("LiveGrid_Reset");
                }
            }
            
            public string LiveGrid_Start {
                get {
                    return this._LiveGrid_Start;
                }
                set {
                    this._LiveGrid_Start = value;
                    this.OnPropertyChanged("LiveGrid_Start");
                }
            }
            
            public string Map_dataLicense {
                get {
                    return this._Map_dataLicense;
                }
                set {
                    this._Map_dataLicense = value;
                    this.OnPropertyChanged("Map_dataLicense");
                }
            }
            
            public string Map_NoDataToView {
                get {
                    return this._Map_NoDataToView;
                }
                set {
                    this._Map_NoDataToView = value;
                    this.OnPropertyChanged("Map_NoDataToView");
                }
            }
            
            public string Map_ObjectNoData {
                get {
                    return this._Map_ObjectNoData;
                }
                set {
                    this._Map_ObjectNoData = value;
                    this.OnPropertyChanged("Map_ObjectNoData");
                }
            }
            
            public string Map_SetLocation {
                get {
                    return this._Map_SetLocation;
                }
                set {
                    this._Map_SetLocation = value;
                    this.OnPropertyChanged("Map_SetLocation");
                }
            }
            
            public string Map_SetLocationEditMode {
                get {
                    return this._Map_SetLocationEditMode;
                }
                set {
                    this._Map_SetLocationEditMode = value;
                    this.OnPropertyChanged("Map_SetLocationEditMode");
                }
            }
            
            public string NoData {
                get {
                    return this._NoData;
                }
                set {
                    this._NoData = value;
                    this.OnPropertyChanged("NoData");
                }
            }
            
            public string PresetsControl_Test {
                get {
                    return this._PresetsControl_Test;
                }
                set {
                    this._PresetsControl_Test = value;
                    this.OnPropertyChanged("PresetsControl_Test");
                }
            }
            
            public string PresetsControl_TextFor {
                get {
                    return this._PresetsControl_TextFor;
                }
                set {
                    this._PresetsControl_TextFor = value;
                    this.OnPropertyChanged("PresetsControl_TextFor");
                }
            }
            
            public string SelectObject {
                get {
                    return this._SelectObject;
                }
                set {
                    this._SelectObject = value;
                    this.OnPropertyChanged("SelectObject");
                }
            }
            
            public string ServerConnectionLost {
                get {
                    return this._ServerConnectionLost;
                }
                set {
                    this._ServerConnectionLost = value;
                    this.OnPropertyChanged("ServerConnectionLost");
                }
            }
            
            public string ServerNotConnected {
                get {
                    return this._ServerNotConnected;
                }
                set {
                    this._ServerNotConnected = value;
                    this.OnPropertyChanged("ServerNotConnected");
                }
            }
            
            public string ServerNotFound {
                get {
                    return this._ServerNotFound;
                }
                set {
                    this._ServerNotFound = value;
                    this.OnPropertyChanged("ServerNotFound");
                }
            }
            
            public string Settings {
                get {
                    return this._Settings;
                }
                set {
                    this._Settings = value;
                    this.OnPropertyChanged("Settings");
                }
            }
            
            public string IconSize {
                get {
                    return this._IconSize;
                }
                set {
                    this._IconSize = value;
                    this.OnPropertyChanged("IconSize");
                }
            }
            
            public string SpecifyCircleRegion {
                get {
                    return this._SpecifyCircleRegion;
                }
                set {
                    this._SpecifyCircleRegion = value;
                    this.OnPropertyChanged("SpecifyCircleRegion");
                }
            }
            
            public string SpecifyCircleRegionDesc {
                get {
                    return this._SpecifyCircleRegionDesc;
                }
                set {
                    this._SpecifyCircleRegionDesc = value;
                    this.OnPropertyChanged("SpecifyCircleRegionDesc");
                }
            }
            
            public string SpecifyPolylineRegion {
                get {
                    return this._SpecifyPolylineRegion;
                }
                set {
                    this._SpecifyPolylineRegion = value;
                    this.OnPropertyChanged("SpecifyPolylineRegion");
                }
            }
            
            public string SpecifyPolylineRegionDesc {
                get {
                    return this._SpecifyPolylineRegionDesc;
                }
                set {
                    this._SpecifyPolylineRegionDesc = value;
                    this.OnPropertyChanged("SpecifyPolylineRegionDesc");
                }
            }
            
            public string Titles {
                get {
                    return this._Titles;
                }
                set {
                    this._Titles = value;
                    this.OnPropertyChanged("Titles");
                }
            }
            
            public string LiveGrid_Duration {
                get {
                    return this._LiveGrid_Duration;
                }
                set {
                    this._LiveGrid_Duration = value;
                    this.OnPropertyChanged("LiveGrid_Duration");
                }
            }
            
            public string LiveGrid_Peer {
                get {
                    return this._LiveGrid_Peer;
                }
                set {
                    this._LiveGrid_Peer = value;
                    this.OnPropertyChanged("LiveGrid_Peer");
                }
            }
            
            public string LiveGrid_Protocol {
                get {
                    return this._LiveGrid_Protocol;
                }
                set {
                    this._LiveGrid_Protocol = value;
                    this.OnPropertyChanged("LiveGrid_Protocol");
                }
            }
            
            public string LiveGrid_ReceivedFrom {
                get {
                    return this._LiveGrid_ReceivedFrom;
                }
                set {
                    this._LiveGrid_ReceivedFrom = value;
                    this.OnPropertyChanged("LiveGrid_ReceivedFrom");
                }
            }
            
            public string LiveGrid_Site {
                get {
                    return this._LiveGrid_Site;
                }
                set {
                    this._LiveGrid_Site = value;
                    this.OnPropertyChanged("LiveGrid_Site");
                }
            }
            
            public string LiveGrid_Slot {
                get {
                    return this._LiveGrid_Slot;
                }
                set {
                    this._LiveGrid_Slot = value;
                    this.OnPropertyChanged("LiveGrid_Slot");
                }
            }
            
            public string LiveGrid_Source {
                get {
                    return this._LiveGrid_Source;
                }
                set {
                    this._LiveGrid_Source = value;
                    this.OnPropertyChanged("LiveGrid_Source");
                }
            }
            
            public string LiveGrid_SourceAlias {
                get {
                    return this._LiveGrid_SourceAlias;
                }
                set {
                    this._LiveGrid_SourceAlias = value;
                    this.OnPropertyChanged("LiveGrid_SourceAlias");
                }
            }
            
            public string LiveGrid_System {
                get {
                    return this._LiveGrid_System;
                }
                set {
                    this._LiveGrid_System = value;
                    this.OnPropertyChanged("LiveGrid_System");
                }
            }
            
            public string LiveGrid_Target {
                get {
                    return this._LiveGrid_Target;
                }
                set {
                    this._LiveGrid_Target = value;
                    this.OnPropertyChanged("LiveGrid_Target");
                }
            }
            
            public string LiveGrid_TargetAlias {
                get {
                    return this._LiveGrid_TargetAlias;
                }
                set {
                    this._LiveGrid_TargetAlias = value;
                    this.OnPropertyChanged("LiveGrid_TargetAlias");
                }
            }
        }
    }
}
