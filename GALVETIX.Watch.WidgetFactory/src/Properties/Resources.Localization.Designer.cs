namespace GALVETIX.Watch.WidgetFactory.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        private class RM: global::System.Resources.ResourceManager {
            public RM(LocalizationReader reader): base("GALVETIX.Watch.WidgetFactory.Properties.Resources", typeof(Resources).Assembly) {
                Reader = reader;
            }
            public LocalizationReader Reader { get; private set; }
            public override object GetObject(string name, global::System.Globalization.CultureInfo culture) {
                if(Reader == null) return base.GetObject(name, culture);
                string retVal = Reader.GetLocalizationString("GALVETIX.Watch.WidgetFactory.Properties.Resources" + "." + name);
                if(retVal == null) {
                    retVal = base.GetString(name, culture);
                }
                return retVal;
            }
            public override string GetString(string name, global::System.Globalization.CultureInfo culture) {
                if(Reader == null) return base.GetString(name, culture);
                string retVal = Reader.GetLocalizationString("GALVETIX.Watch.WidgetFactory.Properties.Resources" + "." + name);
                if(retVal == null) {
                    retVal = base.GetString(name, culture);
                }
                if(retVal == null) return "??? ?? ????";
                return retVal;
            }
        }
    
        internal class LocalizationReader {
            internal LocalizationReader() {
                global::GALVETIX.Localization.LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
            }
            internal void ChangeLocalizationSourceFile(string localizationFileName) {
                global::GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName);
            }
            internal string GetLocalizationString(string resourceName) {
                return global::GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName);
            }
        }
    
    
        partial class Resources_DO: IResources_DO, global::System.ComponentModel.INotifyPropertyChanged {
            private string _AnalysisMode_avgChannelsView;
            
            private string _AnalysisMode_BlackoutReview;
            
            private string _AnalysisMode_coverage;
            
            private string _AnalysisMode_datariview;
            
            private string _AnalysisMode_DiagEventViewer;
            
            private string _AnalysisMode_ForSlots;
            
            private string _AnalysisMode_groupTrafficSources;
            
            private string _AnalysisMode_maxChannelsView;
            
            private string _AnalysisMode_RSSI;
            
            private string _AnalysisMode_RSSI_GPS;
            
            private string _AnalysisMode_SystemOverview;
            
            private string _AnalysisMode_trafficSources;
            
            private string _ReportingMode_Blackout;
            
            private string _Enum_RssiViewType_Peer;
            
            private string _Enum_RssiViewType_Server;
            
            private string _Enum_RssiViewType_Site;
            
            private string _Enum_RssiViewType_System;
            
            private string _label_dataCalls;
            
            private string _label_voiceCalls;
            
            private string _Message_TopologyConfirmLayoutDelete;
            
            private string _Mode_Analys_BlackoutReview;
            
            private string _AnalysisMode_ConcurrencyReview;
            
            private string _AnalysisMode_UsageReview;
            
            private string _PanelPeerInfo_dataCalls;
            
            private string _PanelPeerInfo_id;
            
            private string _PanelPeerInfo_ipaddress;
            
            private string _PanelPeerInfo_IPSiteConnectCallSupport;
            
            private string _PanelPeerInfo_LocalSiteCallSupportOnly;
            
            private string _PanelPeerInfo_noCallSupport;
            
            private string _PanelPeerInfo_port;
            
            private string _PanelPeerInfo_RESERVED;
            
            private string _PanelPeerInfo_services;
            
            private string _PanelPeerInfo_site;
            
            private string _PanelPeerInfo_slot;
            
            private string _PanelPeerInfo_voiceCalls;
            
            private string _RDACControl_statusbar_commandError;
            
            private string _RDACControl_statusbar_successReload;
            
            private string _RDACControl_statusbar_successreset;
            
            private string _RDACControl_statusbar_successwrite;
            
            private string _Report_NoDataMessage;
            
            private string _Reporting_ActivityDuringBlackout;
            
            private string _Reporting_AllChannelsBusyQty;
            
            private string _Reporting_Blackouts_ActiveChannelsLegend;
            
            private string _Reporting_Blackouts_DisconnectedChannelsLegend;
            
            private string _Reporting_Blackouts_DurationLegend;
            
            private string _Reporting_caption;
            
            private string _Reporting_MaxRowLimitExceeded;
            
            private string _Reporting_NoActivityDuringBlackout;
            
            private string _Reporting_PrintHeader_Eventlog;
            
            private string _Reporting_PrintHeader_ReportAllSystems;
            
            private string _Reporting_PrintHeader_ReportSelectedSystems;
            
            private string _ReportingMode_radiosActivity2;
            
            private string _ReportingMode_allData;
            
            private string _ReportingMode_Events;
            
            private string _ReportingMode_FrequencyUsage;
            
            private string _ReportingMode_GPS;
            
            private string _ReportingMode_groupActivity;
            
            private string _ReportingMode_Rcm;
            
            private string _ReportingMode_SMS;
            
            private string _Reports_CantReceiveData;
            
            private string _REPORTS_channelAvgUsageText;
            
            private string _REPORTS_channelMaxUsageText;
            
            private string _Reports_ChannelUsage;
            
            private string _ReportingMode_DiagEvents;
            
            private string _REPORTS_individualChannelsDiagramText;
            
            private string _selectAlarm;
            
            private string _selectStatus;
            
            private string _text_Duration;
            
            private string _text_Qty;
            
            private string _Topology_CustomLayoutTooltip;
            
            private string _TopologyBackground;
            
            private string _TopologyHorizontalLayout;
            
            private string _TopologyLabels;
            
            private string _TopologyNoNodes;
            
            private string _TopologyNoSelectedNodes;
            
            private string _TopologyStandardColors;
            
            private string _TopologyThemeColors;
            
            private string _TopologyVerticalLayout;
            
            private string _TreeToolbar_AddServer;
            
            private string _txt_RssiTooltip_area;
            
            private string _txt_RssiTooltip_color;
            
            private string _txt_RssiTooltip_counts;
            
            private string _txt_RssiTooltip_rssi;
            
            private string _txt_RssiTooltip_system;
            
            private string _txtEditIncident;
            
            private string _txtEditMap2;
            
            private string _txtWorkflow;
            
            private string _txtWorkflowIncident;
            
            private string _txt_RssiTooltip_peer;
            
            private string _txt_RssiTooltip_site;
            
            private string _txtPrintMap;
            
            private string _MonitoringMapRssiData;
            
            private string _Add;
            
            private string _AnalyticsWidget_CommandStoped;
            
            private string _AnalyticsWidget_DataMissFilter;
            
            private string _AnalyticsWidget_NoConnectionToServer;
            
            private string _BackgroundColor;
            
            private string _BeginEditMap;
            
            private string _BorderColor;
            
            private string _CannotContinueOrSave;
            
            private string _Copy;
            
            private string _Delete;
            
            private string _Error2;
            
            private string _FeedListBox_License;
            
            private string _FeedListBox_Offline;
            
            private string _Header;
            
            private string _HierarchyViewWidget_AutoActions;
            
            private string _Icons;
            
            private string _IncidentIMAssignVM_NotAssigned;
            
            private string _LiveGrid_Clear;
            
            private string _LiveGrid_Filter;
            
            private string _LiveGrid_Group;
            
            private string _LiveGrid_NoActivity;
            
            private string _LiveGrid_Pause;
            
            private string _LiveGrid_Reload;
            
            private string _LiveGrid_Reset;
            
            private string _LiveGrid_Start;
            
            private string _Map_dataLicense;
            
            private string _Map_NoDataToView;
            
            private string _Map_ObjectNoData;
            
            private string _Map_SetLocation;
            
            private string _Map_SetLocationEditMode;
            
            private string _NoData;
            
            private string _PresetsControl_Test;
            
            private string _PresetsControl_TextFor;
            
            private string _SelectObject;
            
            private string _ServerConnectionLost;
            
            private string _ServerNotConnected;
            
            private string _ServerNotFound;
            
            private string _Settings;
            
            private string _IconSize;
            
            private string _SpecifyCircleRegion;
            
            private string _SpecifyCircleRegionDesc;
            
            private string _SpecifyPolylineRegion;
            
            private string _SpecifyPolylineRegionDesc;
            
            private string _Titles;
            
            private string _LiveGrid_Duration;
            
            private string _LiveGrid_Peer;
            
            private string _LiveGrid_Protocol;
            
            private string _LiveGrid_ReceivedFrom;
            
            private string _LiveGrid_Site;
            
            private string _LiveGrid_Slot;
            
            private string _LiveGrid_Source;
            
            private string _LiveGrid_SourceAlias;
            
            private string _LiveGrid_System;
            
            private string _LiveGrid_Target;
            
            private string _LiveGrid_TargetAlias;
            
            private string _LiveGrid_Type;
            
            private string _Apply;
            
            private string _Cancel2;
            
            private string _EmailGroups_Info;
            
            private string _FeedListBox_ControlChannel;
            
            private string _FeedListBox_Info;
            
            private string _FeedListBox_NoLicense;
            
            private string _FeedListBox_NoSlotToView;
            
            private string _FeedListBox_percentFor;
            
            private string _GroupBy;
            
            private string _MapListComboBoxStyle_ManageMaps;
            
            private string _MapListComboBoxStyle_Maps;
            
            private string _MapListComboBoxStyle_NewMap;
            
            private string _Map_SelectMap;
            
            private string _Map_ShowIntersections;
            
            private string _Map_ShowLabels;
            
            private string _Map_ShowLoadedRssi;
            
            private string _Map_ShowRetrAndSystems;
            
            private string _Map_ShowRssiRegionsRx;
            
            private string _Map_UseBackground;
            
            private string _OnlineVoiceControl_Mute;
            
            private string _OnlineVoiceControl_UnMute;
            
            private string _RssiInfoPanel_Bad;
            
            private string _RssiInfoPanel_Good;
            
            private string _RssiInfoPanel_Level;
            
            private string _Alarm;
            
            private string _AnalysisMode_FrequencyUsage;
            
            private string _AnalysisMode_trafficSources_duration;
            
            private string _AnalysisMode_trafficSources_qty;
            
            private string _AnalysisMode_BlackoutReview_descr;
            
            private string _AnalysisMode_ConcurrencyReview_descr;
            
            private string _AnalysisMode_datariview_descr;
            
            private string _AnalysisMode_FrequencyUsage_descr;
            
            private string _AnalysisMode_groupTrafficSources_descr;
            
            private string _AnalysisMode_RSSI_descr;
            
            private string _AnalysisMode_RSSI_GPS_descr;
            
            private string _AnalysisMode_SystemOverview_descr;
            
            private string _AnalysisMode_trafficSources_duration_descr;
            
            private string _AnalysisMode_trafficSources_qty_descr;
            
            private string _AnalysisMode_UsageReview_descr;
            
            private string _ReportingMode_radiosActivity_descr;
            
            private string _ReportingMode_allData_descr;
            
            private string _ReportingMode_Blackout_descr;
            
            private string _ReportingMode_DiagEvents_descr;
            
            private string _ReportingMode_Events_descr;
            
            private string _ReportingMode_FrequencyUsage_descr;
            
            private string _ReportingMode_GPS_descr;
            
            private string _ReportingMode_groupActivity_descr;
            
            private string _ReportingMode_Rcm_descr;
            
            private string _ReportingMode_SMS_descr;
            
            private string _ApplyForAllTabs;
            
            private string _Connect;
            
            private string _CreatedBy;
            
            private string _dBm2;
            
            private string _Disconnect;
            
            private string _DocCreatedOpen2;
            
            private string _Hide;
            
            private string _IncludeMisc;
            
            private string _Latitude;
            
            private string _Longitude;
            
            private string _Misc;
            
            private string _NA2;
            
            private string _AllDevices;
            
            private string _AllUsers;
            
            private string _Caption2;
            
            private string _Channel;
            
            private string _CheckTime;
            
            private string _Clear;
            
            private string _ClientStatus;
            
            private string _ColorCode;
            
            private string _ConfirmationTime;
            
            private string _ConnectedNoRDACsupported;
            
            private string _ConnectedRDACsupported;
            
            private string _Description;
            
            private string _EmailGroup;
            
            private string _Emails;
            
            private string _EnabledImap;
            
            private string _EnabledSmtp;
            
            private string _EstablishingConnection;
            
            private string _Export;
            
            private string _Filter2;
            
            private string _Firmware;
            
            private string _Group;
            
            private string _imapPort;
            
            private string _imapServer;
            
            private string _imapUseSSL;
            
            private string _IncludeSnmp;
            
            private string _IsLicensed;
            
            private string _Legend;
            
            private string _Loading;
            
            private string _Name;
            
            private string _NoDownloadedChannels;
            
            private string _NoItems;
            
            private string _None;
            
            private string _ObjectnotSelected;
            
            private string _Password;
            
            private string _Peer;
            
            private string _PeerID;
            
            private string _PleaseWait;
            
            private string _Port;
            
            private string _Reload;
            
            private string _RepeatersAndApps;
            
            private string _RepeatersControllersAndSoftwareApplications;
            
            private string _Reset;
            
            private string _RestoreDefaults;
            
            private string _RoIPGateways;
            
            private string _RssiDbm;
            
            private string _Rules;
            
            private string _Save;
            
            private string _sAZ;
            
            private string _SelectAnItemForDetailedInformation;
            
            private string _SelectedPreset;
            
            private string _Sender;
            
            private string _SendTestMessage;
            
            private string _Sensors;
            
            private string _SerialNumber;
            
            private string _ShowPeersFromAllSystems;
            
            private string _ShowSoftwarePeers;
            
            private string _Site;
            
            private string _SmtpPort;
            
            private string _SmtpServer;
            
            private string _SmtpUseSSL;
            
            private string _Status;
            
            private string _SystemCaption;
            
            private string _sZA;
            
            private string _TextMessage2;
            
            private string _Triggered;
            
            private string _Type2;
            
            private string _View;
            
            private string _View1;
            
            private string _WatermarkTextSearch2;
            
            private string _Zone;
            
            private string _txt_user_not_set;
            
            private string _FindOnMap2;
            
            private string _HierarchyViewWidget_noObjectsInTree;
            
            private string _Map_downloadTiles;
            
            private string _Map_export;
            
            private string _Map_print;
            
            private string _Enum_LayoutKind_Circular;
            
            private string _Enum_LayoutKind_Custom;
            
            private string _Enum_LayoutKind_MindMapTree;
            
            private string _Enum_LayoutKind_OrgChart;
            
            private string _Enum_LayoutKind_Sugiyama;
            
            private string _Enum_LayoutKind_TipOverTree;
            
            private string _Enum_LayoutKind_Tree;
            
            private string _Username;
            
            private string _Enum_RdacAlarmStatus_Disconnected;
            
            private string _Enum_RdacAlarmStatus_Information;
            
            private string _Enum_RdacAlarmStatus_Major;
            
            private string _Enum_RdacAlarmStatus_Minor;
            
            private string _Enum_RdacAlarmStatus_Normal;
            
            private string _Enum_RdacAlarmStatus_NotApplic;
            
            private string _Enum_RdacAlarmStatus_NotAvailable;
            
            private string _Enum_RdacAlarmStatus_Unknown;
            
            private string _Enum_RdacAlarmStatus_Unlicensed;
            
            private string _Print_header_HealthMonitor;
            
            private string _Alias;
            
            private string _Bandwidth;
            
            private string _ChannelType;
            
            private string _LinkType;
            
            private string _Message;
            
            private string _Model;
            
            private string _NoLoadedChannels;
            
            private string _NoRDACsupport;
            
            private string _NoRecordsText;
            
            private string _ObjectToViewIsNotSelected;
            
            private string _OutputPower;
            
            private string _RXFreq;
            
            private string _Server;
            
            private string _TOT;
            
            private string _TXFreq;
            
            private string _TXPower;
            
            private string _Uptime;
            
            private string _VSWR;
            
            private string _FlyoutControl_LoadRssi;
            
            private string _FlyoutControl_PressLoadToGetNewData;
            
            private string _txt_selectAlarmToShowDescr;
            
            private string _txtAddMap2;
            
            private string _excInvalidTimeFilterStart;
            
            private string _HierarchyViewWidget_noFoundObjectsInTree;
            
            private string _Enum_DeviceRole_Master;
            
            private string _Enum_DeviceRole_MNIS;
            
            private string _Enum_DeviceRole_Peer;
            
            private string _Enum_DeviceRole_SwiftAgent;
            
            private string _Enum_DeviceRole_RalrenexEnterprise;
            
            private string _Enum_DeviceRole_RalrenexEnterpriseAgent;
            
            private string _Enum_DeviceRole_Watch;
            
            private string _ColumnRole;
            
            private string _txt_btn_Archive;
            
            private string _txt_btn_ArchiveAll;
            
            private string _txt_header_Archive;
            
            private string _txt_header_ArchiveAll;
            
            private string _txt_message_Archive;
            
            private string _txt_message_ArchiveAll;
            
            private string _ReportingMode_Incidents;
            
            private string _ReportingMode_Incidents_descr;
            
            private string _ReportingMode_Queued;
            
            private string _ReportingMode_Queued_descr;
            
            private string _Map_ShowRssiRegionsTx;
            
            private string _ReportingMode_ACPowerStability;
            
            private string _ReportingMode_ACPowerStability_descr;
            
            private string _ReportingMode_RSSINoise;
            
            private string _ReportingMode_RSSINoise_descr;
            
            private string _Enum_RssiType_Rx;
            
            private string _Enum_RssiType_RxAndTx;
            
            private string _Enum_RssiType_Tx;
            
            private string _rxTooltip;
            
            private string _txTooltip;
            
            private string _Cfg_Common_Ip;
            
            private string _Cfg_CapMaxTC_PnIp;
            
            private string _Cfg_CapMaxTc_ServicePort;
            
            private string _Cfg_Common_Name;
            
            private string _Cfg_Common_SiteId;
            
            private string _Cfg_Common_Test;
            
            private string _Cfg_Add_CapMaxTC;
            
            private string _Cfg_Bridge;
            
            private string _Cfg_Bridge_Cmd_Link;
            
            private string _Cfg_Bridge_Cmd_UpdateSystems;
            
            private string _Cfg_Bridge_Info;
            
            private string _Cfg_Bridge_LinkStatus;
            
            private string _Cfg_Bridge_Server;
            
            private string _Cfg_Bridge_System;
            
            private string _Cfg_CapMax_Interval;
            
            private string _Cfg_CapMax_ListeningUDP;
            
            private string _Cfg_CapMax_MainItems;
            
            private string _Cfg_CapMax_RedundantItems;
            
            private string _Cfg_CapMax_Status;
            
            private string _Cfg_Cmd_Add_CapMax;
            
            private string _Cfg_Cmd_Add_DataGateway;
            
            private string _Cfg_Cmd_Add_IPSite;
            
            private string _Cfg_Cmd_Add_Lcp;
            
            private string _Cfg_Cmd_Add_Peer;
            
            private string _Cfg_Cmd_Add_RFSite;
            
            private string _Cfg_Cmd_Add_Site;
            
            private string _Cfg_Cmd_Add_SwiftAgent;
            
            private string _Cfg_Cmd_Add_RalreNexEnterprise;
            
            private string _Cfg_Cmd_Add_VRCGateway;
            
            private string _Cfg_Cmd_Add_WatchPM;
            
            private string _Cfg_Cmd_DefaultValue;
            
            private string _Cfg_Cmd_DisableSystem;
            
            private string _Cfg_Cmd_EnableSystem;
            
            private string _Cfg_Cmd_Remove;
            
            private string _Cfg_Cmd_RemoveSystem;
            
            private string _Cfg_Cmd_Save;
            
            private string _Cfg_Cmd_TestConnection;
            
            private string _Cfg_Cmd_UndoChanges;
            
            private string _Cfg_Common_Authenticationkey;
            
            private string _Cfg_Common_Connection;
            
            private string _Cfg_Common_IPAddress;
            
            private string _Cfg_Common_Localport;
            
            private string _Cfg_Common_MasterIPAddress;
            
            private string _Cfg_Common_MasterPeer;
            
            private string _Cfg_Common_MasterUDPPort;
            
            private string _Cfg_Common_Port;
            
            private string _Cfg_Common_SNMPID;
            
            private string _Cfg_Common_SystemName;
            
            private string _Cfg_Common_SystemType;
            
            private string _Cfg_Common_RalreNexlocalport;
            
            private string _Cfg_Common_RalreNexPeerID;
            
            private string _Cfg_Gen_BasicPrivacyKeyID;
            
            private string _Cfg_Gen_PrivacyType;
            
            private string _Cfg_Gen_Privacy_SpecifyAlgorithm;
            
            private string _Cfg_Gen_Privacy_SpecifyKeyId;
            
            private string _Cfg_Gen_Privacy_SpecifyKeyName;
            
            private string _Cfg_Gen_Privacy_SpecifyKeys;
            
            private string _Cfg_Gen_Privacy_Value;
            
            private string _Cfg_Gen_RalreNexServer;
            
            private string _Cfg_Health_Cmd_Import;
            
            private string _Cfg_Health_Cmd_ImportAll;
            
            private string _Cfg_Health_Cmd_Reload;
            
            private string _Cfg_Health_Cmd_Test;
            
            private string _Cfg_Health_Col_Imported;
            
            private string _Cfg_Health_Col_IPaddress;
            
            private string _Cfg_Health_Col_Name;
            
            private string _Cfg_Health_EnterpriseInfo;
            
            private string _Cfg_Health_ImportConfSettings;
            
            private string _Cfg_Health_RalreNexEnterprise;
            
            private string _Cfg_Persistance_AddCallContact;
            
            private string _Cfg_Persistance_AddCallContactsRange;
            
            private string _Cfg_Persistance_Advanced;
            
            private string _Cfg_Persistance_AllCall;
            
            private string _Cfg_Persistance_AllChannelsBusyThreshold;
            
            private string _Cfg_Persistance_AllowSync;
            
            private string _Cfg_Persistance_CallContactID;
            
            private string _Cfg_Persistance_Cmd_AddRange;
            
            private string _Cfg_Persistance_Cmd_Delete;
            
            private string _Cfg_Persistance_Cmd_Edit;
            
            private string _Cfg_Persistance_Col_Enable;
            
            private string _Cfg_Persistance_Col_Range;
            
            private string _Cfg_Persistance_Col_ShowInConsole;
            
            private string _Cfg_Persistance_Col_StoreData;
            
            private string _Cfg_Persistance_Col_StoreVoice;
            
            private string _Cfg_Persistance_DataStorage;
            
            private string _Cfg_Persistance_EnableGroupFilter;
            
            private string _Cfg_Persistance_EnablePrivateFilter;
            
            private string _Cfg_Persistance_From;
            
            private string _Cfg_Persistance_GroupCall;
            
            private string _Cfg_Persistance_GroupIdRange;
            
            private string _Cfg_Persistance_PrivateCall;
            
            private string _Cfg_Persistance_RradioIdRange;
            
            private string _Cfg_Persistance_ShowAllCall;
            
            private string _Cfg_Persistance_StoreRCM;
            
            private string _Cfg_Persistance_StoreVoiceAllCall;
            
            private string _Cfg_Persistance_To;
            
            private string _Cfg_Privacy_aes256;
            
            private string _Cfg_Privacy_aesPritatro;
            
            private string _Cfg_Privacy_Algorithm;
            
            private string _Cfg_Privacy_arc4;
            
            private string _Cfg_Privacy_Cmd_Delete;
            
            private string _Cfg_Privacy_Cmd_Edit;
            
            private string _Cfg_Privacy_Cmd_File;
            
            private string _Cfg_Privacy_Cmd_LoadFromFile;
            
            private string _Cfg_Privacy_Cmd_Newkey;
            
            private string _Cfg_Privacy_Cmd_SaveToFile;
            
            private string _Cfg_Privacy_KeyID;
            
            private string _Cfg_Privacy_KeyName;
            
            private string _Cfg_Privacy_KeyValue;
            
            private string _Cfg_Swift_AudioFormat;
            
            private string _Cfg_Swift_IgnoreVoiceData;
            
            private string _Cfg_Swift_VoIPPort;
            
            private string _Enum_PrivacyTypes_Basic;
            
            private string _Enum_PrivacyTypes_Enhanced;
            
            private string _Enum_PrivacyTypes_None;
            
            private string _Cfg_CapMaxElement_BaseIP;
            
            private string _Cfg_CapMaxElement_IP;
            
            private string _Cfg_CapMaxElement_RouterIP;
            
            private string _Cfg_CapMaxPeer_Alias;
            
            private string _Cfg_CapMaxPeer_HostName;
            
            private string _Cfg_CapMaxPeer_PeerId;
            
            private string _Cfg_Cmd_TestListeningPort;
            
            private string _Cfg_Common_General;
            
            private string _Cfg_Health_Yes;
            
            private string _Cfg_Persistance_Cmd_GroupRange;
            
            private string _Cfg_Persistance_Cmd_SpecifiedGroup;
            
            private string _Cfg_Privacy;
            
            private string _Dashboard_RadiosPerSite;
            
            private string _Dashboard_RadiosPerGroup;
            
            private string _Dashboard_PresenceNotifierOverview;
            
            private string _Dashboard_Search;
            
            private string _Dashboard_RadiosPerSitesHeader;
            
            private string _Dashboard_RadiosPerGroupsHeader;
            
            private string _Dashboard_TimeSpanFormatString;
            
            private string _Dashboard_groupDetails;
            
            private string _Dashboard_otherGroups;
            
            private string _Dashboard_otherSites;
            
            private string _Dashboard_siteDetails;
            
            private string _Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader;
            
            private string _Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess;
            
            private string _Cfg_Cmd_res_LoadEnterpriseSettingsHeader;
            
            private string _Cfg_Cmd_res_LoadEnterpriseSettingsSuccess;
            
            private string _Cfg_Cmd_res_TestConnectionHeader;
            
            private string _Cfg_Cmd_res_TestConnectionSuccess;
            
            private string _Cfg_Cmd_res_TestEnterpriseSettingHeader;
            
            private string _Cfg_Cmd_res_TestEnterpriseSettingSuccess;
            
            private string _Cfg_Confirm;
            
            private string _Cfg_Info_Apply;
            
            private string _Cfg_Info_ConfigurationNotChanged;
            
            private string _Cfg_Info_Header;
            
            private string _Cfg_Info_InitWidget;
            
            private string _Dashboard_SystemItemsCount;
            
            private string _Dashboard_major;
            
            private string _Dashboard_minor;
            
            private string _Dashboard_normal;
            
            private string _Dashboard_offline;
            
            private string _Dashboard_totalItems;
            
            private string _Dashboard_normalItems;
            
            private string _Dashboard_offlineItems;
            
            private string _Cfg_Cmd_Add_CapacityPlus;
            
            private string _Dashboard_group;
            
            private string _Cfg_CapMaxTc_LocalPort;
            
            private string _Dashboard_fileName;
            
            private string _Dashboard_cActiveCalls;
            
            private string _Dashboard_cControllers;
            
            private string _Dashboard_cOnline;
            
            private string _Dashboard_cQueuedCalls;
            
            private string _Dashboard_cRadios;
            
            private string _Dashboard_cRetrs;
            
            private string _Dashboard_cSites;
            
            private string _Cfg_Bridge_ContactCall_allGroups;
            
            private string _Cfg_Bridge_ContactCall_group;
            
            private string _Cfg_Bridge_ContactCall_rangeGroups;
            
            private string _Enum_FilterCriteria_AllowCallsFromSubscribers;
            
            private string _Enum_FilterCriteria_AllowCallsOnGroups;
            
            private string _Enum_FilterCriteria_AllowCallsToSubscribers;
            
            private string _Enum_FilterCriteria_AllowInSystem;
            
            private string _Enum_FilterCriteria_AllowStoreData;
            
            private string _Enum_FilterCriteria_AllowStoreVoice;
            
            private string _Cfg_ContactCall_allSubscribers;
            
            private string _Cfg_ContactCall_rangeSubscribers;
            
            private string _Cfg_Persistance_Allowed;
            
            private string _Cfg_Persistance_Disallowed;
            
            private string _Cfg_CapMaxTC_VrcIp;
            
            private string _Cfg_CapMaxVrc_Encryption;
            
            private string _Cfg_CapMaxDgw_Ip;
            
            private string _Dashboard_redundant;
            
            private string _Dashboard_unlicensed;
            
            private string _Dashboard_majorItems;
            
            private string _Dashboard_minorItems;
            
            private string _Dashboard_redundancyItems;
            
            private string _Dashboard_unlicensedItems;
            
            private string _ModemTemperature;
            
            private string _PATemperature;
            
            private string _Cfg_Health_ImportAliases;
            
            private string _Cfg_Health_Cmd_ReloadAliases;
            
            private string _Cfg_Health_ImportAliases_import;
            
            private string _Cfg_Health_ImportAliases_info;
            
            private string _Cfg_Health_ImportAliases_totalGroups;
            
            private string _Cfg_Health_ImportAliases_totalRadios;
            
            private string _ImportAliasesMessageBox_details;
            
            private string _ImportAliasesMessageBox_success;
            
            private string _MessageBox_importGroups;
            
            private string _MessageBox_importGroups_details;
            
            private string _MessageBox_importRadios;
            
            private string _MessageBox_importRadios_details;
            
            private string _NotSelected;
            
            private string _Cfg_Cmd_Add_Erdm;
            
            private string _Cfg_AddCallContact;
            
            private string _Cfg_AddCallContactRange;
            
            private string _Cfg_AddPrivacyKey;
            
            private string _Cfg_EditPrivacyKey;
            
            private string _Cfg_Reset;
            
            private string _Cfg_Reset_Desc;
            
            private string _ConfigHealth_disabled;
            
            private string _Cfg_Cmd_res_ImportEnterpriseSettingsHeader;
            
            private string _MessageBox_conflictHeader;
            
            private string _MessageBox_conflict;
            
            private string _Configuration_agentRedNameFormat;
            
            private string _Cfg_widget_apply;
            
            private string _Cfg_widget_apply_tooltip;
            
            private string _Cfg_widget_cancelAll;
            
            private string _Cfg_widget_cancelAll_tooltip;
            
            private string _Cfg_widget_edit;
            
            private string _Cfg_widget_exit_tooltip;
            
            private string _Cfg_widget_showSlots;
            
            private string _DiscardCancelMessageBox_header;
            
            private string _DiscardCancelMessageBox_text;
            
            private string _Cfg_Cmd_CancelDelete;
            
            private string _Cfg_ApplyCancel_header;
            
            private string _Cfg_ApplyCancel_text;
            
            private string _Cfg_Privacy_KeyNameEmpty;
            
            private string _Cfg_Privacy_KeyValueEmpty;
            
            private string _Cfg_SysGeneric_LoadPeers;
            
            private string _Cfg_captureFail_header;
            
            private string _Cfg_captureFail_text;
            
            private string _Cfg_Privacy_NewKeyName;
            
            private string _Cfg_Health_WatchInfo;
            
            private string _Dashboard_cActiveCalls_tooltip;
            
            private string _Dashboard_cControllers_tooltip;
            
            private string _Dashboard_cOnline_tooltip;
            
            private string _Dashboard_cQueuedCalls_tooltip;
            
            private string _Dashboard_cRadios_tooltip;
            
            private string _Dashboard_cRetrs_tooltip;
            
            private string _Dashboard_cSites_tooltip;
            
            private string _txt_ValidationError;
            
            private string _Cfg_Common_WatchPMPort;
            
            private string _Cfg_Cmd_SaveAndRestart;
            
            private string _Dashboard_pleaseAddCapMax;
            
            private string _Cfg_WatchPm_Port;
            
            private string _Enum_LinkStatus_Empty;
            
            private string _Enum_LinkStatus_Unknown;
            
            private string _Enum_LinkStatus_Ok;
            
            private string _Enum_LinkStatus_Warning;
            
            private string _Enum_LinkStatus_Error;
            
            private string _Enum_LinkStatus_Error_RemovedFromEnterprise;
            
            private string _Enum_LinkStatus_Error_SystemTypeMismatch;
            
            private string _Enum_LinkStatus_Error_Endpoint;
            
            private string _Enum_LinkStatus_Warning_SystemDisabled;
            
            private string _Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled;
            
            private string _Enum_LinkStatus_Warning_CapMaxNoDgw;
            
            private string _Enum_LinkStatus_Warning_CapMaxAllDgwDisabled;
            
            private string _Enum_LinkStatus_Unknown_Unknown;
            
            public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string name) {
                if((PropertyChanged != null)) {
                    PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }
                        
            public string AnalysisMode_avgChannelsView {
                get {
                    return this._AnalysisMode_avgChannelsView;
                }
                set {
                    this._AnalysisMode_avgChannelsView = value;
                    OnPropertyChanged("AnalysisMode_avgChannelsView");
                }
            }
            
            public string AnalysisMode_BlackoutReview {
                get {
                    return this._AnalysisMode_BlackoutReview;
                }
                set {
                    this._AnalysisMode_BlackoutReview = value;
                    OnPropertyChanged("AnalysisMode_BlackoutReview");
                }
            }
            
            public string AnalysisMode_coverage {
                get {
                    return this._AnalysisMode_coverage;
                }
                set {
                    this._AnalysisMode_coverage = value;
                    OnPropertyChanged("AnalysisMode_coverage");
                }
            }
            
            public string AnalysisMode_datariview {
                get {
                    return this._AnalysisMode_datariview;
                }
                set {
                    this._AnalysisMode_datariview = value;
                    OnPropertyChanged("AnalysisMode_datariview");
                }
            }
            
            public string AnalysisMode_DiagEventViewer {
                get {
                    return this._AnalysisMode_DiagEventViewer;
                }
                set {
                    this._AnalysisMode_DiagEventViewer = value;
                    OnPropertyChanged("AnalysisMode_DiagEventViewer");
                }
            }
            
            public string AnalysisMode_ForSlots {
                get {
                    return this._AnalysisMode_ForSlots;
                }
                set {
                    this._AnalysisMode_ForSlots = value;
                    OnPropertyChanged("AnalysisMode_ForSlots");
                }
            }
            
            public string AnalysisMode_groupTrafficSources {
                get {
                    return this._AnalysisMode_groupTrafficSources;
                }
                set {
                    this._AnalysisMode_groupTrafficSources = value;
                    OnPropertyChanged("AnalysisMode_groupTrafficSources");
                }
            }
            
            public string AnalysisMode_maxChannelsView {
                get {
                    return this._AnalysisMode_maxChannelsView;
                }
                set {
                    this._AnalysisMode_maxChannelsView = value;
                    OnPropertyChanged("AnalysisMode_maxChannelsView");
                }
            }
        }
    }
}
