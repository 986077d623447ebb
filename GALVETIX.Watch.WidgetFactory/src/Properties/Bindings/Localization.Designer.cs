namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    using System.Resources;

    
    public class Cfg_Health_Cmd_Test : ResourcesBindingExtension {
        
        public Cfg_Health_Cmd_Test() {
            ResourceKey = "Cfg_Health_Cmd_Test";
        }
    }
    
    public class Cfg_Health_Col_Imported : ResourcesBindingExtension {
        
        public Cfg_Health_Col_Imported() {
            ResourceKey = "Cfg_Health_Col_Imported";
        }
    }
    
    public class Cfg_Health_Col_IPaddress : ResourcesBindingExtension {
        
        public Cfg_Health_Col_IPaddress() {
            ResourceKey = "Cfg_Health_Col_IPaddress";
        }
    }
    
    public class Cfg_Health_Col_Name : ResourcesBindingExtension {
        
        public Cfg_Health_Col_Name() {
            ResourceKey = "Cfg_Health_Col_Name";
        }
    }
    
    public class Cfg_Health_EnterpriseInfo : ResourcesBindingExtension {
        
        public Cfg_Health_EnterpriseInfo() {
            ResourceKey = "Cfg_Health_EnterpriseInfo";
        }
    }
    
    public class Cfg_Health_ImportConfSettings : ResourcesBindingExtension {
        
        public Cfg_Health_ImportConfSettings() {
            ResourceKey = "Cfg_Health_ImportConfSettings";
        }
    }
    
    public class Cfg_Health_RalreNexEnterprise : ResourcesBindingExtension {
        
        public Cfg_Health_RalreNexEnterprise() {
            ResourceKey = "Cfg_Health_RalreNexEnterprise";
        }
    }
    
    public class Cfg_Persistance_AddCallContact : ResourcesBindingExtension {
        
        public Cfg_Persistance_AddCallContact() {
            ResourceKey = "Cfg_Persistance_AddCallContact";
        }
    }
    
    public class Cfg_Persistance_AddCallContactsRange : ResourcesBindingExtension {
        
        public Cfg_Persistance_AddCallContactsRange() {
            ResourceKey = "Cfg_Persistance_AddCallContactsRange";
        }
    }
    
    public class Cfg_Persistance_Advanced : ResourcesBindingExtension {
        
        public Cfg_Persistance_Advanced() {
            ResourceKey = "Cfg_Persistance_Advanced";
        }
    }
    
    public class Cfg_Persistance_AllCall : ResourcesBindingExtension {
        
        public Cfg_Persistance_AllCall() {
            ResourceKey = "Cfg_Persistance_AllCall";
        }
    }
    
    public class Cfg_Persistance_AllChannelsBusyThreshold : ResourcesBindingExtension {
        
        public Cfg_Persistance_AllChannelsBusyThreshold() {
            ResourceKey = "Cfg_Persistance_AllChannelsBusyThreshold";
        }
    }
    
    public class Cfg_Persistance_AllowSync : ResourcesBindingExtension {
        
        public Cfg_Persistance_AllowSync() {
            ResourceKey = "Cfg_Persistance_AllowSync";
        }
    }
    
    public class Cfg_Persistance_CallContactID : ResourcesBindingExtension {
        
        public Cfg_Persistance_CallContactID() {
            ResourceKey = "Cfg_Persistance_CallContactID";
        }
    }
    
    public class Cfg_Persistance_Cmd_AddRange : ResourcesBindingExtension {
        
        public Cfg_Persistance_Cmd_AddRange() {
            ResourceKey = "Cfg_Persistance_Cmd_AddRange";
        }
    }
    
    public class Cfg_Persistance_Cmd_Delete : ResourcesBindingExtension {
        
        public Cfg_Persistance_Cmd_Delete() {
            ResourceKey = "Cfg_Persistance_Cmd_Delete";
        }
    }
    
    public class Cfg_Persistance_Cmd_Edit : ResourcesBindingExtension {
        
        public Cfg_Persistance_Cmd_Edit() {
            ResourceKey = "Cfg_Persistance_Cmd_Edit";
        }
    }
    
    public class Cfg_Persistance_Col_Enable : ResourcesBindingExtension {
        
        public Cfg_Persistance_Col_Enable() {
            ResourceKey = "Cfg_Persistance_Col_Enable";
        }
    }
    
    public class Cfg_Persistance_Col_Range : ResourcesBindingExtension {
        
        public Cfg_Persistance_Col_Range() {
            ResourceKey = "Cfg_Persistance_Col_Range";
        }
    }
    
    public class Cfg_Persistance_Col_ShowInConsole : ResourcesBindingExtension {
        
        public Cfg_Persistance_Col_ShowInConsole() {
            ResourceKey = "Cfg_Persistance_Col_ShowInConsole";
        }
    }
    
    public class Cfg_Persistance_Col_StoreData : ResourcesBindingExtension {
        
        public Cfg_Persistance_Col_StoreData() {
            ResourceKey = "Cfg_Persistance_Col_StoreData";
        }
    }
    
    public class Cfg_Persistance_Col_StoreVoice : ResourcesBindingExtension {
        
        public Cfg_Persistance_Col_StoreVoice() {
            ResourceKey = "Cfg_Persistance_Col_StoreVoice";
        }
    }
    
    public class Cfg_Persistance_DataStorage : ResourcesBindingExtension {
        
        public Cfg_Persistance_DataStorage() {
            ResourceKey = "Cfg_Persistance_DataStorage";
        }
    }
    
    public class Cfg_Persistance_EnableGroupFilter : ResourcesBindingExtension {
        
        public Cfg_Persistance_EnableGroupFilter() {
            ResourceKey = "Cfg_Persistance_EnableGroupFilter";
        }
    }
    
    public class Cfg_Persistance_EnablePrivateFilter : ResourcesBindingExtension {
        
        public Cfg_Persistance_EnablePrivateFilter() {
            ResourceKey = "Cfg_Persistance_EnablePrivateFilter";
        }
    }
    
    public class Cfg_Persistance_From : ResourcesBindingExtension {
        
        public Cfg_Persistance_From() {
            ResourceKey = "Cfg_Persistance_From";
        }
    }
    
    public class Cfg_Persistance_GroupCall : ResourcesBindingExtension {
        
        public Cfg_Persistance_GroupCall() {
            ResourceKey = "Cfg_Persistance_GroupCall";
        }
    }
    
    public class Cfg_Persistance_GroupIdRange : ResourcesBindingExtension {
        
        public Cfg_Persistance_GroupIdRange() {
            ResourceKey = "Cfg_Persistance_GroupIdRange";
        }
    }
    
    public class Cfg_Persistance_PrivateCall : ResourcesBindingExtension {
        
        public Cfg_Persistance_PrivateCall() {
            ResourceKey = "Cfg_Persistance_PrivateCall";
        }
    }
    
    public class Cfg_Persistance_RradioIdRange : ResourcesBindingExtension {
        
        public Cfg_Persistance_RradioIdRange() {
            ResourceKey = "Cfg_Persistance_RradioIdRange";
        }
    }
    
    public class Cfg_Persistance_ShowAllCall : ResourcesBindingExtension {
        
        public Cfg_Persistance_ShowAllCall() {
            ResourceKey = "Cfg_Persistance_ShowAllCall";
        }
    }
    
    public class Cfg_Persistance_StoreRCM : ResourcesBindingExtension {
        
        public Cfg_Persistance_StoreRCM() {
            ResourceKey = "Cfg_Persistance_StoreRCM";
        }
    }
    
    public class Cfg_Persistance_StoreVoiceAllCall : ResourcesBindingExtension {
        
        public Cfg_Persistance_StoreVoiceAllCall() {
            ResourceKey = "Cfg_Persistance_StoreVoiceAllCall";
        }
    }
    
    public class Cfg_Persistance_To : ResourcesBindingExtension {
        
        public Cfg_Persistance_To() {
            ResourceKey = "Cfg_Persistance_To";
        }
    }
    
    public class Cfg_Privacy_aes256 : ResourcesBindingExtension {
        
        public Cfg_Privacy_aes256() {
            ResourceKey = "Cfg_Privacy_aes256";
        }
    }
    
    public class Cfg_Privacy_aesPritatro : ResourcesBindingExtension {
        
        public Cfg_Privacy_aesPritatro() {
            ResourceKey = "Cfg_Privacy_aesPritatro";
        }
    }
    
    public class Cfg_Privacy_Algorithm : ResourcesBindingExtension {
        
        public Cfg_Privacy_Algorithm() {
            ResourceKey = "Cfg_Privacy_Algorithm";
        }
    }
    
    public class Cfg_Privacy_arc4 : ResourcesBindingExtension {
        
        public Cfg_Privacy_arc4() {
            ResourceKey = "Cfg_Privacy_arc4";
        }
    }
    
    public class Cfg_Privacy_Cmd_Delete : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_Delete() {
            ResourceKey = "Cfg_Privacy_Cmd_Delete";
        }
    }
    
    public class Cfg_Privacy_Cmd_Edit : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_Edit() {
            ResourceKey = "Cfg_Privacy_Cmd_Edit";
        }
    }
    
    public class Cfg_Privacy_Cmd_File : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_File() {
            ResourceKey = "Cfg_Privacy_Cmd_File";
        }
    }
    
    public class Cfg_Privacy_Cmd_LoadFromFile : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_LoadFromFile() {
            ResourceKey = "Cfg_Privacy_Cmd_LoadFromFile";
        }
    }
    
    public class Cfg_Privacy_Cmd_Newkey : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_Newkey() {
            ResourceKey = "Cfg_Privacy_Cmd_Newkey";
        }
    }
    
    public class Cfg_Privacy_Cmd_SaveToFile : ResourcesBindingExtension {
        
        public Cfg_Privacy_Cmd_SaveToFile() {
            ResourceKey = "Cfg_Privacy_Cmd_SaveToFile";
        }
    }
    
    public class Cfg_Privacy_KeyID : ResourcesBindingExtension {
        
        public Cfg_Privacy_KeyID() {
            ResourceKey = "Cfg_Privacy_KeyID";
        }
    }
    
    public class Cfg_Privacy_KeyName : ResourcesBindingExtension {
        
        public Cfg_Privacy_KeyName() {
            ResourceKey = "Cfg_Privacy_KeyName";
        }
    }
    
    public class Cfg_Privacy_KeyValue : ResourcesBindingExtension {
        
        public Cfg_Privacy_KeyValue() {
            ResourceKey = "Cfg_Privacy_KeyValue";
        }
    }
    
    public class Cfg_Swift_AudioFormat : ResourcesBindingExtension {
        
        public Cfg_Swift_AudioFormat() {
            ResourceKey = "Cfg_Swift_AudioFormat";
        }
    }
    
    public class Cfg_Swift_IgnoreVoiceData : ResourcesBindingExtension {
        
        public Cfg_Swift_IgnoreVoiceData() {
            ResourceKey = "Cfg_Swift_IgnoreVoiceData";
        }
    }
    
    public class Cfg_Swift_VoIPPort : ResourcesBindingExtension {
        
        public Cfg_Swift_VoIPPort() {
            ResourceKey = "Cfg_Swift_VoIPPort";
        }
    }
    
    public class Enum_PrivacyTypes_Basic : ResourcesBindingExtension {
        
        public Enum_PrivacyTypes_Basic() {
            ResourceKey = "Enum_PrivacyTypes_Basic";
        }
    }
    
    public class Enum_PrivacyTypes_Enhanced : ResourcesBindingExtension {
        
        public Enum_PrivacyTypes_Enhanced() {
            ResourceKey = "Enum_PrivacyTypes_Enhanced";
        }
    }
    
    public class Enum_PrivacyTypes_None : ResourcesBindingExtension {
        
        public Enum_PrivacyTypes_None() {
            ResourceKey = "Enum_PrivacyTypes_None";
        }
    }
    
    public class Cfg_CapMaxElement_BaseIP : ResourcesBindingExtension {
        
        public Cfg_CapMaxElement_BaseIP() {
            ResourceKey = "Cfg_CapMaxElement_BaseIP";
        }
    }
    
    public class Cfg_CapMaxElement_IP : ResourcesBindingExtension {
        
        public Cfg_CapMaxElement_IP() {
            ResourceKey = "Cfg_CapMaxElement_IP";
        }
    }
    
    public class Cfg_CapMaxElement_RouterIP : ResourcesBindingExtension {
        
        public Cfg_CapMaxElement_RouterIP() {
            ResourceKey = "Cfg_CapMaxElement_RouterIP";
        }
    }
    
    public class Cfg_CapMaxPeer_Alias : ResourcesBindingExtension {
        
        public Cfg_CapMaxPeer_Alias() {
            ResourceKey = "Cfg_CapMaxPeer_Alias";
        }
    }
    
    public class Cfg_CapMaxPeer_HostName : ResourcesBindingExtension {
        
        public Cfg_CapMaxPeer_HostName() {
            ResourceKey = "Cfg_CapMaxPeer_HostName";
        }
    }
    
    public class Cfg_CapMaxPeer_PeerId : ResourcesBindingExtension {
        
        public Cfg_CapMaxPeer_PeerId() {
            ResourceKey = "Cfg_CapMaxPeer_PeerId";
        }
    }
    
    public class Cfg_Cmd_TestListeningPort : ResourcesBindingExtension {
        
        public Cfg_Cmd_TestListeningPort() {
            ResourceKey = "Cfg_Cmd_TestListeningPort";
        }
    }
    
    public class Cfg_Common_General : ResourcesBindingExtension {
        
        public Cfg_Common_General() {
            ResourceKey = "Cfg_Common_General";
        }
    }
    
    public class Cfg_Health_Yes : ResourcesBindingExtension {
        
        public Cfg_Health_Yes() {
            ResourceKey = "Cfg_Health_Yes";
        }
    }
    
    public class Cfg_Persistance_Cmd_GroupRange : ResourcesBindingExtension {
        
        public Cfg_Persistance_Cmd_GroupRange() {
            ResourceKey = "Cfg_Persistance_Cmd_GroupRange";
        }
    }
    
    public class Cfg_Persistance_Cmd_SpecifiedGroup : ResourcesBindingExtension {
        
        public Cfg_Persistance_Cmd_SpecifiedGroup() {
            ResourceKey = "Cfg_Persistance_Cmd_SpecifiedGroup";
        }
    }
    
    public class Cfg_Privacy : ResourcesBindingExtension {
        
        public Cfg_Privacy() {
            ResourceKey = "Cfg_Privacy";
        }
    }
    
    public class Dashboard_RadiosPerSite : ResourcesBindingExtension {
        
        public Dashboard_RadiosPerSite() {
            ResourceKey = "Dashboard_RadiosPerSite";
        }
    }
    
    public class Dashboard_RadiosPerGroup : ResourcesBindingExtension {
        
        public Dashboard_RadiosPerGroup() {
            ResourceKey = "Dashboard_RadiosPerGroup";
        }
    }
    
    public class Dashboard_PresenceNotifierOverview : ResourcesBindingExtension {
        
        public Dashboard_PresenceNotifierOverview() {
            ResourceKey = "Dashboard_PresenceNotifierOverview";
        }
    }
    
    public class Dashboard_Search : ResourcesBindingExtension {
        
        public Dashboard_Search() {
            ResourceKey = "Dashboard_Search";
        }
    }
    
    public class Dashboard_RadiosPerSitesHeader : ResourcesBindingExtension {
        
        public Dashboard_RadiosPerSitesHeader() {
            ResourceKey = "Dashboard_RadiosPerSitesHeader";
        }
    }
    
    public class Dashboard_RadiosPerGroupsHeader : ResourcesBindingExtension {
        
        public Dashboard_RadiosPerGroupsHeader() {
            ResourceKey = "Dashboard_RadiosPerGroupsHeader";
        }
    }
    
    public class Dashboard_TimeSpanFormatString : ResourcesBindingExtension {
        
        public Dashboard_TimeSpanFormatString() {
            ResourceKey = "Dashboard_TimeSpanFormatString";
        }
    }
    
    public class Dashboard_groupDetails : ResourcesBindingExtension {
        
        public Dashboard_groupDetails() {
            ResourceKey = "Dashboard_groupDetails";
        }
    }
    
    public class Dashboard_otherGroups : ResourcesBindingExtension {
        
        public Dashboard_otherGroups() {
            ResourceKey = "Dashboard_otherGroups";
        }
    }
    
    public class Dashboard_otherSites : ResourcesBindingExtension {
        
        public Dashboard_otherSites() {
            ResourceKey = "Dashboard_otherSites";
        }
    }
    
    public class Dashboard_siteDetails : ResourcesBindingExtension {
        
        public Dashboard_siteDetails() {
            ResourceKey = "Dashboard_siteDetails";
        }
    }
    
    public class Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader() {
            ResourceKey = "Cfg_Cmd_res_ImportAllEnterpriseSettingsHeader";
        }
    }
    
    public class Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess() {
            ResourceKey = "Cfg_Cmd_res_ImportAllEnterpriseSettingsSuccess";
        }
    }
    
    public class Cfg_Cmd_res_LoadEnterpriseSettingsHeader : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_LoadEnterpriseSettingsHeader() {
            ResourceKey = "Cfg_Cmd_res_LoadEnterpriseSettingsHeader";
        }
    }
    
    public class Cfg_Cmd_res_LoadEnterpriseSettingsSuccess : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_LoadEnterpriseSettingsSuccess() {
            ResourceKey = "Cfg_Cmd_res_LoadEnterpriseSettingsSuccess";
        }
    }
    
    public class Cfg_Cmd_res_TestConnectionHeader : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_TestConnectionHeader() {
            ResourceKey = "Cfg_Cmd_res_TestConnectionHeader";
        }
    }
    
    public class Cfg_Cmd_res_TestConnectionSuccess : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_TestConnectionSuccess() {
            ResourceKey = "Cfg_Cmd_res_TestConnectionSuccess";
        }
    }
    
    public class Cfg_Cmd_res_TestEnterpriseSettingHeader : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_TestEnterpriseSettingHeader() {
            ResourceKey = "Cfg_Cmd_res_TestEnterpriseSettingHeader";
        }
    }
    
    public class Cfg_Cmd_res_TestEnterpriseSettingSuccess : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_TestEnterpriseSettingSuccess() {
            ResourceKey = "Cfg_Cmd_res_TestEnterpriseSettingSuccess";
        }
    }
    
    public class Cfg_Confirm : ResourcesBindingExtension {
        
        public Cfg_Confirm() {
            ResourceKey = "Cfg_Confirm";
        }
    }
    
    public class Cfg_Info_Apply : ResourcesBindingExtension {
        
        public Cfg_Info_Apply() {
            ResourceKey = "Cfg_Info_Apply";
        }
    }
    
    public class Cfg_Info_ConfigurationNotChanged : ResourcesBindingExtension {
        
        public Cfg_Info_ConfigurationNotChanged() {
            ResourceKey = "Cfg_Info_ConfigurationNotChanged";
        }
    }
    
    public class Cfg_Info_Header : ResourcesBindingExtension {
        
        public Cfg_Info_Header() {
            ResourceKey = "Cfg_Info_Header";
        }
    }
    
    public class Cfg_Info_InitWidget : ResourcesBindingExtension {
        
        public Cfg_Info_InitWidget() {
            ResourceKey = "Cfg_Info_InitWidget";
        }
    }
    
    public class Dashboard_SystemItemsCount : ResourcesBindingExtension {
        
        public Dashboard_SystemItemsCount() {
            ResourceKey = "Dashboard_SystemItemsCount";
        }
    }
    
    public class Dashboard_major : ResourcesBindingExtension {
        
        public Dashboard_major() {
            ResourceKey = "Dashboard_major";
        }
    }
    
    public class Dashboard_minor : ResourcesBindingExtension {
        
        public Dashboard_minor() {
            ResourceKey = "Dashboard_minor";
        }
    }
    
    public class Dashboard_normal : ResourcesBindingExtension {
        
        public Dashboard_normal() {
            ResourceKey = "Dashboard_normal";
        }
    }
    
    public class Dashboard_offline : ResourcesBindingExtension {
        
        public Dashboard_offline() {
            ResourceKey = "Dashboard_offline";
        }
    }
    
    public class Dashboard_totalItems : ResourcesBindingExtension {
        
        public Dashboard_totalItems() {
            ResourceKey = "Dashboard_totalItems";
        }
    }
    
    public class Dashboard_normalItems : ResourcesBindingExtension {
        
        public Dashboard_normalItems() {
            ResourceKey = "Dashboard_normalItems";
        }
    }
    
    public class Dashboard_offlineItems : ResourcesBindingExtension {
        
        public Dashboard_offlineItems() {
            ResourceKey = "Dashboard_offlineItems";
        }
    }
    
    public class Cfg_Cmd_Add_CapacityPlus : ResourcesBindingExtension {
        
        public Cfg_Cmd_Add_CapacityPlus() {
            ResourceKey = "Cfg_Cmd_Add_CapacityPlus";
        }
    }
    
    public class Dashboard_group : ResourcesBindingExtension {
        
        public Dashboard_group() {
            ResourceKey = "Dashboard_group";
        }
    }
    
    public class Cfg_CapMaxTc_LocalPort : ResourcesBindingExtension {
        
        public Cfg_CapMaxTc_LocalPort() {
            ResourceKey = "Cfg_CapMaxTc_LocalPort";
        }
    }
    
    public class Dashboard_fileName : ResourcesBindingExtension {
        
        public Dashboard_fileName() {
            ResourceKey = "Dashboard_fileName";
        }
    }
    
    public class Dashboard_cActiveCalls : ResourcesBindingExtension {
        
        public Dashboard_cActiveCalls() {
            ResourceKey = "Dashboard_cActiveCalls";
        }
    }
    
    public class Dashboard_cControllers : ResourcesBindingExtension {
        
        public Dashboard_cControllers() {
            ResourceKey = "Dashboard_cControllers";
        }
    }
    
    public class Dashboard_cOnline : ResourcesBindingExtension {
        
        public Dashboard_cOnline() {
            ResourceKey = "Dashboard_cOnline";
        }
    }
    
    public class Dashboard_cQueuedCalls : ResourcesBindingExtension {
        
        public Dashboard_cQueuedCalls() {
            ResourceKey = "Dashboard_cQueuedCalls";
        }
    }
    
    public class Dashboard_cRadios : ResourcesBindingExtension {
        
        public Dashboard_cRadios() {
            ResourceKey = "Dashboard_cRadios";
        }
    }
    
    public class Dashboard_cRetrs : ResourcesBindingExtension {
        
        public Dashboard_cRetrs() {
            ResourceKey = "Dashboard_cRetrs";
        }
    }
    
    public class Dashboard_cSites : ResourcesBindingExtension {
        
        public Dashboard_cSites() {
            ResourceKey = "Dashboard_cSites";
        }
    }
    
    public class Cfg_Bridge_ContactCall_allGroups : ResourcesBindingExtension {
        
        public Cfg_Bridge_ContactCall_allGroups() {
            ResourceKey = "Cfg_Bridge_ContactCall_allGroups";
        }
    }
    
    public class Cfg_Bridge_ContactCall_group : ResourcesBindingExtension {
        
        public Cfg_Bridge_ContactCall_group() {
            ResourceKey = "Cfg_Bridge_ContactCall_group";
        }
    }
    
    public class Cfg_Bridge_ContactCall_rangeGroups : ResourcesBindingExtension {
        
        public Cfg_Bridge_ContactCall_rangeGroups() {
            ResourceKey = "Cfg_Bridge_ContactCall_rangeGroups";
        }
    }
    
    public class Enum_FilterCriteria_AllowCallsFromSubscribers : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowCallsFromSubscribers() {
            ResourceKey = "Enum_FilterCriteria_AllowCallsFromSubscribers";
        }
    }
    
    public class Enum_FilterCriteria_AllowCallsOnGroups : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowCallsOnGroups() {
            ResourceKey = "Enum_FilterCriteria_AllowCallsOnGroups";
        }
    }
    
    public class Enum_FilterCriteria_AllowCallsToSubscribers : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowCallsToSubscribers() {
            ResourceKey = "Enum_FilterCriteria_AllowCallsToSubscribers";
        }
    }
    
    public class Enum_FilterCriteria_AllowInSystem : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowInSystem() {
            ResourceKey = "Enum_FilterCriteria_AllowInSystem";
        }
    }
    
    public class Enum_FilterCriteria_AllowStoreData : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowStoreData() {
            ResourceKey = "Enum_FilterCriteria_AllowStoreData";
        }
    }
    
    public class Enum_FilterCriteria_AllowStoreVoice : ResourcesBindingExtension {
        
        public Enum_FilterCriteria_AllowStoreVoice() {
            ResourceKey = "Enum_FilterCriteria_AllowStoreVoice";
        }
    }
    
    public class Cfg_ContactCall_allSubscribers : ResourcesBindingExtension {
        
        public Cfg_ContactCall_allSubscribers() {
            ResourceKey = "Cfg_ContactCall_allSubscribers";
        }
    }
    
    public class Cfg_ContactCall_rangeSubscribers : ResourcesBindingExtension {
        
        public Cfg_ContactCall_rangeSubscribers() {
            ResourceKey = "Cfg_ContactCall_rangeSubscribers";
        }
    }
    
    public class Cfg_Persistance_Allowed : ResourcesBindingExtension {
        
        public Cfg_Persistance_Allowed() {
            ResourceKey = "Cfg_Persistance_Allowed";
        }
    }
    
    public class Cfg_Persistance_Disallowed : ResourcesBindingExtension {
        
        public Cfg_Persistance_Disallowed() {
            ResourceKey = "Cfg_Persistance_Disallowed";
        }
    }
    
    public class Cfg_CapMaxTC_VrcIp : ResourcesBindingExtension {
        
        public Cfg_CapMaxTC_VrcIp() {
            ResourceKey = "Cfg_CapMaxTC_VrcIp";
        }
    }
    
    public class Cfg_CapMaxVrc_Encryption : ResourcesBindingExtension {
        
        public Cfg_CapMaxVrc_Encryption() {
            ResourceKey = "Cfg_CapMaxVrc_Encryption";
        }
    }
    
    public class Cfg_CapMaxDgw_Ip : ResourcesBindingExtension {
        
        public Cfg_CapMaxDgw_Ip() {
            ResourceKey = "Cfg_CapMaxDgw_Ip";
        }
    }
    
    public class Dashboard_redundant : ResourcesBindingExtension {
        
        public Dashboard_redundant() {
            ResourceKey = "Dashboard_redundant";
        }
    }
    
    public class Dashboard_unlicensed : ResourcesBindingExtension {
        
        public Dashboard_unlicensed() {
            ResourceKey = "Dashboard_unlicensed";
        }
    }
    
    public class Dashboard_majorItems : ResourcesBindingExtension {
        
        public Dashboard_majorItems() {
            ResourceKey = "Dashboard_majorItems";
        }
    }
    
    public class Dashboard_minorItems : ResourcesBindingExtension {
        
        public Dashboard_minorItems() {
            ResourceKey = "Dashboard_minorItems";
        }
    }
    
    public class Dashboard_redundancyItems : ResourcesBindingExtension {
        
        public Dashboard_redundancyItems() {
            ResourceKey = "Dashboard_redundancyItems";
        }
    }
    
    public class Dashboard_unlicensedItems : ResourcesBindingExtension {
        
        public Dashboard_unlicensedItems() {
            ResourceKey = "Dashboard_unlicensedItems";
        }
    }
    
    public class ModemTemperature : ResourcesBindingExtension {
        
        public ModemTemperature() {
            ResourceKey = "ModemTemperature";
        }
    }
    
    public class PATemperature : ResourcesBindingExtension {
        
        public PATemperature() {
            ResourceKey = "PATemperature";
        }
    }
    
    public class Cfg_Health_ImportAliases : ResourcesBindingExtension {
        
        public Cfg_Health_ImportAliases() {
            ResourceKey = "Cfg_Health_ImportAliases";
        }
    }
    
    public class Cfg_Health_Cmd_ReloadAliases : ResourcesBindingExtension {
        
        public Cfg_Health_Cmd_ReloadAliases() {
            ResourceKey = "Cfg_Health_Cmd_ReloadAliases";
        }
    }
    
    public class Cfg_Health_ImportAliases_import : ResourcesBindingExtension {
        
        public Cfg_Health_ImportAliases_import() {
            ResourceKey = "Cfg_Health_ImportAliases_import";
        }
    }
    
    public class Cfg_Health_ImportAliases_info : ResourcesBindingExtension {
        
        public Cfg_Health_ImportAliases_info() {
            ResourceKey = "Cfg_Health_ImportAliases_info";
        }
    }
    
    public class Cfg_Health_ImportAliases_totalGroups : ResourcesBindingExtension {
        
        public Cfg_Health_ImportAliases_totalGroups() {
            ResourceKey = "Cfg_Health_ImportAliases_totalGroups";
        }
    }
    
    public class Cfg_Health_ImportAliases_totalRadios : ResourcesBindingExtension {
        
        public Cfg_Health_ImportAliases_totalRadios() {
            ResourceKey = "Cfg_Health_ImportAliases_totalRadios";
        }
    }
    
    public class ImportAliasesMessageBox_details : ResourcesBindingExtension {
        
        public ImportAliasesMessageBox_details() {
            ResourceKey = "ImportAliasesMessageBox_details";
        }
    }
    
    public class ImportAliasesMessageBox_success : ResourcesBindingExtension {
        
        public ImportAliasesMessageBox_success() {
            ResourceKey = "ImportAliasesMessageBox_success";
        }
    }
    
    public class MessageBox_importGroups : ResourcesBindingExtension {
        
        public MessageBox_importGroups() {
            ResourceKey = "MessageBox_importGroups";
        }
    }
    
    public class MessageBox_importGroups_details : ResourcesBindingExtension {
        
        public MessageBox_importGroups_details() {
            ResourceKey = "MessageBox_importGroups_details";
        }
    }
    
    public class MessageBox_importRadios : ResourcesBindingExtension {
        
        public MessageBox_importRadios() {
            ResourceKey = "MessageBox_importRadios";
        }
    }
    
    public class MessageBox_importRadios_details : ResourcesBindingExtension {
        
        public MessageBox_importRadios_details() {
            ResourceKey = "MessageBox_importRadios_details";
        }
    }
    
    public class NotSelected : ResourcesBindingExtension {
        
        public NotSelected() {
            ResourceKey = "NotSelected";
        }
    }
    
    public class Cfg_Cmd_Add_Erdm : ResourcesBindingExtension {
        
        public Cfg_Cmd_Add_Erdm() {
            ResourceKey = "Cfg_Cmd_Add_Erdm";
        }
    }
    
    public class Cfg_AddCallContact : ResourcesBindingExtension {
        
        public Cfg_AddCallContact() {
            ResourceKey = "Cfg_AddCallContact";
        }
    }
    
    public class Cfg_AddCallContactRange : ResourcesBindingExtension {
        
        public Cfg_AddCallContactRange() {
            ResourceKey = "Cfg_AddCallContactRange";
        }
    }
    
    public class Cfg_AddPrivacyKey : ResourcesBindingExtension {
        
        public Cfg_AddPrivacyKey() {
            ResourceKey = "Cfg_AddPrivacyKey";
        }
    }
    
    public class Cfg_EditPrivacyKey : ResourcesBindingExtension {
        
        public Cfg_EditPrivacyKey() {
            ResourceKey = "Cfg_EditPrivacyKey";
        }
    }
    
    public class Cfg_Reset : ResourcesBindingExtension {
        
        public Cfg_Reset() {
            ResourceKey = "Cfg_Reset";
        }
    }
    
    public class Cfg_Reset_Desc : ResourcesBindingExtension {
        
        public Cfg_Reset_Desc() {
            ResourceKey = "Cfg_Reset_Desc";
        }
    }
    
    public class ConfigHealth_disabled : ResourcesBindingExtension {
        
        public ConfigHealth_disabled() {
            ResourceKey = "ConfigHealth_disabled";
        }
    }
    
    public class Cfg_Cmd_res_ImportEnterpriseSettingsHeader : ResourcesBindingExtension {
        
        public Cfg_Cmd_res_ImportEnterpriseSettingsHeader() {
            ResourceKey = "Cfg_Cmd_res_ImportEnterpriseSettingsHeader";
        }
    }

}
