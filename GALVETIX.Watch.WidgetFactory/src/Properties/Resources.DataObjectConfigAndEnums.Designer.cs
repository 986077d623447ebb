namespace GALVETIX.Watch.WidgetFactory.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        private partial class Resources_DO : IResources_DO, global::System.ComponentModel.INotifyPropertyChanged {
            public string Enum_RdacAlarmStatus_NotAvailable {
                get {
                    return this._Enum_RdacAlarmStatus_NotAvailable;
                }
                set {
                    this._Enum_RdacAlarmStatus_NotAvailable = value;
                    OnPropertyChanged("Enum_RdacAlarmStatus_NotAvailable");
                }
            }
            public string Enum_RdacAlarmStatus_Unknown {
                get {
                    return this._Enum_RdacAlarmStatus_Unknown;
                }
                set {
                    this._Enum_RdacAlarmStatus_Unknown = value;
                    OnPropertyChanged("Enum_RdacAlarmStatus_Unknown");
                }
            }
            public string Enum_RdacAlarmStatus_Unlicensed {
                get {
                    return this._Enum_RdacAlarmStatus_Unlicensed;
                }
                set {
                    this._Enum_RdacAlarmStatus_Unlicensed = value;
                    OnPropertyChanged("Enum_RdacAlarmStatus_Unlicensed");
                }
            }

			public string Print_header_HealthMonitor
			{
				get
				{
					return this._Print_header_HealthMonitor;
				}
				set
				{
					this._Print_header_HealthMonitor = value;
					OnPropertyChanged("Print_header_HealthMonitor");
				}
			}

            public string Alias {
                get {
                    return this._Alias;
                }
                set {
                    this._Alias = value;
                    OnPropertyChanged("Alias");
                }
            }

            public string Bandwidth {
                get {
                    return this._Bandwidth;
                }
                set {
                    this._Bandwidth = value;
                    OnPropertyChanged("Bandwidth");
                }
            }
            public string ChannelType {
                get {
                    return this._ChannelType;
                }
                set {
                    this._ChannelType = value;
                    OnPropertyChanged("ChannelType");
                }
            }
            public string LinkType {
                get {
                    return this._LinkType;
                }
                set {
                    this._LinkType = value;
                    OnPropertyChanged("LinkType");
                }
            }
            public string Message {
                get {
                    return this._Message;
                }
                set {
                    this._Message = value;
                    OnPropertyChanged("Message");
                }
            }
            public string Model {
                get {
                    return this._Model;
                }
                set {
                    this._Model = value;
                    OnPropertyChanged("Model");
                }
            }
            public string NoLoadedChannels {
                get {
                    return this._NoLoadedChannels;
                }
                set {
                    this._NoLoadedChannels = value;
                    OnPropertyChanged("NoLoadedChannels");
                }
            }
            public string NoRDACsupport {
                get {
                    return this._NoRDACsupport;
                }
                set {
                    this._NoRDACsupport = value;
                    OnPropertyChanged("NoRDACsupport");
                }
            }
            public string NoRecordsText {
                get {
                    return this._NoRecordsText;
                }
                set {
                    this._NoRecordsText = value;
                    OnPropertyChanged("NoRecordsText");
                }
            }
            public string ObjectToViewIsNotSelected {
                get {
                    return this._ObjectToViewIsNotSelected;
                }
                set {
                    this._ObjectToViewIsNotSelected = value;
                    OnPropertyChanged("ObjectToViewIsNotSelected");
                }
            }
            public string OutputPower {
                get {
                    return this._OutputPower;
                }
                set {
                    this._OutputPower = value;
                    OnPropertyChanged("OutputPower");
                }
            }
            public string RXFreq {
                get {
                    return this._RXFreq;
                }
                set {
                    this._RXFreq = value;
                    OnPropertyChanged("RXFreq");
                }
            }
            public string Server {
                get {
                    return this._Server;
                }
                set {
                    this._Server = value;
                    OnPropertyChanged("Server");
                }
            }
            public string TOT {
                get {
                    return this._TOT;
                }
                set {
                    this._TOT = value;
                    OnPropertyChanged("TOT");
                }
            }
            public string TXFreq {
                get {
                    return this._TXFreq;
                }
                set {
                    this._TXFreq = value;
                    OnPropertyChanged("TXFreq");
                }
            }
            public string TXPower {
                get {
                    return this._TXPower;
                }
                set {
                    this._TXPower = value;
                    OnPropertyChanged("TXPower");
                }
            }
            public string Uptime {
                get {
                    return this._Uptime;
                }
                set {
                    this._Uptime = value;
                    OnPropertyChanged("Uptime");
                }
            }
            public string VSWR {
                get {
                    return this._VSWR;
                }
                set {
                    this._VSWR = value;
                    OnPropertyChanged("VSWR");
                }
            }
            public string FlyoutControl_LoadRssi {
                get {
                    return this._FlyoutControl_LoadRssi;
                }
                set {
                    this._FlyoutControl_LoadRssi = value;
                    OnPropertyChanged("FlyoutControl_LoadRssi");
                }
            }
            public string FlyoutControl_PressLoadToGetNewData {
                get {
                    return this._FlyoutControl_PressLoadToGetNewData;
                }
                set {
                    this._FlyoutControl_PressLoadToGetNewData = value;
                    OnPropertyChanged("FlyoutControl_PressLoadToGetNewData");
                }
            }
            public string txt_selectAlarmToShowDescr {
                get {
                    return this._txt_selectAlarmToShowDescr;
                }
                set {
                    this._txt_selectAlarmToShowDescr = value;
                    OnPropertyChanged("txt_selectAlarmToShowDescr");
                }
            }
            public string txtAddMap2 {
                get {
                    return this._txtAddMap2;
                }
                set {
                    this._txtAddMap2 = value;
                    OnPropertyChanged("txtAddMap2");
                }
            }
            public string excInvalidTimeFilterStart {
                get {
                    return this._excInvalidTimeFilterStart;
                }
                set {
                    this._excInvalidTimeFilterStart = value;
                    OnPropertyChanged("excInvalidTimeFilterStart");
                }
            }
            public string HierarchyViewWidget_noFoundObjectsInTree {
                get {
                    return this._HierarchyViewWidget_noFoundObjectsInTree;
                }
                set {
                    this._HierarchyViewWidget_noFoundObjectsInTree = value;
                    OnPropertyChanged("HierarchyViewWidget_noFoundObjectsInTree");
                }
            }
            public string Enum_DeviceRole_Master {
                get {
                    return this._Enum_DeviceRole_Master;
                }
                set {
                    this._Enum_DeviceRole_Master = value;
                    OnPropertyChanged("Enum_DeviceRole_Master");
                }
            }
            public string Enum_DeviceRole_MNIS {
                get {
                    return this._Enum_DeviceRole_MNIS;
                }
                set {
                    this._Enum_DeviceRole_MNIS = value;
                    OnPropertyChanged("Enum_DeviceRole_MNIS");
                }
            }
            public string Enum_DeviceRole_Peer {
                get {
                    return this._Enum_DeviceRole_Peer;
                }
                set {
                    this._Enum_DeviceRole_Peer = value;
                    OnPropertyChanged("Enum_DeviceRole_Peer");
                }
            }
            public string Enum_DeviceRole_SwiftAgent {
                get {
                    return this._Enum_DeviceRole_SwiftAgent;
                }
                set {
                    this._Enum_DeviceRole_SwiftAgent = value;
                    OnPropertyChanged("Enum_DeviceRole_SwiftAgent");
                }
            }
            public string Enum_DeviceRole_RalrenexEnterprise {
                get {
                    return this._Enum_DeviceRole_RalrenexEnterprise;
                }
                set {
                    this._Enum_DeviceRole_RalrenexEnterprise = value;
                    OnPropertyChanged("Enum_DeviceRole_RalrenexEnterprise");
                }
            }
            public string Enum_DeviceRole_RalrenexEnterpriseAgent {
                get {
                    return this._Enum_DeviceRole_RalrenexEnterpriseAgent;
                }
                set {
                    this._Enum_DeviceRole_RalrenexEnterpriseAgent = value;
                    OnPropertyChanged("Enum_DeviceRole_RalrenexEnterpriseAgent");
                }
            }
            public string Enum_DeviceRole_Watch {
                get {
                    return this._Enum_DeviceRole_Watch;
                }
                set {
                    this._Enum_DeviceRole_Watch = value;
                    OnPropertyChanged("Enum_DeviceRole_Watch");
                }
            }
            public string ColumnRole {
                get {
                    return this._ColumnRole;
                }
                set {
                    this._ColumnRole = value;
                    OnPropertyChanged("ColumnRole");
                }
            }
            public string txt_btn_Archive {
                get {
                    return this._txt_btn_Archive;
                }
                set {
                    this._txt_btn_Archive = value;
                    OnPropertyChanged("txt_btn_Archive");
                }
            }
            public string txt_btn_ArchiveAll {
                get {
                    return this._txt_btn_ArchiveAll;
                }
                set {
                    this._txt_btn_ArchiveAll = value;
                    OnPropertyChanged("txt_btn_ArchiveAll");
                }
            }
            public string txt_header_Archive {
                get {
                    return this._txt_header_Archive;
                }
                set {
                    this._txt_header_Archive = value;
                    OnPropertyChanged("txt_header_Archive");
                }
            }
            public string txt_header_ArchiveAll {
                get {
                    return this._txt_header_ArchiveAll;
                }
                set {
                    this._txt_header_ArchiveAll = value;
                    OnPropertyChanged("txt_header_ArchiveAll");
                }
            }
            public string txt_message_Archive {
                get {
                    return this._txt_message_Archive;
                }
                set {
                    this._txt_message_Archive = value;
                    OnPropertyChanged("txt_message_Archive");
                }
            }
            public string txt_message_ArchiveAll {
                get {
                    return this._txt_message_ArchiveAll;
                }
                set {
                    this._txt_message_ArchiveAll = value;
                    OnPropertyChanged("txt_message_ArchiveAll");
                }
            }
            public string ReportingMode_Incidents {
                get {
                    return this._ReportingMode_Incidents;
                }
                set {
                    this._ReportingMode_Incidents = value;
                    OnPropertyChanged("ReportingMode_Incidents");
                }
            }
            public string ReportingMode_Incidents_descr {
                get {
                    return this._ReportingMode_Incidents_descr;
                }
                set {
                    this._ReportingMode_Incidents_descr = value;
                    OnPropertyChanged("ReportingMode_Incidents_descr");
                }
            }
            public string ReportingMode_Queued {
                get {
                    return this._ReportingMode_Queued;
                }
                set {
                    this._ReportingMode_Queued = value;
                    OnPropertyChanged("ReportingMode_Queued");
                }
            }
            public string ReportingMode_Queued_descr {
                get {
                    return this._ReportingMode_Queued_descr;
                }
                set {
                    this._ReportingMode_Queued_descr = value;
                    OnPropertyChanged("ReportingMode_Queued_descr");
                }
            }
            public string Map_ShowRssiRegionsTx {
                get {
                    return this._Map_ShowRssiRegionsTx;
                }
                set {
                    this._Map_ShowRssiRegionsTx = value;
                    OnPropertyChanged("Map_ShowRssiRegionsTx");
                }
            }
            public string ReportingMode_ACPowerStability {
                get {
                    return this._ReportingMode_ACPowerStability;
                }
                set {
                    this._ReportingMode_ACPowerStability = value;
                    OnPropertyChanged("ReportingMode_ACPowerStability");
                }
            }
            public string ReportingMode_ACPowerStability_descr {
                get {
                    return this._ReportingMode_ACPowerStability_descr;
                }
                set {
                    this._ReportingMode_ACPowerStability_descr = value;
                    OnPropertyChanged("ReportingMode_ACPowerStability_descr");
                }
            }
            public string ReportingMode_RSSINoise {
                get {
                    return this._ReportingMode_RSSINoise;
                }
                set {
                    this._ReportingMode_RSSINoise = value;
                    OnPropertyChanged("ReportingMode_RSSINoise");
                }
            }
            public string ReportingMode_RSSINoise_descr {
                get {
                    return this._ReportingMode_RSSINoise_descr;
                }
                set {
                    this._ReportingMode_RSSINoise_descr = value;
                    OnPropertyChanged("ReportingMode_RSSINoise_descr");
                }
            }
            public string Enum_RssiType_Rx {
                get {
                    return this._Enum_RssiType_Rx;
                }
                set {
                    this._Enum_RssiType_Rx = value;
                    OnPropertyChanged("Enum_RssiType_Rx");
                }
            }
            public string Enum_RssiType_RxAndTx {
                get {
                    return this._Enum_RssiType_RxAndTx;
                }
                set {
                    this._Enum_RssiType_RxAndTx = value;
                    OnPropertyChanged("Enum_RssiType_RxAndTx");
                }
            }
            public string Enum_RssiType_Tx {
                get {
                    return this._Enum_RssiType_Tx;
                }
                set {
                    this._Enum_RssiType_Tx = value;
                    OnPropertyChanged("Enum_RssiType_Tx");
                }
            }
            public string rxTooltip {
                get {
                    return this._rxTooltip;
                }
                set {
                    this._rxTooltip = value;
                    OnPropertyChanged("rxTooltip");
                }
            }
            public string txTooltip {
                get {
                    return this._txTooltip;
                }
                set {
                    this._txTooltip = value;
                    OnPropertyChanged("txTooltip");
                }
            }

            public string Cfg_Common_Ip {
                get {
                    return this._Cfg_Common_Ip;
                }
                set {
                    this._Cfg_Common_Ip = value;
                    OnPropertyChanged("Cfg_Common_Ip");
                }
            }

            public string Cfg_CapMaxTC_PnIp {
                get {
                    return this._Cfg_CapMaxTC_PnIp;
                }
                set {
                    this._Cfg_CapMaxTC_PnIp = value;
                    OnPropertyChanged("Cfg_CapMaxTC_PnIp");
                }
            }

            public string Cfg_CapMaxTc_ServicePort {
                get {
                    return this._Cfg_CapMaxTc_ServicePort;
                }
                set {
                    this._Cfg_CapMaxTc_ServicePort = value;
                    OnPropertyChanged("Cfg_CapMaxTc_ServicePort");
                }
            }

            public string Cfg_Common_Name {
                get {
                    return this._Cfg_Common_Name;
                }
                set {
                    this._Cfg_Common_Name = value;
                    OnPropertyChanged("Cfg_Common_Name");
                }
            }

            public string Cfg_Common_SiteId {
                get {
                    return this._Cfg_Common_SiteId;
                }
                set {
                    this._Cfg_Common_SiteId = value;
                    OnPropertyChanged("Cfg_Common_SiteId");
                }
            }

            public string Cfg_Common_Test {
                get {
                    return this._Cfg_Common_Test;
                }
                set {
                    this._Cfg_Common_Test = value;
                    OnPropertyChanged("Cfg_Common_Test");
                }
            }

            public string Cfg_Add_CapMaxTC {
                get {
                    return this._Cfg_Add_CapMaxTC;
                }
                set {
                    this._Cfg_Add_CapMaxTC = value;
                    OnPropertyChanged("Cfg_Add_CapMaxTC");
                }
            }

            public string Cfg_Bridge {
                get {
                    return this._Cfg_Bridge;
                }
                set {
                    this._Cfg_Bridge = value;
                    OnPropertyChanged("Cfg_Bridge");
                }
            }

            public string Cfg_Bridge_Cmd_Link {
                get {
                    return this._Cfg_Bridge_Cmd_Link;
                }
                set {
                    this._Cfg_Bridge_Cmd_Link = value;
                    OnPropertyChanged("Cfg_Bridge_Cmd_Link");
                }
            }

            public string Cfg_Bridge_Cmd_UpdateSystems {
                get {
                    return this._Cfg_Bridge_Cmd_UpdateSystems;
                }
                set {
                    this._Cfg_Bridge_Cmd_UpdateSystems = value;
                    OnPropertyChanged("Cfg_Bridge_Cmd_UpdateSystems");
                }
            }

            public string Cfg_Bridge_Info {
                get {
                    return this._Cfg_Bridge_Info;
                }
                set {
                    this._Cfg_Bridge_Info = value;
                    OnPropertyChanged("Cfg_Bridge_Info");
                }
            }

            public string Cfg_Bridge_LinkStatus {
                get {
                    return this._Cfg_Bridge_LinkStatus;
                }
                set {
                    this._Cfg_Bridge_LinkStatus = value;
                    OnPropertyChanged("Cfg_Bridge_LinkStatus");
                }
            }

            public string Cfg_Bridge_Server {
                get {
                    return this._Cfg_Bridge_Server;
                }
                set {
                    this._Cfg_Bridge_Server = value;
                    OnPropertyChanged("Cfg_Bridge_Server");
                }
            }

            public string Cfg_Bridge_System {
                get {
                    return this._Cfg_Bridge_System;
                }
                set {
                    this._Cfg_Bridge_System = value;
                    OnPropertyChanged("Cfg_Bridge_System");
                }
            }

            public string Cfg_CapMax_Interval {
                get {
                    return this._Cfg_CapMax_Interval;
                }
                set {
                    this._Cfg_CapMax_Interval = value;
                    OnPropertyChanged("Cfg_CapMax_Interval");
                }
            }

            public string Cfg_CapMax_ListeningUDP {
                get {
                    return this._Cfg_CapMax_ListeningUDP;
                }
                set {
                    this._Cfg_CapMax_ListeningUDP = value;
                    OnPropertyChanged("Cfg_CapMax_ListeningUDP");
                }
            }

            public string Cfg_CapMax_MainItems {
                get {
                    return this._Cfg_CapMax_MainItems;
                }
                set {
                    this._Cfg_CapMax_MainItems = value;
                    OnPropertyChanged("Cfg_CapMax_MainItems");
                }
            }

            public string Cfg_CapMax_RedundantItems {
                get {
                    return this._Cfg_CapMax_RedundantItems;
                }
                set {
                    this._Cfg_CapMax_RedundantItems = value;
                    OnPropertyChanged("Cfg_CapMax_RedundantItems");
                }
            }

            public string Cfg_CapMax_Status {
                get {
                    return this._Cfg_CapMax_Status;
                }
                set {
                    this._Cfg_CapMax_Status = value;
                    OnPropertyChanged("Cfg_CapMax_Status");
                }
            }

            public string Cfg_Cmd_Add_CapMax {
                get {
                    return this._Cfg_Cmd_Add_CapMax;
                }
                set {
                    this._Cfg_Cmd_Add_CapMax = value;
                    OnPropertyChanged("Cfg_Cmd_Add_CapMax");
                }
            }

            public string Cfg_Cmd_Add_DataGateway {
                get {
                    return this._Cfg_Cmd_Add_DataGateway;
                }
                set {
                    this._Cfg_Cmd_Add_DataGateway = value;
                    OnPropertyChanged("Cfg_Cmd_Add_DataGateway");
                }
            }

            public string Cfg_Cmd_Add_IPSite {
                get {
                    return this._Cfg_Cmd_Add_IPSite;
                }
                set {
                    this._Cfg_Cmd_Add_IPSite = value;
                    OnPropertyChanged("Cfg_Cmd_Add_IPSite");
                }
            }

            public string Cfg_Cmd_Add_Lcp {
                get {
                    return this._Cfg_Cmd_Add_Lcp;
                }
                set {
                    this._Cfg_Cmd_Add_Lcp = value;
                    OnPropertyChanged("Cfg_Cmd_Add_Lcp");
                }
            }

            public string Cfg_Cmd_Add_Peer {
                get {
                    return this._Cfg_Cmd_Add_Peer;
                }
                set {
                    this._Cfg_Cmd_Add_Peer = value;
                    OnPropertyChanged("Cfg_Cmd_Add_Peer");
                }
            }

            public string Cfg_Cmd_Add_RFSite {
                get {
                    return this._Cfg_Cmd_Add_RFSite;
                }
                set {
                    this._Cfg_Cmd_Add_RFSite = value;
                    OnPropertyChanged("Cfg_Cmd_Add_RFSite");
                }
            }

            public string Cfg_Cmd_Add_Site {
                get {
                    return this._Cfg_Cmd_Add_Site;
                }
                set {
                    this._Cfg_Cmd_Add_Site = value;
                    OnPropertyChanged("Cfg_Cmd_Add_Site");
                }
            }

            public string Cfg_Cmd_Add_SwiftAgent {
                get {
                    return this._Cfg_Cmd_Add_SwiftAgent;
                }
                set {
                    this._Cfg_Cmd_Add_SwiftAgent = value;
                    OnPropertyChanged("Cfg_Cmd_Add_SwiftAgent");
                }
            }

            public string Cfg_Cmd_Add_RalreNexEnterprise {
                get {
                    return this._Cfg_Cmd_Add_RalreNexEnterprise;
                }
                set {
                    this._Cfg_Cmd_Add_RalreNexEnterprise = value;
                    OnPropertyChanged("Cfg_Cmd_Add_RalreNexEnterprise");
                }
            }

            public string Cfg_Cmd_Add_VRCGateway {
                get {
                    return this._Cfg_Cmd_Add_VRCGateway;
                }
                set {
                    this._Cfg_Cmd_Add_VRCGateway = value;
                    OnPropertyChanged("Cfg_Cmd_Add_VRCGateway");
                }
            }

            public string Cfg_Cmd_Add_WatchPM {
                get {
                    return this._Cfg_Cmd_Add_WatchPM;
                }
                set {
                    this._Cfg_Cmd_Add_WatchPM = value;
                    OnPropertyChanged("Cfg_Cmd_Add_WatchPM");
                }
            }

            public string Cfg_Cmd_DefaultValue {
                get {
                    return this._Cfg_Cmd_DefaultValue;
                }
                set {
                    this._Cfg_Cmd_DefaultValue = value;
                    OnPropertyChanged("Cfg_Cmd_DefaultValue");
                }
            }

            public string Cfg_Cmd_DisableSystem {
                get {
                    return this._Cfg_Cmd_DisableSystem;
                }
                set {
                    this._Cfg_Cmd_DisableSystem = value;
                    OnPropertyChanged("Cfg_Cmd_DisableSystem");
                }
            }

            public string Cfg_Cmd_EnableSystem {
                get {
                    return this._Cfg_Cmd_EnableSystem;
                }
                set {
                    this._Cfg_Cmd_EnableSystem = value;
                    OnPropertyChanged("Cfg_Cmd_EnableSystem");
                }
            }

            public string Cfg_Cmd_Remove {
                get {
                    return this._Cfg_Cmd_Remove;
                }
                set {
                    this._Cfg_Cmd_Remove = value;
                    OnPropertyChanged("Cfg_Cmd_Remove");
                }
            }

            public string Cfg_Cmd_RemoveSystem {
                get {
                    return this._Cfg_Cmd_RemoveSystem;
                }
                set {
                    this._Cfg_Cmd_RemoveSystem = value;
                    OnPropertyChanged("Cfg_Cmd_RemoveSystem");
                }
            }

            public string Cfg_Cmd_Save {
                get {
                    return this._Cfg_Cmd_Save;
                }
                set {
                    this._Cfg_Cmd_Save = value;
                    OnPropertyChanged("Cfg_Cmd_Save");
                }
            }

            public string Cfg_Cmd_TestConnection {
                get {
                    return this._Cfg_Cmd_TestConnection;
                }
                set {
                    this._Cfg_Cmd_TestConnection = value;
                    OnPropertyChanged("Cfg_Cmd_TestConnection");
                }
            }

            public string Cfg_Cmd_UndoChanges {
                get {
                    return this._Cfg_Cmd_UndoChanges;
                }
                set {
                    this._Cfg_Cmd_UndoChanges = value;
                    OnPropertyChanged("Cfg_Cmd_UndoChanges");
                }
            }

            public string Cfg_Common_Authenticationkey {
                get {
                    return this._Cfg_Common_Authenticationkey;
                }
                set {
                    this._Cfg_Common_Authenticationkey = value;
                    OnPropertyChanged("Cfg_Common_Authenticationkey");
                }
            }

            public string Cfg_Common_Connection {
                get {
                    return this._Cfg_Common_Connection;
                }
                set {
                    this._Cfg_Common_Connection = value;
                    OnPropertyChanged("Cfg_Common_Connection");
                }
            }

            public string Cfg_Common_IPAddress {
                get {
                    return this._Cfg_Common_IPAddress;
                }
                set {
                    this._Cfg_Common_IPAddress = value;
                    OnPropertyChanged("Cfg_Common_IPAddress");
                }
            }

            public string Cfg_Common_Localport {
                get {
                    return this._Cfg_Common_Localport;
                }
                set {
                    this._Cfg_Common_Localport = value;
                    OnPropertyChanged("Cfg_Common_Localport");
                }
            }

            public string Cfg_Common_MasterIPAddress {
                get {
                    return this._Cfg_Common_MasterIPAddress;
                }
                set {
                    this._Cfg_Common_MasterIPAddress = value;
                    OnPropertyChanged("Cfg_Common_MasterIPAddress");
                }
            }

            public string Cfg_Common_MasterPeer {
                get {
                    return this._Cfg_Common_MasterPeer;
                }
                set {
                    this._Cfg_Common_MasterPeer = value;
                    OnPropertyChanged("Cfg_Common_MasterPeer");
                }
            }

            public string Cfg_Common_MasterUDPPort {
                get {
                    return this._Cfg_Common_MasterUDPPort;
                }
                set {
                    this._Cfg_Common_MasterUDPPort = value;
                    OnPropertyChanged("Cfg_Common_MasterUDPPort");
                }
            }

            public string Cfg_Common_Port {
                get {
                    return this._Cfg_Common_Port;
                }
                set {
                    this._Cfg_Common_Port = value;
                    OnPropertyChanged("Cfg_Common_Port");
                }
            }

            public string Cfg_Common_SNMPID {
                get {
                    return this._Cfg_Common_SNMPID;
                }
                set {
                    this._Cfg_Common_SNMPID = value;
                    OnPropertyChanged("Cfg_Common_SNMPID");
                }
            }

            public string Cfg_Common_SystemName {
                get {
                    return this._Cfg_Common_SystemName;
                }
                set {
                    this._Cfg_Common_SystemName = value;
                    OnPropertyChanged("Cfg_Common_SystemName");
                }
            }

            public string Cfg_Common_SystemType {
                get {
                    return this._Cfg_Common_SystemType;
                }
                set {
                    this._Cfg_Common_SystemType = value;
                    OnPropertyChanged("Cfg_Common_SystemType");
                }
            }

            public string Cfg_Common_RalreNexlocalport {
                get {
                    return this._Cfg_Common_RalreNexlocalport;
                }
                set {
                    this._Cfg_Common_RalreNexlocalport = value;
                    OnPropertyChanged("Cfg_Common_RalreNexlocalport");
                }
            }

            public string Cfg_Common_RalreNexPeerID {
                get {
                    return this._Cfg_Common_RalreNexPeerID;
                }
                set {
                    this._Cfg_Common_RalreNexPeerID = value;
                    OnPropertyChanged("Cfg_Common_RalreNexPeerID");
                }
            }

            public string Cfg_Gen_BasicPrivacyKeyID {
                get {
                    return this._Cfg_Gen_BasicPrivacyKeyID;
                }
                set {
                    this._Cfg_Gen_BasicPrivacyKeyID = value;
                    OnPropertyChanged("Cfg_Gen_BasicPrivacyKeyID");
                }
            }

            public string Cfg_Gen_PrivacyType {
                get {
                    return this._Cfg_Gen_PrivacyType;
                }
                set {
                    this._Cfg_Gen_PrivacyType = value;
                    OnPropertyChanged("Cfg_Gen_PrivacyType");
                }
            }

            public string Cfg_Gen_Privacy_SpecifyAlgorithm {
                get {
                    return this._Cfg_Gen_Privacy_SpecifyAlgorithm;
                }
                set {
                    this._Cfg_Gen_Privacy_SpecifyAlgorithm = value;
                    OnPropertyChanged("Cfg_Gen_Privacy_SpecifyAlgorithm");
                }
            }

            public string Cfg_Gen_Privacy_SpecifyKeyId {
                get {
                    return this._Cfg_Gen_Privacy_SpecifyKeyId;
                }
                set {
                    this._Cfg_Gen_Privacy_SpecifyKeyId = value;
                    OnPropertyChanged("Cfg_Gen_Privacy_SpecifyKeyId");
                }
            }

            public string Cfg_Gen_Privacy_SpecifyKeyName {
                get {
                    return this._Cfg_Gen_Privacy_SpecifyKeyName;
                }
                set {
                    this._Cfg_Gen_Privacy_SpecifyKeyName = value;
                    OnPropertyChanged("Cfg_Gen_Privacy_SpecifyKeyName");
                }
            }

            public string Cfg_Gen_Privacy_SpecifyKeys {
                get {
                    return this._Cfg_Gen_Privacy_SpecifyKeys;
                }
                set {
                    this._Cfg_Gen_Privacy_SpecifyKeys = value;
                    OnPropertyChanged("Cfg_Gen_Privacy_SpecifyKeys");
                }
            }

            public string Cfg_Gen_Privacy_Value {
                get {
                    return this._Cfg_Gen_Privacy_Value;
                }
                set {
                    this._Cfg_Gen_Privacy_Value = value;
                    OnPropertyChanged("Cfg_Gen_Privacy_Value");
                }
            }

            public string Cfg_Gen_RalreNexServer {
                get {
                    return this._Cfg_Gen_RalreNexServer;
                }
                set {
                    this._Cfg_Gen_RalreNexServer = value;
                    OnPropertyChanged("Cfg_Gen_RalreNexServer");
                }
            }

            public string Cfg_Health_Cmd_Import {
                get {
                    return this._Cfg_Health_Cmd_Import;
                }
                set {
                    this._Cfg_Health_Cmd_Import = value;
                    OnPropertyChanged("Cfg_Health_Cmd_Import");
                }
            }

            public string Cfg_Health_Cmd_ImportAll {
                get {
                    return this._Cfg_Health_Cmd_ImportAll;
                }
                set {
                    this._Cfg_Health_Cmd_ImportAll = value;
                    OnPropertyChanged("Cfg_Health_Cmd_ImportAll");
                }
            }

            public string Cfg_Health_Cmd_Reload {
                get {
                    return this._Cfg_Health_Cmd_Reload;
                }
                set {
                    this._Cfg_Health_Cmd_Reload = value;
                    OnPropertyChanged("Cfg_Health_Cmd_Reload");
                }
            }

            public string Cfg_Health_Cmd_Test {
                get {
                    return this._Cfg_Health_Cmd_Test;
                }
                set {
                    this._Cfg_Health_Cmd_Test = value;
                    OnPropertyChanged("Cfg_Health_Cmd_Test");
                }
            }

            public string Cfg_Health_Col_Imported {
                get {
                    return this._Cfg_Health_Col_Imported;
                }
                set {
                    this._Cfg_Health_Col_Imported = value;
                    OnPropertyChanged("Cfg_Health_Col_Imported");
                }
            }

            public string Cfg_Health_Col_IPaddress {
                get {
                    return this._Cfg_Health_Col_IPaddress;
                }
                set {
                    this._Cfg_Health_Col_IPaddress = value;
                    OnPropertyChanged("Cfg_Health_Col_IPaddress");
                }
            }

            public string Cfg_Health_Col_Name {
                get {
                    return this._Cfg_Health_Col_Name;
                }
                set {
                    this._Cfg_Health_Col_Name = value;
                    OnPropertyChanged("Cfg_Health_Col_Name");
                }
            }

            public string Cfg_Health_EnterpriseInfo {
                get {
                    return this._Cfg_Health_EnterpriseInfo;
                }
                set {
                    this._Cfg_Health_EnterpriseInfo = value;
                    OnPropertyChanged("Cfg_Health_EnterpriseInfo");
                }
            }

            public string Cfg_Health_ImportConfSettings {
                get {
                    return this._Cfg_Health_ImportConfSettings;
                }
                set {
                    this._Cfg_Health_ImportConfSettings = value;
                    OnPropertyChanged("Cfg_Health_ImportConfSettings");
                }
            }

            public string Cfg_Health_RalreNexEnterprise {
                get {
                    return this._Cfg_Health_RalreNexEnterprise;
                }
                set {
                    this._Cfg_Health_RalreNexEnterprise = value;
                    OnPropertyChanged("Cfg_Health_RalreNexEnterprise");
                }
            }

            public string Cfg_Persistance_AddCallContact {
                get {
                    return this._Cfg_Persistance_AddCallContact;
                }
                set {
                    this._Cfg_Persistance_AddCallContact = value;
                    OnPropertyChanged("Cfg_Persistance_AddCallContact");
                }
            }

        }
    }
}
