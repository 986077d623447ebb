#pragma warning disable 1591

namespace GALVETIX.Watch.WidgetFactory.Properties {
    /// <summary>
    ///   Предоставляет доступ к локализованным строковым ресурсам.
    /// </summary>
    public partial class Resources {
        private partial class Resources_DO: IResources_DO, System.ComponentModel.INotifyPropertyChanged {
				public string Cfg_Persistance_AddCallContactsRange {
				            get {
				                return _Cfg_Persistance_AddCallContactsRange;
				            }
				            set {
				                _Cfg_Persistance_AddCallContactsRange = value;
				                OnPropertyChanged("Cfg_Persistance_AddCallContactsRange");
				            }
				        }
				public string Cfg_Persistance_Advanced {
				            get {
				                return _Cfg_Persistance_Advanced;
				            }
				            set {
				                _Cfg_Persistance_Advanced = value;
				                OnPropertyChanged("Cfg_Persistance_Advanced");
				            }
				        }
				public string Cfg_Persistance_AllCall {
				            get {
				                return _Cfg_Persistance_AllCall;
				            }
				            set {
				                _Cfg_Persistance_AllCall = value;
				                OnPropertyChanged("Cfg_Persistance_AllCall");
				            }
				        }
				public string Cfg_Persistance_AllChannelsBusyThreshold {
				            get {
				                return _Cfg_Persistance_AllChannelsBusyThreshold;
				            }
				            set {
				                _Cfg_Persistance_AllChannelsBusyThreshold = value;
				                OnPropertyChanged("Cfg_Persistance_AllChannelsBusyThreshold");
				            }
				        }
				public string Cfg_Persistance_AllowSync {
				            get {
				                return _Cfg_Persistance_AllowSync;
				            }
				            set {
				                _Cfg_Persistance_AllowSync = value;
				                OnPropertyChanged("Cfg_Persistance_AllowSync");
				            }
				        }
				public string Cfg_Persistance_CallContactID {
				            get {
				                return _Cfg_Persistance_CallContactID;
				            }
				            set {
				                _Cfg_Persistance_CallContactID = value;
				                OnPropertyChanged("Cfg_Persistance_CallContactID");
				            }
				        }
				public string Cfg_Persistance_Cmd_AddRange {
				            get {
				                return _Cfg_Persistance_Cmd_AddRange;
				            }
				            set {
				                _Cfg_Persistance_Cmd_AddRange = value;
				                OnPropertyChanged("Cfg_Persistance_Cmd_AddRange");
				            }
				        }
				public string Cfg_Persistance_Cmd_Delete {
				            get {
				                return _Cfg_Persistance_Cmd_Delete;
				            }
				            set {
				                _Cfg_Persistance_Cmd_Delete = value;
				                OnPropertyChanged("Cfg_Persistance_Cmd_Delete");
				            }
				        }
				public string Cfg_Persistance_Cmd_Edit {
				            get {
				                return _Cfg_Persistance_Cmd_Edit;
				            }
				            set {
				                _Cfg_Persistance_Cmd_Edit = value;
				                OnPropertyChanged("Cfg_Persistance_Cmd_Edit");
				            }
				        }
				public string Cfg_Persistance_Col_Enable {
				            get {
				                return _Cfg_Persistance_Col_Enable;
				            }
				            set {
				                _Cfg_Persistance_Col_Enable = value;
				                OnPropertyChanged("Cfg_Persistance_Col_Enable");
				            }
				        }
				public string Cfg_Persistance_Col_Range {
				            get {
				                return _Cfg_Persistance_Col_Range;
				            }
				            set {
				                _Cfg_Persistance_Col_Range = value;
				                OnPropertyChanged("Cfg_Persistance_Col_Range");
				            }
				        }
				public string Cfg_Persistance_Col_ShowInConsole {
				            get {
				                return _Cfg_Persistance_Col_ShowInConsole;
				            }
				            set {
				                _Cfg_Persistance_Col_ShowInConsole = value;
				                OnPropertyChanged("Cfg_Persistance_Col_ShowInConsole");
				            }
				        }
				public string Cfg_Persistance_Col_StoreData {
				            get {
				                return _Cfg_Persistance_Col_StoreData;
				            }
				            set {
				                _Cfg_Persistance_Col_StoreData = value;
				                OnPropertyChanged("Cfg_Persistance_Col_StoreData");
				            }
				        }
				public string Cfg_Persistance_Col_StoreVoice {
				            get {
				                return _Cfg_Persistance_Col_StoreVoice;
				            }
				            set {
				                _Cfg_Persistance_Col_StoreVoice = value;
				                OnPropertyChanged("Cfg_Persistance_Col_StoreVoice");
				            }
				        }
				public string Cfg_Persistance_DataStorage {
				            get {
				                return _Cfg_Persistance_DataStorage;
				            }
				            set {
				                _Cfg_Persistance_DataStorage = value;
				                OnPropertyChanged("Cfg_Persistance_DataStorage");
				            }
				        }
				public string Cfg_Persistance_EnableGroupFilter {
				            get {
				                return _Cfg_Persistance_EnableGroupFilter;
				            }
				            set {
				                _Cfg_Persistance_EnableGroupFilter = value;
				                OnPropertyChanged("Cfg_Persistance_EnableGroupFilter");
				            }
				        }
				public string Cfg_Persistance_EnablePrivateFilter {
				            get {
				                return _Cfg_Persistance_EnablePrivateFilter;
				            }
				            set {
				                _Cfg_Persistance_EnablePrivateFilter = value;
				                OnPropertyChanged("Cfg_Persistance_EnablePrivateFilter");
				            }
				        }
				public string Cfg_Persistance_From {
				            get {
				                return _Cfg_Persistance_From;
				            }
				            set {
				                _Cfg_Persistance_From = value;
				                OnPropertyChanged("Cfg_Persistance_From");
				            }
				        }
				public string Cfg_Persistance_GroupCall {
				            get {
				                return _Cfg_Persistance_GroupCall;
				            }
				            set {
				                _Cfg_Persistance_GroupCall = value;
				                OnPropertyChanged("Cfg_Persistance_GroupCall");
				            }
				        }
				public string Cfg_Persistance_GroupIdRange {
				            get {
				                return _Cfg_Persistance_GroupIdRange;
				            }
				            set {
				                _Cfg_Persistance_GroupIdRange = value;
				                OnPropertyChanged("Cfg_Persistance_GroupIdRange");
				            }
				        }
				public string Cfg_Persistance_PrivateCall {
				            get {
				                return _Cfg_Persistance_PrivateCall;
				            }
				            set {
				                _Cfg_Persistance_PrivateCall = value;
				                OnPropertyChanged("Cfg_Persistance_PrivateCall");
				            }
				        }
				public string Cfg_Persistance_RradioIdRange {
				            get {
				                return _Cfg_Persistance_RradioIdRange;
				            }
				            set {
				                _Cfg_Persistance_RradioIdRange = value;
				                OnPropertyChanged("Cfg_Persistance_RradioIdRange");
				            }
				        }
				public string Cfg_Persistance_ShowAllCall {
				            get {
				                return _Cfg_Persistance_ShowAllCall;
				            }
				            set {
				                _Cfg_Persistance_ShowAllCall = value;
				                OnPropertyChanged("Cfg_Persistance_ShowAllCall");
				            }
				        }
				public string Cfg_Persistance_StoreRCM {
				            get {
				                return _Cfg_Persistance_StoreRCM;
				            }
				            set {
				                _Cfg_Persistance_StoreRCM = value;
				                OnPropertyChanged("Cfg_Persistance_StoreRCM");
				            }
				        }
				public string Cfg_Persistance_StoreVoiceAllCall {
				            get {
				                return _Cfg_Persistance_StoreVoiceAllCall;
				            }
				            set {
				                _Cfg_Persistance_StoreVoiceAllCall = value;
				                OnPropertyChanged("Cfg_Persistance_StoreVoiceAllCall");
				            }
				        }
				public string Cfg_Persistance_To {
				            get {
				                return _Cfg_Persistance_To;
				            }
				            set {
				                _Cfg_Persistance_To = value;
				                OnPropertyChanged("Cfg_Persistance_To");
				            }
				        }
				public string Cfg_Privacy_aes256 {
				            get {
				                return _Cfg_Privacy_aes256;
				            }
				            set {
				                _Cfg_Privacy_aes256 = value;
				                OnPropertyChanged("Cfg_Privacy_aes256");
				            }
				        }
				public string Cfg_Privacy_aesPritatro {
				            get {
				                return _Cfg_Privacy_aesPritatro;
				            }
				            set {
				                _Cfg_Privacy_aesPritatro = value;
				                OnPropertyChanged("Cfg_Privacy_aesPritatro");
				            }
				        }
				public string Cfg_Privacy_Algorithm {
				            get {
				                return _Cfg_Privacy_Algorithm;
				            }
				            set {
				                _Cfg_Privacy_Algorithm = value;
				                OnPropertyChanged("Cfg_Privacy_Algorithm");
				            }
				        }
				public string Cfg_Privacy_arc4 {
				            get {
				                return _Cfg_Privacy_arc4;
				            }
				            set {
				                _Cfg_Privacy_arc4 = value;
				                OnPropertyChanged("Cfg_Privacy_arc4");
				            }
				        }
				public string Cfg_Privacy_Cmd_Delete {
				            get {
				                return _Cfg_Privacy_Cmd_Delete;
				            }
				            set {
				                _Cfg_Privacy_Cmd_Delete = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_Delete");
				            }
				        }
				public string Cfg_Privacy_Cmd_Edit {
				            get {
				                return _Cfg_Privacy_Cmd_Edit;
				            }
				            set {
				                _Cfg_Privacy_Cmd_Edit = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_Edit");
				            }
				        }
				public string Cfg_Privacy_Cmd_File {
				            get {
				                return _Cfg_Privacy_Cmd_File;
				            }
				            set {
				                _Cfg_Privacy_Cmd_File = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_File");
				            }
				        }
				public string Cfg_Privacy_Cmd_LoadFromFile {
				            get {
				                return _Cfg_Privacy_Cmd_LoadFromFile;
				            }
				            set {
				                _Cfg_Privacy_Cmd_LoadFromFile = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_LoadFromFile");
				            }
				        }
				public string Cfg_Privacy_Cmd_Newkey {
				            get {
				                return _Cfg_Privacy_Cmd_Newkey;
				            }
				            set {
				                _Cfg_Privacy_Cmd_Newkey = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_Newkey");
				            }
				        }
				public string Cfg_Privacy_Cmd_SaveToFile {
				            get {
				                return _Cfg_Privacy_Cmd_SaveToFile;
				            }
				            set {
				                _Cfg_Privacy_Cmd_SaveToFile = value;
				                OnPropertyChanged("Cfg_Privacy_Cmd_SaveToFile");
				            }
				        }
				public string Cfg_Privacy_KeyID {
				            get {
				                return _Cfg_Privacy_KeyID;
				            }
				            set {
				                _Cfg_Privacy_KeyID = value;
				                OnPropertyChanged("Cfg_Privacy_KeyID");
				            }
				        }
				public string Cfg_Privacy_KeyName {
				            get {
				                return _Cfg_Privacy_KeyName;
				            }
				            set {
				                _Cfg_Privacy_KeyName = value;
				                OnPropertyChanged("Cfg_Privacy_KeyName");
				            }
				        }
				public string Cfg_Privacy_KeyValue {
				            get {
				                return _Cfg_Privacy_KeyValue;
				            }
				            set {
				                _Cfg_Privacy_KeyValue = value;
				                OnPropertyChanged("Cfg_Privacy_KeyValue");
				            }
				        }
				public string Cfg_Swift_AudioFormat {
				            get {
				                return _Cfg_Swift_AudioFormat;
				            }
				            set {
				                _Cfg_Swift_AudioFormat = value;
				                OnPropertyChanged("Cfg_Swift_AudioFormat");
				            }
				        }
				public string Cfg_Swift_IgnoreVoiceData {
				            get {
				                return _Cfg_Swift_IgnoreVoiceData;
				            }
				            set {
				                _Cfg_Swift_IgnoreVoiceData = value;
				                OnPropertyChanged("Cfg_Swift_IgnoreVoiceData");
				            }
				        }
				public string Cfg_Swift_VoIPPort {
				            get {
				                return _Cfg_Swift_VoIPPort;
				            }
				            set {
				                _Cfg_Swift_VoIPPort = value;
				                OnPropertyChanged("Cfg_Swift_VoIPPort");
				            }
				        }
				public string Enum_PrivacyTypes_Basic {
				            get {
				                return _Enum_PrivacyTypes_Basic;
				            }
				            set {
				                _Enum_PrivacyTypes_Basic = value;
				                OnPropertyChanged("Enum_PrivacyTypes_Basic");
				            }
				        }
				public string Enum_PrivacyTypes_Enhanced {
				            get {
				                return _Enum_PrivacyTypes_Enhanced;
				            }
				            set {
				                _Enum_PrivacyTypes_Enhanced = value;
				                OnPropertyChanged("Enum_PrivacyTypes_Enhanced");
				            }
				        }
				public string Enum_PrivacyTypes_None {
				            get {
				                return _Enum_PrivacyTypes_None;
				            }
				            set {
				                _Enum_PrivacyTypes_None = value;
				                OnPropertyChanged("Enum_PrivacyTypes_None");
				            }
				        }
				public string Cfg_CapMaxElement_BaseIP {
				            get {
				                return _Cfg_CapMaxElement_BaseIP;
				            }
				            set {
				                _Cfg_CapMaxElement_BaseIP = value;
				                OnPropertyChanged("Cfg_CapMaxElement_BaseIP");
				            }
				        }
				public string Cfg_CapMaxElement_IP {
				            get {
				                return _Cfg_CapMaxElement_IP;
				            }
				            set {
				                _Cfg_CapMaxElement_IP = value;
				                OnPropertyChanged("Cfg_CapMaxElement_IP");
				            }
				        }
				public string Cfg_CapMaxElement_RouterIP {
				            get {
				                return _Cfg_CapMaxElement_RouterIP;
				            }
				            set {
				                _Cfg_CapMaxElement_RouterIP = value;
				                OnPropertyChanged("Cfg_CapMaxElement_RouterIP");
				            }
				        }
				public string Cfg_CapMaxPeer_Alias {
				            get {
				                return _Cfg_CapMaxPeer_Alias;
				            }
				            set {
				                _Cfg_CapMaxPeer_Alias = value;
				                OnPropertyChanged("Cfg_CapMaxPeer_Alias");
				            }
				        }
				public string Cfg_CapMaxPeer_HostName {
				            get {
				                return _Cfg_CapMaxPeer_HostName;
				            }
				            set {
				                _Cfg_CapMaxPeer_HostName = value;
				                OnPropertyChanged("Cfg_CapMaxPeer_HostName");
				            }
				        }
				public string Cfg_CapMaxPeer_PeerId {
				            get {
				                return _Cfg_CapMaxPeer_PeerId;
				            }
				            set {
				                _Cfg_CapMaxPeer_PeerId = value;
				                OnPropertyChanged("Cfg_CapMaxPeer_PeerId");
				            }
				        }
				public string Cfg_Cmd_TestListeningPort {
				            get {
				                return _Cfg_Cmd_TestListeningPort;
				            }
				            set {
				                _Cfg_Cmd_TestListeningPort = value;
				                OnPropertyChanged("Cfg_Cmd_TestListeningPort");
				            }
				        }
				public string Cfg_Common_General {
				            get {
				                return _Cfg_Common_General;
				            }
				            set {
				                _Cfg_Common_General = value;
				                OnPropertyChanged("Cfg_Common_General");
				            }
				        }
				public string Cfg_Health_Yes {
				            get {
				                return _Cfg_Health_Yes;
				            }
				            set {
				                _Cfg_Health_Yes = value;
				                OnPropertyChanged("Cfg_Health_Yes");
				            }
				        }
				public string Cfg_Persistance_Cmd_GroupRange {
				            get {
				                return _Cfg_Persistance_Cmd_GroupRange;
				            }
				            set {
				                _Cfg_Persistance_Cmd_GroupRange = value;
				                OnPropertyChanged("Cfg_Persistance_Cmd_GroupRange");
				            }
				        }
				public string Cfg_Persistance_Cmd_SpecifiedGroup {
				            get {
				                return _Cfg_Persistance_Cmd_SpecifiedGroup;
				            }
				            set {
				                _Cfg_Persistance_Cmd_SpecifiedGroup = value;
				                OnPropertyChanged("Cfg_Persistance_Cmd_SpecifiedGroup");
				            }
				        }
				public string Cfg_Privacy {
				            get {
				                return _Cfg_Privacy;
				            }
				            set {
				                _Cfg_Privacy = value;
				                OnPropertyChanged("Cfg_Privacy");
				            }
				        }
				public string Dashboard_RadiosPerSite {
				            get {
				                return _Dashboard_RadiosPerSite;
				            }
				            set {
				                _Dashboard_RadiosPerSite = value;
				                OnPropertyChanged("Dashboard_RadiosPerSite");
				            }
				        }
				public string Dashboard_RadiosPerGroup {
				            get {
				                return _Dashboard_RadiosPerGroup;
				            }
				            set {
				                _Dashboard_RadiosPerGroup = value;
				                OnPropertyChanged("Dashboard_RadiosPerGroup");
				            }
				        }
				public string Dashboard_PresenceNotifierOverview {
				            get {
				                return _Dashboard_PresenceNotifierOverview;
				            }
				            set {
				                _Dashboard_PresenceNotifierOverview = value;
				                OnPropertyChanged("Dashboard_PresenceNotifierOverview");
				            }
				        }
				public string Dashboard_Search {
				            get {
				                return _Dashboard_Search;
				            }
				            set {
				                _Dashboard_Search = value;
				                OnPropertyChanged("Dashboard_Search");
				            }
				        }
				public string Dashboard_RadiosPerSitesHeader {
				            get {
				                return _Dashboard_RadiosPerSitesHeader;
				            }
				            set {
				                _Dashboard_RadiosPerSitesHeader = value;
				                OnPropertyChanged("Dashboard_RadiosPerSitesHeader");
				            }
				        }
				public string Dashboard_RadiosPerGroupsHeader {
				            get {
				                return _Dashboard_RadiosPerGroupsHeader;
				            }
				            set {
				                _Dashboard_RadiosPerGroupsHeader = value;
				                OnPropertyChanged("Dashboard_RadiosPerGroupsHeader");
				            }
				        }
				public string Dashboard_TimeSpanFormatString {
				            get {
				                return _Dashboard_TimeSpanFormatString;
				            }
				            set {
				                _Dashboard_TimeSpanFormatString = value;
				                OnPropertyChanged("Dashboard_TimeSpanFormatString");
				            }
				        }
				public string Dashboard_groupDetails {
				            get {
				                return _Dashboard_groupDetails;
				            }
				            set {
				                _Dashboard_groupDetails = value;
				                OnPropertyChanged("Dashboard_groupDetails");
				            }
				        }
				public string Dashboard_otherGroups {
				            get {
				                return _Dashboard_otherGroups;
				            }
				            set {
				                _Dashboard_otherGroups = value;
				                OnPropertyChanged("Dashboard_otherGroups");
				            }
				        }
				public string Dashboard_otherSites {
				            get {
				                return _Dashboard_otherSites;
				            }
				            set {
				                _Dashboard_otherSites = value;
				                OnPropertyChanged("Dashboard_otherSites");
				            }
				        }
				public string Dashboard_siteDetails {
				            get {
				                return _Dashboard_siteDetails;
				            }
				            set {
				                _Dashboard_siteDetails = value;
				                OnPropertyChanged("Dashboard_siteDetails");
				            }
				        }
				public string Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader {
				            get {
				                return _Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader;
				            }
				            set {
				                _Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader = value;
				                OnPropertyChanged("Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader");
				            }
				        }
				public string Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess {
				            get {
				                return _Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess;
				            }
				            set {
				                _Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess = value;
				                OnPropertyChanged("Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess");
				            }
				        }
				public string Cfg_Cmd_res_LoadEnterpriseSettingsHeader {
				            get {
				                return _Cfg_Cmd_res_LoadEnterpriseSettingsHeader;
				            }
				            set {
				                _Cfg_Cmd_res_LoadEnterpriseSettingsHeader = value;
				                OnPropertyChanged("Cfg_Cmd_res_LoadEnterpriseSettingsHeader");
				            }
				        }
				public string Cfg_Cmd_res_LoadEnterpriseSettingsSuccess {
				            get {
				                return _Cfg_Cmd_res_LoadEnterpriseSettingsSuccess;
				            }
				            set {
				                _Cfg_Cmd_res_LoadEnterpriseSettingsSuccess = value;
				                OnPropertyChanged("Cfg_Cmd_res_LoadEnterpriseSettingsSuccess");
				            }
				        }
				public string Cfg_Cmd_res_TestConnectionHeader {
				            get {
				                return _Cfg_Cmd_res_TestConnectionHeader;
				            }
				            set {
				                _Cfg_Cmd_res_TestConnectionHeader = value;
				                OnPropertyChanged("Cfg_Cmd_res_TestConnectionHeader");
				            }
				        }
				public string Cfg_Cmd_res_TestConnectionSuccess {
				            get {
				                return _Cfg_Cmd_res_TestConnectionSuccess;
				            }
				            set {
				                _Cfg_Cmd_res_TestConnectionSuccess = value;
				                OnPropertyChanged("Cfg_Cmd_res_TestConnectionSuccess");
				            }
				        }
				public string Cfg_Cmd_res_TestEnterpriseSettingHeader {
				            get {
				                return _Cfg_Cmd_res_TestEnterpriseSettingHeader;
				            }
				            set {
				                _Cfg_Cmd_res_TestEnterpriseSettingHeader = value;
				                OnPropertyChanged("Cfg_Cmd_res_TestEnterpriseSettingHeader");
				            }
				        }
				public string Cfg_Cmd_res_TestEnterpriseSettingSuccess {
				            get {
				                return _Cfg_Cmd_res_TestEnterpriseSettingSuccess;
				            }
				            set {
				                _Cfg_Cmd_res_TestEnterpriseSettingSuccess = value;
				                OnPropertyChanged("Cfg_Cmd_res_TestEnterpriseSettingSuccess");
				            }
				        }
				public string Cfg_Confirm {
				            get {
				                return _Cfg_Confirm;
				            }
				            set {
				                _Cfg_Confirm = value;
				                OnPropertyChanged("Cfg_Confirm");
				            }
				        }
				public string Cfg_Info_Apply {
				            get {
				                return _Cfg_Info_Apply;
				            }
				            set {
				                _Cfg_Info_Apply = value;
				                OnPropertyChanged("Cfg_Info_Apply");
				            }
				        }
				public string Cfg_Info_ConfigurationNotChanged {
				            get {
				                return _Cfg_Info_ConfigurationNotChanged;
				            }
				            set {
				                _Cfg_Info_ConfigurationNotChanged = value;
				                OnPropertyChanged("Cfg_Info_ConfigurationNotChanged");
				            }
				        }
				public string Cfg_Info_Header {
				            get {
				                return _Cfg_Info_Header;
				            }
				            set {
				                _Cfg_Info_Header = value;
				                OnPropertyChanged("Cfg_Info_Header");
				            }
				        }
				public string Cfg_Info_InitWidget {
				            get {
				                return _Cfg_Info_InitWidget;
				            }
				            set {
				                _Cfg_Info_InitWidget = value;
				                OnPropertyChanged("Cfg_Info_InitWidget");
				            }
				        }
				public string Dashboard_SystemItemsCount {
				            get {
				                return _Dashboard_SystemItemsCount;
				            }
				            set {
				                _Dashboard_SystemItemsCount = value;
				                OnPropertyChanged("Dashboard_SystemItemsCount");
				            }
				        }
				public string Dashboard_major {
				            get {
				                return _Dashboard_major;
				            }
				            set {
				                _Dashboard_major = value;
				                OnPropertyChanged("Dashboard_major");
				            }
				        }
				public string Dashboard_minor {
				            get {
				                return _Dashboard_minor;
				            }
				            set {
				                _Dashboard_minor = value;
				                OnPropertyChanged("Dashboard_minor");
				            }
				        }
				public string Dashboard_normal {
				            get {
				                return _Dashboard_normal;
				            }
				            set {
				                _Dashboard_normal = value;
				                OnPropertyChanged("Dashboard_normal");
				            }
				        }
				public string Dashboard_offline {
				            get {
				                return _Dashboard_offline;
				            }
				            set {
				                _Dashboard_offline = value;
				                OnPropertyChanged("Dashboard_offline");
				            }
				        }
				public string Dashboard_totalItems {
				            get {
				                return _Dashboard_totalItems;
				            }
				            set {
				                _Dashboard_totalItems = value;
				                OnPropertyChanged("Dashboard_totalItems");
				            }
				        }
				public string Dashboard_normalItems {
				            get {
				                return _Dashboard_normalItems;
				            }
				            set {
				                _Dashboard_normalItems = value;
				                OnPropertyChanged("Dashboard_normalItems");
				            }
				        }
				public string Dashboard_offlineItems {
				            get {
				                return _Dashboard_offlineItems;
				            }
				            set {
				                _Dashboard_offlineItems = value;
				                OnPropertyChanged("Dashboard_offlineItems");
				            }
				        }
				public string Cfg_Cmd_Add_CapacityPlus {
				            get {
				                return _Cfg_Cmd_Add_CapacityPlus;
				            }
				            set {
				                _Cfg_Cmd_Add_CapacityPlus = value;
				                OnPropertyChanged("Cfg_Cmd_Add_CapacityPlus");
				            }
				        }
				public string Dashboard_group {
				            get {
				                return _Dashboard_group;
				            }
				            set {
				                _Dashboard_group = value;
				                OnPropertyChanged("Dashboard_group");
				            }
				        }
				public string Cfg_CapMaxTc_LocalPort {
				            get {
				                return _Cfg_CapMaxTc_LocalPort;
				            }
				            set {
				                _Cfg_CapMaxTc_LocalPort = value;
				                OnPropertyChanged("Cfg_CapMaxTc_LocalPort");
				            }
				        }
				public string Dashboard_fileName {
				            get {
				                return _Dashboard_fileName;
				            }
				            set {
				                _Dashboard_fileName = value;
				                OnPropertyChanged("Dashboard_fileName");
				            }
				        }
				public string Dashboard_cActiveCalls {
				            get {
				                return _Dashboard_cActiveCalls;
				            }
				            set {
				                _Dashboard_cActiveCalls = value;
				                OnPropertyChanged("Dashboard_cActiveCalls");
				            }
				        }
				public string Dashboard_cControllers {
				            get {
				                return _Dashboard_cControllers;
				            }
				            set {
				                _Dashboard_cControllers = value;
				                OnPropertyChanged("Dashboard_cControllers");
				            }
				        }
				public string Dashboard_cOnline {
				            get {
				                return _Dashboard_cOnline;
				            }
				            set {
				                _Dashboard_cOnline = value;
				                OnPropertyChanged("Dashboard_cOnline");
				            }
				        }
				public string Dashboard_cQueuedCalls {
				            get {
				                return _Dashboard_cQueuedCalls;
				            }
				            set {
				                _Dashboard_cQueuedCalls = value;
				                OnPropertyChanged("Dashboard_cQueuedCalls");
				            }
				        }
				public string Dashboard_cRadios {
				            get {
				                return _Dashboard_cRadios;
				            }
				            set {
				                _Dashboard_cRadios = value;
				                OnPropertyChanged("Dashboard_cRadios");
				            }
				        }
				public string Dashboard_cRetrs {
				            get {
				                return _Dashboard_cRetrs;
				            }
				            set {
				                _Dashboard_cRetrs = value;
				                OnPropertyChanged("Dashboard_cRetrs");
				            }
				        }
				public string Dashboard_cSites {
				            get {
				                return _Dashboard_cSites;
				            }
				            set {
				                _Dashboard_cSites = value;
				                OnPropertyChanged("Dashboard_cSites");
				            }
				        }
				public string Cfg_Bridge_ContactCall_allGroups {
				            get {
				                return _Cfg_Bridge_ContactCall_allGroups;
				            }
				            set {
				                _Cfg_Bridge_ContactCall_allGroups = value;
				                OnPropertyChanged("Cfg_Bridge_ContactCall_allGroups");
				            }
				        }
				public string Cfg_Bridge_ContactCall_group {
				            get {
				                return _Cfg_Bridge_ContactCall_group;
				            }
				            set {
				                _Cfg_Bridge_ContactCall_group = value;
				                OnPropertyChanged("Cfg_Bridge_ContactCall_group");
				            }
				        }
				public string Cfg_Bridge_ContactCall_rangeGroups {
				            get {
				                return _Cfg_Bridge_ContactCall_rangeGroups;
				            }
				            set {
				                _Cfg_Bridge_ContactCall_rangeGroups = value;
				                OnPropertyChanged("Cfg_Bridge_ContactCall_rangeGroups");
				            }
				        }
				public string Enum_FilterCriteria_AllowCallsFromSubscribers {
				            get {
				                return _Enum_FilterCriteria_AllowCallsFromSubscribers;
				            }
				            set {
				                _Enum_FilterCriteria_AllowCallsFromSubscribers = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowCallsFromSubscribers");
				            }
				        }
				public string Enum_FilterCriteria_AllowCallsOnGroups {
				            get {
				                return _Enum_FilterCriteria_AllowCallsOnGroups;
				            }
				            set {
				                _Enum_FilterCriteria_AllowCallsOnGroups = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowCallsOnGroups");
				            }
				        }
				public string Enum_FilterCriteria_AllowCallsToSubscribers {
				            get {
				                return _Enum_FilterCriteria_AllowCallsToSubscribers;
				            }
				            set {
				                _Enum_FilterCriteria_AllowCallsToSubscribers = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowCallsToSubscribers");
				            }
				        }
				public string Enum_FilterCriteria_AllowInSystem {
				            get {
				                return _Enum_FilterCriteria_AllowInSystem;
				            }
				            set {
				                _Enum_FilterCriteria_AllowInSystem = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowInSystem");
				            }
				        }
				public string Enum_FilterCriteria_AllowStoreData {
				            get {
				                return _Enum_FilterCriteria_AllowStoreData;
				            }
				            set {
				                _Enum_FilterCriteria_AllowStoreData = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowStoreData");
				            }
				        }
				public string Enum_FilterCriteria_AllowStoreVoice {
				            get {
				                return _Enum_FilterCriteria_AllowStoreVoice;
				            }
				            set {
				                _Enum_FilterCriteria_AllowStoreVoice = value;
				                OnPropertyChanged("Enum_FilterCriteria_AllowStoreVoice");
				            }
				        }
				public string Cfg_ContactCall_allSubscribers {
				            get {
				                return _Cfg_ContactCall_allSubscribers;
				            }
				            set {
				                _Cfg_ContactCall_allSubscribers = value;
				                OnPropertyChanged("Cfg_ContactCall_allSubscribers");
				            }
				        }
				public string Cfg_ContactCall_rangeSubscribers {
				            get {
				                return _Cfg_ContactCall_rangeSubscribers;
				            }
				            set {
				                _Cfg_ContactCall_rangeSubscribers = value;
				                OnPropertyChanged("Cfg_ContactCall_rangeSubscribers");
				            }
				        }
				public string Cfg_Persistance_Allowed {
				            get {
				                return _Cfg_Persistance_Allowed;
				            }
				            set {
				                _Cfg_Persistance_Allowed = value;
				                OnPropertyChanged("Cfg_Persistance_Allowed");
				            }
				        }
				public string Cfg_Persistance_Disallowed {
				            get {
				                return _Cfg_Persistance_Disallowed;
				            }
				            set {
				                _Cfg_Persistance_Disallowed = value;
				                OnPropertyChanged("Cfg_Persistance_Disallowed");
				            }
				        }
				public string Cfg_CapMaxTC_VrcIp {
				            get {
				                return _Cfg_CapMaxTC_VrcIp;
				            }
				            set {
				                _Cfg_CapMaxTC_VrcIp = value;
				                OnPropertyChanged("Cfg_CapMaxTC_VrcIp");
				            }
				        }
				public string Cfg_CapMaxVrc_Encryption {
				            get {
				                return _Cfg_CapMaxVrc_Encryption;
				            }
				            set {
				                _Cfg_CapMaxVrc_Encryption = value;
				                OnPropertyChanged("Cfg_CapMaxVrc_Encryption");
				            }
				        }
        }
    }
}
