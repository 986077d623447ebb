namespace GALVETIX.Watch.WidgetFactory.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to RalreNex Enterprise.
        /// </summary>
        public static string Cfg_Health_RalreNexEnterprise {
            get {
                return ResourceManager.GetString("Cfg_Health_RalreNexEnterprise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to +.
        /// </summary>
        public static string Cfg_Persistance_AddCallContact {
            get {
                return ResourceManager.GetString("Cfg_Persistance_AddCallContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Call Contact for range of Radio Ids.
        /// </summary>
        public static string Cfg_Persistance_AddCallContactsRange {
            get {
                return ResourceManager.GetString("Cfg_Persistance_AddCallContactsRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string Cfg_Persistance_Advanced {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Advanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Call.
        /// </summary>
        public static string Cfg_Persistance_AllCall {
            get {
                return ResourceManager.GetString("Cfg_Persistance_AllCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Channels Busy Threshold [s]:.
        /// </summary>
        public static string Cfg_Persistance_AllChannelsBusyThreshold {
            get {
                return ResourceManager.GetString("Cfg_Persistance_AllChannelsBusyThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Synchronization:.
        /// </summary>
        public static string Cfg_Persistance_AllowSync {
            get {
                return ResourceManager.GetString("Cfg_Persistance_AllowSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact ID.
        /// </summary>
        public static string Cfg_Persistance_CallContactID {
            get {
                return ResourceManager.GetString("Cfg_Persistance_CallContactID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add range....
        /// </summary>
        public static string Cfg_Persistance_Cmd_AddRange {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Cmd_AddRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Cfg_Persistance_Cmd_Delete {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Cmd_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit..
        /// </summary>
        public static string Cfg_Persistance_Cmd_Edit {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Cmd_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string Cfg_Persistance_Col_Enable {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Col_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range.
        /// </summary>
        public static string Cfg_Persistance_Col_Range {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Col_Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ShowInConsole.
        /// </summary>
        public static string Cfg_Persistance_Col_ShowInConsole {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Col_ShowInConsole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StoreData.
        /// </summary>
        public static string Cfg_Persistance_Col_StoreData {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Col_StoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to StoreVoice.
        /// </summary>
        public static string Cfg_Persistance_Col_StoreVoice {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Col_StoreVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Storage.
        /// </summary>
        public static string Cfg_Persistance_DataStorage {
            get {
                return ResourceManager.GetString("Cfg_Persistance_DataStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Group Call Filter:.
        /// </summary>
        public static string Cfg_Persistance_EnableGroupFilter {
            get {
                return ResourceManager.GetString("Cfg_Persistance_EnableGroupFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Private Call Filter:.
        /// </summary>
        public static string Cfg_Persistance_EnablePrivateFilter {
            get {
                return ResourceManager.GetString("Cfg_Persistance_EnablePrivateFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string Cfg_Persistance_From {
            get {
                return ResourceManager.GetString("Cfg_Persistance_From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Call.
        /// </summary>
        public static string Cfg_Persistance_GroupCall {
            get {
                return ResourceManager.GetString("Cfg_Persistance_GroupCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range of Group Ids.
        /// </summary>
        public static string Cfg_Persistance_GroupIdRange {
            get {
                return ResourceManager.GetString("Cfg_Persistance_GroupIdRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Private Call.
        /// </summary>
        public static string Cfg_Persistance_PrivateCall {
            get {
                return ResourceManager.GetString("Cfg_Persistance_PrivateCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range of Radio Ids.
        /// </summary>
        public static string Cfg_Persistance_RradioIdRange {
            get {
                return ResourceManager.GetString("Cfg_Persistance_RradioIdRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All Call:.
        /// </summary>
        public static string Cfg_Persistance_ShowAllCall {
            get {
                return ResourceManager.GetString("Cfg_Persistance_ShowAllCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store RCM:.
        /// </summary>
        public static string Cfg_Persistance_StoreRCM {
            get {
                return ResourceManager.GetString("Cfg_Persistance_StoreRCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store Voice All Call.
        /// </summary>
        public static string Cfg_Persistance_StoreVoiceAllCall {
            get {
                return ResourceManager.GetString("Cfg_Persistance_StoreVoiceAllCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string Cfg_Persistance_To {
            get {
                return ResourceManager.GetString("Cfg_Persistance_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AES-256.
        /// </summary>
        public static string Cfg_Privacy_aes256 {
            get {
                return ResourceManager.GetString("Cfg_Privacy_aes256", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AES-256 (Pritatro Extensions).
        /// </summary>
        public static string Cfg_Privacy_aesPritatro {
            get {
                return ResourceManager.GetString("Cfg_Privacy_aesPritatro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Algorithm.
        /// </summary>
        public static string Cfg_Privacy_Algorithm {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Algorithm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ARC4.
        /// </summary>
        public static string Cfg_Privacy_arc4 {
            get {
                return ResourceManager.GetString("Cfg_Privacy_arc4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Cfg_Privacy_Cmd_Delete {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit..
        /// </summary>
        public static string Cfg_Privacy_Cmd_Edit {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string Cfg_Privacy_Cmd_File {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load from file....
        /// </summary>
        public static string Cfg_Privacy_Cmd_LoadFromFile {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_LoadFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New key....
        /// </summary>
        public static string Cfg_Privacy_Cmd_Newkey {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_Newkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to file....
        /// </summary>
        public static string Cfg_Privacy_Cmd_SaveToFile {
            get {
                return ResourceManager.GetString("Cfg_Privacy_Cmd_SaveToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KeyID.
        /// </summary>
        public static string Cfg_Privacy_KeyID {
            get {
                return ResourceManager.GetString("Cfg_Privacy_KeyID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Cfg_Privacy_KeyName {
            get {
                return ResourceManager.GetString("Cfg_Privacy_KeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Cfg_Privacy_KeyValue {
            get {
                return ResourceManager.GetString("Cfg_Privacy_KeyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio Format.
        /// </summary>
        public static string Cfg_Swift_AudioFormat {
            get {
                return ResourceManager.GetString("Cfg_Swift_AudioFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore VoIP Audio data.
        /// </summary>
        public static string Cfg_Swift_IgnoreVoiceData {
            get {
                return ResourceManager.GetString("Cfg_Swift_IgnoreVoiceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VoIP Port.
        /// </summary>
        public static string Cfg_Swift_VoIPPort {
            get {
                return ResourceManager.GetString("Cfg_Swift_VoIPPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        public static string Enum_PrivacyTypes_Basic {
            get {
                return ResourceManager.GetString("Enum_PrivacyTypes_Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enhanced.
        /// </summary>
        public static string Enum_PrivacyTypes_Enhanced {
            get {
                return ResourceManager.GetString("Enum_PrivacyTypes_Enhanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string Enum_PrivacyTypes_None {
            get {
                return ResourceManager.GetString("Enum_PrivacyTypes_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base IP.
        /// </summary>
        public static string Cfg_CapMaxElement_BaseIP {
            get {
                return ResourceManager.GetString("Cfg_CapMaxElement_BaseIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP.
        /// </summary>
        public static string Cfg_CapMaxElement_IP {
            get {
                return ResourceManager.GetString("Cfg_CapMaxElement_IP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Router IP.
        /// </summary>
        public static string Cfg_CapMaxElement_RouterIP {
            get {
                return ResourceManager.GetString("Cfg_CapMaxElement_RouterIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alias.
        /// </summary>
        public static string Cfg_CapMaxPeer_Alias {
            get {
                return ResourceManager.GetString("Cfg_CapMaxPeer_Alias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HostName.
        /// </summary>
        public static string Cfg_CapMaxPeer_HostName {
            get {
                return ResourceManager.GetString("Cfg_CapMaxPeer_HostName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PeerID:.
        /// </summary>
        public static string Cfg_CapMaxPeer_PeerId {
            get {
                return ResourceManager.GetString("Cfg_CapMaxPeer_PeerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Listening port.
        /// </summary>
        public static string Cfg_Cmd_TestListeningPort {
            get {
                return ResourceManager.GetString("Cfg_Cmd_TestListeningPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Configurations.
        /// </summary>
        public static string Cfg_Common_General {
            get {
                return ResourceManager.GetString("Cfg_Common_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Cfg_Health_Yes {
            get {
                return ResourceManager.GetString("Cfg_Health_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range of Groups.
        /// </summary>
        public static string Cfg_Persistance_Cmd_GroupRange {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Cmd_GroupRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specified Group.
        /// </summary>
        public static string Cfg_Persistance_Cmd_SpecifiedGroup {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Cmd_SpecifiedGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy.
        /// </summary>
        public static string Cfg_Privacy {
            get {
                return ResourceManager.GetString("Cfg_Privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios Per Site.
        /// </summary>
        public static string Dashboard_RadiosPerSite {
            get {
                return ResourceManager.GetString("Dashboard_RadiosPerSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios Per Group.
        /// </summary>
        public static string Dashboard_RadiosPerGroup {
            get {
                return ResourceManager.GetString("Dashboard_RadiosPerGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Presence Notifier Overview.
        /// </summary>
        public static string Dashboard_PresenceNotifierOverview {
            get {
                return ResourceManager.GetString("Dashboard_PresenceNotifierOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press Return or double click to search.
        /// </summary>
        public static string Dashboard_Search {
            get {
                return ResourceManager.GetString("Dashboard_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios per site.
        /// </summary>
        public static string Dashboard_RadiosPerSitesHeader {
            get {
                return ResourceManager.GetString("Dashboard_RadiosPerSitesHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios per group.
        /// </summary>
        public static string Dashboard_RadiosPerGroupsHeader {
            get {
                return ResourceManager.GetString("Dashboard_RadiosPerGroupsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0:hh&apos;h:&apos;mm&apos;m:&apos;ss&apos;s&apos;}.
        /// </summary>
        public static string Dashboard_TimeSpanFormatString {
            get {
                return ResourceManager.GetString("Dashboard_TimeSpanFormatString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group details.
        /// </summary>
        public static string Dashboard_groupDetails {
            get {
                return ResourceManager.GetString("Dashboard_groupDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other groups.
        /// </summary>
        public static string Dashboard_otherGroups {
            get {
                return ResourceManager.GetString("Dashboard_otherGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other sites.
        /// </summary>
        public static string Dashboard_otherSites {
            get {
                return ResourceManager.GetString("Dashboard_otherSites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site details.
        /// </summary>
        public static string Dashboard_siteDetails {
            get {
                return ResourceManager.GetString("Dashboard_siteDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import all enterprise settings.
        /// </summary>
        public static string Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All enterprise settings have been successfully imported \n\n \- Please restart RalreNex Enterprise to take effect to the client applications  \n \- Voice Data Capture configuration can not be exported and should be configured manually.
        /// </summary>
        public static string Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load enterprise Configuration.
        /// </summary>
        public static string Cfg_Cmd_res_LoadEnterpriseSettingsHeader {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_LoadEnterpriseSettingsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enterprise configuration has been successfully loaded..
        /// </summary>
        public static string Cfg_Cmd_res_LoadEnterpriseSettingsSuccess {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_LoadEnterpriseSettingsSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test connection.
        /// </summary>
        public static string Cfg_Cmd_res_TestConnectionHeader {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_TestConnectionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection is OK..
        /// </summary>
        public static string Cfg_Cmd_res_TestConnectionSuccess {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_TestConnectionSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Enterprise setting.
        /// </summary>
        public static string Cfg_Cmd_res_TestEnterpriseSettingHeader {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_TestEnterpriseSettingHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enterprise Settings OK.
        /// </summary>
        public static string Cfg_Cmd_res_TestEnterpriseSettingSuccess {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_TestEnterpriseSettingSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Cfg_Confirm {
            get {
                return ResourceManager.GetString("Cfg_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string Cfg_Info_Apply {
            get {
                return ResourceManager.GetString("Cfg_Info_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings updated without restart.
        /// </summary>
        public static string Cfg_Info_ConfigurationNotChanged {
            get {
                return ResourceManager.GetString("Cfg_Info_ConfigurationNotChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string Cfg_Info_Header {
            get {
                return ResourceManager.GetString("Cfg_Info_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while the configuration widget is loading..
        /// </summary>
        public static string Cfg_Info_InitWidget {
            get {
                return ResourceManager.GetString("Cfg_Info_InitWidget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to items.
        /// </summary>
        public static string Dashboard_SystemItemsCount {
            get {
                return ResourceManager.GetString("Dashboard_SystemItemsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major.
        /// </summary>
        public static string Dashboard_major {
            get {
                return ResourceManager.GetString("Dashboard_major", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minor.
        /// </summary>
        public static string Dashboard_minor {
            get {
                return ResourceManager.GetString("Dashboard_minor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string Dashboard_normal {
            get {
                return ResourceManager.GetString("Dashboard_normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        public static string Dashboard_offline {
            get {
                return ResourceManager.GetString("Dashboard_offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total items.
        /// </summary>
        public static string Dashboard_totalItems {
            get {
                return ResourceManager.GetString("Dashboard_totalItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal items.
        /// </summary>
        public static string Dashboard_normalItems {
            get {
                return ResourceManager.GetString("Dashboard_normalItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline items.
        /// </summary>
        public static string Dashboard_offlineItems {
            get {
                return ResourceManager.GetString("Dashboard_offlineItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Capacity+.
        /// </summary>
        public static string Cfg_Cmd_Add_CapacityPlus {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_CapacityPlus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string Dashboard_group {
            get {
                return ResourceManager.GetString("Dashboard_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local port (800-9999):.
        /// </summary>
        public static string Cfg_CapMaxTc_LocalPort {
            get {
                return ResourceManager.GetString("Cfg_CapMaxTc_LocalPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name.
        /// </summary>
        public static string Dashboard_fileName {
            get {
                return ResourceManager.GetString("Dashboard_fileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channels used.
        /// </summary>
        public static string Dashboard_cActiveCalls {
            get {
                return ResourceManager.GetString("Dashboard_cActiveCalls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dispatchers.
        /// </summary>
        public static string Dashboard_cControllers {
            get {
                return ResourceManager.GetString("Dashboard_cControllers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios online.
        /// </summary>
        public static string Dashboard_cOnline {
            get {
                return ResourceManager.GetString("Dashboard_cOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Queued calls.
        /// </summary>
        public static string Dashboard_cQueuedCalls {
            get {
                return ResourceManager.GetString("Dashboard_cQueuedCalls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios.
        /// </summary>
        public static string Dashboard_cRadios {
            get {
                return ResourceManager.GetString("Dashboard_cRadios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeaters.
        /// </summary>
        public static string Dashboard_cRetrs {
            get {
                return ResourceManager.GetString("Dashboard_cRetrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites.
        /// </summary>
        public static string Dashboard_cSites {
            get {
                return ResourceManager.GetString("Dashboard_cSites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Groups.
        /// </summary>
        public static string Cfg_Bridge_ContactCall_allGroups {
            get {
                return ResourceManager.GetString("Cfg_Bridge_ContactCall_allGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string Cfg_Bridge_ContactCall_group {
            get {
                return ResourceManager.GetString("Cfg_Bridge_ContactCall_group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range of Groups.
        /// </summary>
        public static string Cfg_Bridge_ContactCall_rangeGroups {
            get {
                return ResourceManager.GetString("Cfg_Bridge_ContactCall_rangeGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Calls from Subscribers.
        /// </summary>
        public static string Enum_FilterCriteria_AllowCallsFromSubscribers {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowCallsFromSubscribers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Calls on Groups.
        /// </summary>
        public static string Enum_FilterCriteria_AllowCallsOnGroups {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowCallsOnGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Calls to Subscribers.
        /// </summary>
        public static string Enum_FilterCriteria_AllowCallsToSubscribers {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowCallsToSubscribers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow in System.
        /// </summary>
        public static string Enum_FilterCriteria_AllowInSystem {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowInSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Data Storage.
        /// </summary>
        public static string Enum_FilterCriteria_AllowStoreData {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowStoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Voice Storage.
        /// </summary>
        public static string Enum_FilterCriteria_AllowStoreVoice {
            get {
                return ResourceManager.GetString("Enum_FilterCriteria_AllowStoreVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Subscribers.
        /// </summary>
        public static string Cfg_ContactCall_allSubscribers {
            get {
                return ResourceManager.GetString("Cfg_ContactCall_allSubscribers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range of Subscribers.
        /// </summary>
        public static string Cfg_ContactCall_rangeSubscribers {
            get {
                return ResourceManager.GetString("Cfg_ContactCall_rangeSubscribers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allowed.
        /// </summary>
        public static string Cfg_Persistance_Allowed {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Allowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disallowed.
        /// </summary>
        public static string Cfg_Persistance_Disallowed {
            get {
                return ResourceManager.GetString("Cfg_Persistance_Disallowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP:.
        /// </summary>
        public static string Cfg_CapMaxTC_VrcIp {
            get {
                return ResourceManager.GetString("Cfg_CapMaxTC_VrcIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encrypting Voice:.
        /// </summary>
        public static string Cfg_CapMaxVrc_Encryption {
            get {
                return ResourceManager.GetString("Cfg_CapMaxVrc_Encryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP:.
        /// </summary>
        public static string Cfg_CapMaxDgw_Ip {
            get {
                return ResourceManager.GetString("Cfg_CapMaxDgw_Ip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy.
        /// </summary>
        public static string Dashboard_redundant {
            get {
                return ResourceManager.GetString("Dashboard_redundant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlicensed.
        /// </summary>
        public static string Dashboard_unlicensed {
            get {
                return ResourceManager.GetString("Dashboard_unlicensed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Major Items.
        /// </summary>
        public static string Dashboard_majorItems {
            get {
                return ResourceManager.GetString("Dashboard_majorItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minor Items.
        /// </summary>
        public static string Dashboard_minorItems {
            get {
                return ResourceManager.GetString("Dashboard_minorItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Items.
        /// </summary>
        public static string Dashboard_redundancyItems {
            get {
                return ResourceManager.GetString("Dashboard_redundancyItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlicensed Items.
        /// </summary>
        public static string Dashboard_unlicensedItems {
            get {
                return ResourceManager.GetString("Dashboard_unlicensedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modem Temperature.
        /// </summary>
        public static string ModemTemperature {
            get {
                return ResourceManager.GetString("ModemTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PA Temperature.
        /// </summary>
        public static string PATemperature {
            get {
                return ResourceManager.GetString("PATemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group and Radio Alias Import.
        /// </summary>
        public static string Cfg_Health_ImportAliases {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportAliases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reload Aliases.
        /// </summary>
        public static string Cfg_Health_Cmd_ReloadAliases {
            get {
                return ResourceManager.GetString("Cfg_Health_Cmd_ReloadAliases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import File\nImport Group and Radio Alias csv file.
        /// </summary>
        public static string Cfg_Health_ImportAliases_import {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportAliases_import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}.
        /// </summary>
        public static string Cfg_Health_ImportAliases_info {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportAliases_info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups loaded.
        /// </summary>
        public static string Cfg_Health_ImportAliases_totalGroups {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportAliases_totalGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios loaded.
        /// </summary>
        public static string Cfg_Health_ImportAliases_totalRadios {
            get {
                return ResourceManager.GetString("Cfg_Health_ImportAliases_totalRadios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to details.
        /// </summary>
        public static string ImportAliasesMessageBox_details {
            get {
                return ResourceManager.GetString("ImportAliasesMessageBox_details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to success.
        /// </summary>
        public static string ImportAliasesMessageBox_success {
            get {
                return ResourceManager.GetString("ImportAliasesMessageBox_success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group import.
        /// </summary>
        public static string MessageBox_importGroups {
            get {
                return ResourceManager.GetString("MessageBox_importGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load Group Profiles completed.
        /// </summary>
        public static string MessageBox_importGroups_details {
            get {
                return ResourceManager.GetString("MessageBox_importGroups_details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio import.
        /// </summary>
        public static string MessageBox_importRadios {
            get {
                return ResourceManager.GetString("MessageBox_importRadios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load Radio Profiles completed.
        /// </summary>
        public static string MessageBox_importRadios_details {
            get {
                return ResourceManager.GetString("MessageBox_importRadios_details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Selected.
        /// </summary>
        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add ERDM.
        /// </summary>
        public static string Cfg_Cmd_Add_Erdm {
            get {
                return ResourceManager.GetString("Cfg_Cmd_Add_Erdm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Contact.
        /// </summary>
        public static string Cfg_AddCallContact {
            get {
                return ResourceManager.GetString("Cfg_AddCallContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Contact range of Radio IDs.
        /// </summary>
        public static string Cfg_AddCallContactRange {
            get {
                return ResourceManager.GetString("Cfg_AddCallContactRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Private Key.
        /// </summary>
        public static string Cfg_AddPrivacyKey {
            get {
                return ResourceManager.GetString("Cfg_AddPrivacyKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Private Key.
        /// </summary>
        public static string Cfg_EditPrivacyKey {
            get {
                return ResourceManager.GetString("Cfg_EditPrivacyKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string Cfg_Reset {
            get {
                return ResourceManager.GetString("Cfg_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Health monitoring is disabled.
        /// </summary>
        public static string Cfg_Reset_Desc {
            get {
                return ResourceManager.GetString("Cfg_Reset_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Health monitoring disabled.
        /// </summary>
        public static string ConfigHealth_disabled {
            get {
                return ResourceManager.GetString("ConfigHealth_disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import enterprise settings.
        /// </summary>
        public static string Cfg_Cmd_res_ImportEnterpriseSettingsHeader {
            get {
                return ResourceManager.GetString("Cfg_Cmd_res_ImportEnterpriseSettingsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conflict.
        /// </summary>
        public static string MessageBox_conflictHeader {
            get {
                return ResourceManager.GetString("MessageBox_conflictHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The imported configuration may contain conflicting items of identical parameters. Please check the application log for details..
        /// </summary>
        public static string MessageBox_conflict {
            get {
                return ResourceManager.GetString("MessageBox_conflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agent: ({0}) is readonly.
        /// </summary>
        public static string Configuration_agentRedNameFormat {
            get {
                return ResourceManager.GetString("Configuration_agentRedNameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string Cfg_widget_apply {
            get {
                return ResourceManager.GetString("Cfg_widget_apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Ctrl E).
        /// </summary>
        public static string Cfg_widget_apply_tooltip {
            get {
                return ResourceManager.GetString("Cfg_widget_apply_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel All.
        /// </summary>
        public static string Cfg_widget_cancelAll {
            get {
                return ResourceManager.GetString("Cfg_widget_cancelAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All further changes will be discarded. (Ctrl L).
        /// </summary>
        public static string Cfg_widget_cancelAll_tooltip {
            get {
                return ResourceManager.GetString("Cfg_widget_cancelAll_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Cfg_widget_edit {
            get {
                return ResourceManager.GetString("Cfg_widget_edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close (ESC).
        /// </summary>
        public static string Cfg_widget_exit_tooltip {
            get {
                return ResourceManager.GetString("Cfg_widget_exit_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Slots.
        /// </summary>
        public static string Cfg_widget_showSlots {
            get {
                return ResourceManager.GetString("Cfg_widget_showSlots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: Discard.
        /// </summary>
        public static string DiscardCancelMessageBox_header {
            get {
                return ResourceManager.GetString("DiscardCancelMessageBox_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you cancel all further changes will be discarded\nAre you sure you want to cancel all changes and continue?.
        /// </summary>
        public static string DiscardCancelMessageBox_text {
            get {
                return ResourceManager.GetString("DiscardCancelMessageBox_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel all changes and close.
        /// </summary>
        public static string Cfg_Cmd_CancelDelete {
            get {
                return ResourceManager.GetString("Cfg_Cmd_CancelDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning: Apply.
        /// </summary>
        public static string Cfg_ApplyCancel_header {
            get {
                return ResourceManager.GetString("Cfg_ApplyCancel_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check all tabs for their settings that have been changed and apply before submitting.  If you cancel all further changes will be discarded.  Are you sure you want to continue to cancel without applying your changes?.
        /// </summary>
        public static string Cfg_ApplyCancel_text {
            get {
                return ResourceManager.GetString("Cfg_ApplyCancel_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name empty or not valid.
        /// </summary>
        public static string Cfg_Privacy_KeyNameEmpty {
            get {
                return ResourceManager.GetString("Cfg_Privacy_KeyNameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value empty or not valid.
        /// </summary>
        public static string Cfg_Privacy_KeyValueEmpty {
            get {
                return ResourceManager.GetString("Cfg_Privacy_KeyValueEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while peers are being installed..
        /// </summary>
        public static string Cfg_SysGeneric_LoadPeers {
            get {
                return ResourceManager.GetString("Cfg_SysGeneric_LoadPeers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capturing device.
        /// </summary>
        public static string Cfg_captureFail_header {
            get {
                return ResourceManager.GetString("Cfg_captureFail_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open capture device. Sniffing of network traffic is disabled. Please check system log for more details..
        /// </summary>
        public static string Cfg_captureFail_text {
            get {
                return ResourceManager.GetString("Cfg_captureFail_text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New key name.
        /// </summary>
        public static string Cfg_Privacy_NewKeyName {
            get {
                return ResourceManager.GetString("Cfg_Privacy_NewKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch Info &amp; License.
        /// </summary>
        public static string Cfg_Health_WatchInfo {
            get {
                return ResourceManager.GetString("Cfg_Health_WatchInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used Voice Channels .
        /// </summary>
        public static string Dashboard_cActiveCalls_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cActiveCalls_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dispatchers that have console open and are actively using the system.
        /// </summary>
        public static string Dashboard_cControllers_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cControllers_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radios processed by RalreNex Enterprise (Billable radios).
        /// </summary>
        public static string Dashboard_cOnline_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cOnline_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Queued Calls .
        /// </summary>
        public static string Dashboard_cQueuedCalls_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cQueuedCalls_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP networked radios that are processed by RalreNex Enterprise.
        /// </summary>
        public static string Dashboard_cRadios_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cRadios_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of repeaters (transmission and receiving units of a DMR-capable radio system).
        /// </summary>
        public static string Dashboard_cRetrs_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cRetrs_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sites and Repeater printed (Each site requires a repeaters but the number of repeaters can be more than number of sites.).
        /// </summary>
        public static string Dashboard_cSites_tooltip {
            get {
                return ResourceManager.GetString("Dashboard_cSites_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text validation error.
        /// </summary>
        public static string txt_ValidationError {
            get {
                return ResourceManager.GetString("txt_ValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watch PM Port (80-32767):.
        /// </summary>
        public static string Cfg_Common_WatchPMPort {
            get {
                return ResourceManager.GetString("Cfg_Common_WatchPMPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save and Keep getting record.
        /// </summary>
        public static string Cfg_Cmd_SaveAndRestart {
            get {
                return ResourceManager.GetString("Cfg_Cmd_SaveAndRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add some CapMax.
        /// </summary>
        public static string Dashboard_pleaseAddCapMax {
            get {
                return ResourceManager.GetString("Dashboard_pleaseAddCapMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RalreNex Watch
        ///Port (80-32767):.
        /// </summary>
        public static string Cfg_WatchPm_Port {
            get {
                return ResourceManager.GetString("Cfg_WatchPm_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status is not yet available due to Starting or No connection.
        /// </summary>
        public static string Enum_LinkStatus_Empty {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status is not yet available. Wait a moment and try again later.
        /// </summary>
        public static string Enum_LinkStatus_Unknown {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link is operational.
        /// </summary>
        public static string Enum_LinkStatus_Ok {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link is operational but has a warning.
        /// </summary>
        public static string Enum_LinkStatus_Warning {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link has an error.
        /// </summary>
        public static string Enum_LinkStatus_Error {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System was removed from RalreNex Enterprise Configuration (Restart is required).
        /// </summary>
        public static string Enum_LinkStatus_Error_RemovedFromEnterprise {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Error_RemovedFromEnterprise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Type does not match (Please make sure that RalreNex WatchAgent is running).
        /// </summary>
        public static string Enum_LinkStatus_Error_SystemTypeMismatch {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Error_SystemTypeMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agent or slave host cannot be reached (Check network connection and settings).
        /// </summary>
        public static string Enum_LinkStatus_Error_Endpoint {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Error_Endpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System is disabled in RalreNex Enterprise Configuration (Restart is required).
        /// </summary>
        public static string Enum_LinkStatus_Warning_SystemDisabled {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Warning_SystemDisabled", resourceCulture);
            }
        }
    }
}
