namespace GALVETIX.Watch.WidgetFactory.Properties
{
    using System;

    public partial class Resources
    {
        private partial class Resources_DO :
            IResources_DO,
            System.ComponentModel.INotifyPropertyChanged
        {
            public string Cfg_CapMaxDgw_Ip
            {
                get { return _Cfg_CapMaxDgw_Ip; }
                set
                {
                    _Cfg_CapMaxDgw_Ip = value;
                    OnPropertyChanged("Cfg_CapMaxDgw_Ip");
                }
            }

            public string Dashboard_redundant
            {
                get { return _Dashboard_redundant; }
                set
                {
                    _Dashboard_redundant = value;
                    OnPropertyChanged("Dashboard_redundant");
                }
            }

            public string Dashboard_unlicensed
            {
                get { return _Dashboard_unlicensed; }
                set
                {
                    _Dashboard_unlicensed = value;
                    OnPropertyChanged("Dashboard_unlicensed");
                }
            }

            public string Dashboard_majorItems
            {
                get { return _Dashboard_majorItems; }
                set
                {
                    _Dashboard_majorItems = value;
                    OnPropertyChanged("Dashboard_majorItems");
                }
            }

            public string Dashboard_minorItems
            {
                get { return _Dashboard_minorItems; }
                set
                {
                    _Dashboard_minorItems = value;
                    OnPropertyChanged("Dashboard_minorItems");
                }
            }

            public string Dashboard_redundancyItems
            {
                get { return _Dashboard_redundancyItems; }
                set
                {
                    _Dashboard_redundancyItems = value;
                    OnPropertyChanged("Dashboard_redundancyItems");
                }
            }

            public string Dashboard_unlicensedItems
            {
                get { return _Dashboard_unlicensedItems; }
                set
                {
                    _Dashboard_unlicensedItems = value;
                    OnPropertyChanged("Dashboard_unlicensedItems");
                }
            }

            public string ModemTemperature
            {
                get { return _ModemTemperature; }
                set
                {
                    _ModemTemperature = value;
                    OnPropertyChanged("ModemTemperature");
                }
            }

            public string PATemperature
            {
                get { return _PATemperature; }
                set
                {
                    _PATemperature = value;
                    OnPropertyChanged("PATemperature");
                }
            }

            public string Cfg_Health_ImportAliases
            {
                get { return _Cfg_Health_ImportAliases; }
                set
                {
                    _Cfg_Health_ImportAliases = value;
                    OnPropertyChanged("Cfg_Health_ImportAliases");
                }
            }

            public string Cfg_Health_Cmd_ReloadAliases
            {
                get { return _Cfg_Health_Cmd_ReloadAliases; }
                set
                {
                    _Cfg_Health_Cmd_ReloadAliases = value;
                    OnPropertyChanged("Cfg_Health_Cmd_ReloadAliases");
                }
            }

            public string Cfg_Health_ImportAliases_import
            {
                get { return _Cfg_Health_ImportAliases_import; }
                set
                {
                    _Cfg_Health_ImportAliases_import = value;
                    OnPropertyChanged("Cfg_Health_ImportAliases_import");
                }
            }

            public string Cfg_Health_ImportAliases_info
            {
                get { return _Cfg_Health_ImportAliases_info; }
                set
                {
                    _Cfg_Health_ImportAliases_info = value;
                    OnPropertyChanged("Cfg_Health_ImportAliases_info");
                }
            }

            public string Cfg_Health_ImportAliases_totalGroups
            {
                get { return _Cfg_Health_ImportAliases_totalGroups; }
                set
                {
                    _Cfg_Health_ImportAliases_totalGroups = value;
                    OnPropertyChanged("Cfg_Health_ImportAliases_totalGroups");
                }
            }

            public string Cfg_Health_ImportAliases_totalRadios
            {
                get { return _Cfg_Health_ImportAliases_totalRadios; }
                set
                {
                    _Cfg_Health_ImportAliases_totalRadios = value;
                    OnPropertyChanged("Cfg_Health_ImportAliases_totalRadios");
                }
            }

            public string ImportAliasesMessageBox_details
            {
                get { return _ImportAliasesMessageBox_details; }
                set
                {
                    _ImportAliasesMessageBox_details = value;
                    OnPropertyChanged("ImportAliasesMessageBox_details");
                }
            }

            public string ImportAliasesMessageBox_success
            {
                get { return _ImportAliasesMessageBox_success; }
                set
                {
                    _ImportAliasesMessageBox_success = value;
                    OnPropertyChanged("ImportAliasesMessageBox_success");
                }
            }

            public string MessageBox_importGroups
            {
                get { return _MessageBox_importGroups; }
                set
                {
                    _MessageBox_importGroups = value;
                    OnPropertyChanged("MessageBox_importGroups");
                }
            }

            public string MessageBox_importGroups_details
            {
                get { return _MessageBox_importGroups_details; }
                set
                {
                    _MessageBox_importGroups_details = value;
                    OnPropertyChanged("MessageBox_importGroups_details");
                }
            }

            public string MessageBox_importRadios
            {
                get { return _MessageBox_importRadios; }
                set
                {
                    _MessageBox_importRadios = value;
                    OnPropertyChanged("MessageBox_importRadios");
                }
            }

            public string MessageBox_importRadios_details
            {
                get { return _MessageBox_importRadios_details; }
                set
                {
                    _MessageBox_importRadios_details = value;
                    OnPropertyChanged("MessageBox_importRadios_details");
                }
            }

            public string NotSelected
            {
                get { return _NotSelected; }
                set
                {
                    _NotSelected = value;
                    OnPropertyChanged("NotSelected");
                }
            }

            public string Cfg_Cmd_Add_Erdm
            {
                get { return _Cfg_Cmd_Add_Erdm; }
                set
                {
                    _Cfg_Cmd_Add_Erdm = value;
                    OnPropertyChanged("Cfg_Cmd_Add_Erdm");
                }
            }

            public string Cfg_AddCallContact
            {
                get { return _Cfg_AddCallContact; }
                set
                {
                    _Cfg_AddCallContact = value;
                    OnPropertyChanged("Cfg_AddCallContact");
                }
            }

            public string Cfg_AddCallContactRange
            {
                get { return _Cfg_AddCallContactRange; }
                set
                {
                    _Cfg_AddCallContactRange = value;
                    OnPropertyChanged("Cfg_AddCallContactRange");
                }
            }

            public string Cfg_AddPrivacyKey
            {
                get { return _Cfg_AddPrivacyKey; }
                set
                {
                    _Cfg_AddPrivacyKey = value;
                    OnPropertyChanged("Cfg_AddPrivacyKey");
                }
            }

            public string Cfg_EditPrivacyKey
            {
                get { return _Cfg_EditPrivacyKey; }
                set
                {
                    _Cfg_EditPrivacyKey = value;
                    OnPropertyChanged("Cfg_EditPrivacyKey");
                }
            }

            public string Cfg_Reset
            {
                get { return _Cfg_Reset; }
                set
                {
                    _Cfg_Reset = value;
                    OnPropertyChanged("Cfg_Reset");
                }
            }

            public string Cfg_Reset_Desc
            {
                get { return _Cfg_Reset_Desc; }
                set
                {
                    _Cfg_Reset_Desc = value;
                    OnPropertyChanged("Cfg_Reset_Desc");
                }
            }

            public string ConfigHealth_disabled
            {
                get { return _ConfigHealth_disabled; }
                set
                {
                    _ConfigHealth_disabled = value;
                    OnPropertyChanged("ConfigHealth_disabled");
                }
            }

            public string Cfg_Cmd_res_ImportEnterpriseSettingsHeader
            {
                get { return _Cfg_Cmd_res_ImportEnterpriseSettingsHeader; }
                set
                {
                    _Cfg_Cmd_res_ImportEnterpriseSettingsHeader = value;
                    OnPropertyChanged("Cfg_Cmd_res_ImportEnterpriseSettingsHeader");
                }
            }

            public string MessageBox_conflictHeader
            {
                get { return _MessageBox_conflictHeader; }
                set
                {
                    _MessageBox_conflictHeader = value;
                    OnPropertyChanged("MessageBox_conflictHeader");
                }
            }

            public string MessageBox_conflict
            {
                get { return _MessageBox_conflict; }
                set
                {
                    _MessageBox_conflict = value;
                    OnPropertyChanged("MessageBox_conflict");
                }
            }

            public string Configuration_agentRedNameFormat
            {
                get { return _Configuration_agentRedNameFormat; }
                set
                {
                    _Configuration_agentRedNameFormat = value;
                    OnPropertyChanged("Configuration_agentRedNameFormat");
                }
            }

            public string Cfg_widget_apply
            {
                get { return _Cfg_widget_apply; }
                set
                {
                    _Cfg_widget_apply = value;
                    OnPropertyChanged("Cfg_widget_apply");
                }
            }

            public string Cfg_widget_apply_tooltip
            {
                get { return _Cfg_widget_apply_tooltip; }
                set
                {
                    _Cfg_widget_apply_tooltip = value;
                    OnPropertyChanged("Cfg_widget_apply_tooltip");
                }
            }

            public string Cfg_widget_cancelAll
            {
                get { return _Cfg_widget_cancelAll; }
                set
                {
                    _Cfg_widget_cancelAll = value;
                    OnPropertyChanged("Cfg_widget_cancelAll");
                }
            }

            public string Cfg_widget_cancelAll_tooltip
            {
                get { return _Cfg_widget_cancelAll_tooltip; }
                set
                {
                    _Cfg_widget_cancelAll_tooltip = value;
                    OnPropertyChanged("Cfg_widget_cancelAll_tooltip");
                }
            }

            public string Cfg_widget_edit
            {
                get { return _Cfg_widget_edit; }
                set
                {
                    _Cfg_widget_edit = value;
                    OnPropertyChanged("Cfg_widget_edit");
                }
            }

            public string Cfg_widget_exit_tooltip
            {
                get { return _Cfg_widget_exit_tooltip; }
                set
                {
                    _Cfg_widget_exit_tooltip = value;
                    OnPropertyChanged("Cfg_widget_exit_tooltip");
                }
            }

            public string Cfg_widget_showSlots
            {
                get { return _Cfg_widget_showSlots; }
                set
                {
                    _Cfg_widget_showSlots = value;
                    OnPropertyChanged("Cfg_widget_showSlots");
                }
            }

            public string DiscardCancelMessageBox_header
            {
                get { return _DiscardCancelMessageBox_header; }
                set
                {
                    _DiscardCancelMessageBox_header = value;
                    OnPropertyChanged("DiscardCancelMessageBox_header");
                }
            }

            public string DiscardCancelMessageBox_text
            {
                get { return _DiscardCancelMessageBox_text; }
                set
                {
                    _DiscardCancelMessageBox_text = value;
                    OnPropertyChanged("DiscardCancelMessageBox_text");
                }
            }

            public string Cfg_Cmd_CancelDelete
            {
                get { return _Cfg_Cmd_CancelDelete; }
                set
                {
                    _Cfg_Cmd_CancelDelete = value;
                    OnPropertyChanged("Cfg_Cmd_CancelDelete");
                }
            }

            public string Cfg_ApplyCancel_header
            {
                get { return _Cfg_ApplyCancel_header; }
                set
                {
                    _Cfg_ApplyCancel_header = value;
                    OnPropertyChanged("Cfg_ApplyCancel_header");
                }
            }

            public string Cfg_ApplyCancel_text
            {
                get { return _Cfg_ApplyCancel_text; }
                set
                {
                    _Cfg_ApplyCancel_text = value;
                    OnPropertyChanged("Cfg_ApplyCancel_text");
                }
            }

            public string Cfg_Privacy_KeyNameEmpty
            {
                get { return _Cfg_Privacy_KeyNameEmpty; }
                set
                {
                    _Cfg_Privacy_KeyNameEmpty = value;
                    OnPropertyChanged("Cfg_Privacy_KeyNameEmpty");
                }
            }

            public string Cfg_Privacy_KeyValueEmpty
            {
                get { return _Cfg_Privacy_KeyValueEmpty; }
                set
                {
                    _Cfg_Privacy_KeyValueEmpty = value;
                    OnPropertyChanged("Cfg_Privacy_KeyValueEmpty");
                }
            }

            public string Cfg_SysGeneric_LoadPeers
            {
                get { return _Cfg_SysGeneric_LoadPeers; }
                set
                {
                    _Cfg_SysGeneric_LoadPeers = value;
                    OnPropertyChanged("Cfg_SysGeneric_LoadPeers");
                }
            }

            public string Cfg_captureFail_header
            {
                get { return _Cfg_captureFail_header; }
                set
                {
                    _Cfg_captureFail_header = value;
                    OnPropertyChanged("Cfg_captureFail_header");
                }
            }

            public string Cfg_captureFail_text
            {
                get { return _Cfg_captureFail_text; }
                set
                {
                    _Cfg_captureFail_text = value;
                    OnPropertyChanged("Cfg_captureFail_text");
                }
            }

            public string Cfg_Privacy_NewKeyName
            {
                get { return _Cfg_Privacy_NewKeyName; }
                set
                {
                    _Cfg_Privacy_NewKeyName = value;
                    OnPropertyChanged("Cfg_Privacy_NewKeyName");
                }
            }

            public string Cfg_Health_WatchInfo
            {
                get { return _Cfg_Health_WatchInfo; }
                set
                {
                    _Cfg_Health_WatchInfo = value;
                    OnPropertyChanged("Cfg_Health_WatchInfo");
                }
            }

            public string Dashboard_cActiveCalls_tooltip
            {
                get { return _Dashboard_cActiveCalls_tooltip; }
                set
                {
                    _Dashboard_cActiveCalls_tooltip = value;
                    OnPropertyChanged("Dashboard_cActiveCalls_tooltip");
                }
            }

            public string Dashboard_cControllers_tooltip
            {
                get { return _Dashboard_cControllers_tooltip; }
                set
                {
                    _Dashboard_cControllers_tooltip = value;
                    OnPropertyChanged("Dashboard_cControllers_tooltip");
                }
            }

            public string Dashboard_cOnline_tooltip
            {
                get { return _Dashboard_cOnline_tooltip; }
                set
                {
                    _Dashboard_cOnline_tooltip = value;
                    OnPropertyChanged("Dashboard_cOnline_tooltip");
                }
            }

            public string Dashboard_cQueuedCalls_tooltip
            {
                get { return _Dashboard_cQueuedCalls_tooltip; }
                set
                {
                    _Dashboard_cQueuedCalls_tooltip = value;
                    OnPropertyChanged("Dashboard_cQueuedCalls_tooltip");
                }
            }

            public string Dashboard_cRadios_tooltip
            {
                get { return _Dashboard_cRadios_tooltip; }
                set
                {
                    _Dashboard_cRadios_tooltip = value;
                    OnPropertyChanged("Dashboard_cRadios_tooltip");
                }
            }

            public string Dashboard_cRetrs_tooltip
            {
                get { return _Dashboard_cRetrs_tooltip; }
                set
                {
                    _Dashboard_cRetrs_tooltip = value;
                    OnPropertyChanged("Dashboard_cRetrs_tooltip");
                }
            }

            public string Dashboard_cSites_tooltip
            {
                get { return _Dashboard_cSites_tooltip; }
                set
                {
                    _Dashboard_cSites_tooltip = value;
                    OnPropertyChanged("Dashboard_cSites_tooltip");
                }
            }

            public string txt_ValidationError
            {
                get { return _txt_ValidationError; }
                set
                {
                    _txt_ValidationError = value;
                    OnPropertyChanged("txt_ValidationError");
                }
            }

            public string Cfg_Common_WatchPMPort
            {
                get { return _Cfg_Common_WatchPMPort; }
                set
                {
                    _Cfg_Common_WatchPMPort = value;
                    OnPropertyChanged("Cfg_Common_WatchPMPort");
                }
            }

            public string Cfg_Cmd_SaveAndRestart
            {
                get { return _Cfg_Cmd_SaveAndRestart; }
                set
                {
                    _Cfg_Cmd_SaveAndRestart = value;
                    OnPropertyChanged("Cfg_Cmd_SaveAndRestart");
                }
            }

            public string Dashboard_pleaseAddCapMax
            {
                get { return _Dashboard_pleaseAddCapMax; }
                set
                {
                    _Dashboard_pleaseAddCapMax = value;
                    OnPropertyChanged("Dashboard_pleaseAddCapMax");
                }
            }

            public string Cfg_WatchPm_Port
            {
                get { return _Cfg_WatchPm_Port; }
                set
                {
                    _Cfg_WatchPm_Port = value;
                    OnPropertyChanged("Cfg_WatchPm_Port");
                }
            }

            public string Enum_LinkStatus_Empty
            {
                get { return _Enum_LinkStatus_Empty; }
                set
                {
                    _Enum_LinkStatus_Empty = value;
                    OnPropertyChanged("Enum_LinkStatus_Empty");
                }
            }

            public string Enum_LinkStatus_Unknown
            {
                get { return _Enum_LinkStatus_Unknown; }
                set
                {
                    _Enum_LinkStatus_Unknown = value;
                    OnPropertyChanged("Enum_LinkStatus_Unknown");
                }
            }

            public string Enum_LinkStatus_Ok
            {
                get { return _Enum_LinkStatus_Ok; }
                set
                {
                    _Enum_LinkStatus_Ok = value;
                    OnPropertyChanged("Enum_LinkStatus_Ok");
                }
            }

            public string Enum_LinkStatus_Warning
            {
                get { return _Enum_LinkStatus_Warning; }
                set
                {
                    _Enum_LinkStatus_Warning = value;
                    OnPropertyChanged("Enum_LinkStatus_Warning");
                }
            }

            public string Enum_LinkStatus_Error
            {
                get { return _Enum_LinkStatus_Error; }
                set
                {
                    _Enum_LinkStatus_Error = value;
                    OnPropertyChanged("Enum_LinkStatus_Error");
                }
            }

            public string Enum_LinkStatus_Error_RemovedFromEnterprise
            {
                get { return _Enum_LinkStatus_Error_RemovedFromEnterprise; }
                set
                {
                    _Enum_LinkStatus_Error_RemovedFromEnterprise = value;
                    OnPropertyChanged("Enum_LinkStatus_Error_RemovedFromEnterprise");
                }
            }

            public string Enum_LinkStatus_Error_SystemTypeMismatch
            {
                get { return _Enum_LinkStatus_Error_SystemTypeMismatch; }
                set
                {
                    _Enum_LinkStatus_Error_SystemTypeMismatch = value;
                    OnPropertyChanged("Enum_LinkStatus_Error_SystemTypeMismatch");
                }
            }

            public string Enum_LinkStatus_Error_Endpoint
            {
                get { return _Enum_LinkStatus_Error_Endpoint; }
                set
                {
                    _Enum_LinkStatus_Error_Endpoint = value;
                    OnPropertyChanged("Enum_LinkStatus_Error_Endpoint");
                }
            }

            public string Enum_LinkStatus_Warning_SystemDisabled
            {
                get { return _Enum_LinkStatus_Warning_SystemDisabled; }
                set
                {
                    _Enum_LinkStatus_Warning_SystemDisabled = value;
                    OnPropertyChanged("Enum_LinkStatus_Warning_SystemDisabled");
                }
            }

            public string Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled
            {
                get { return _Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled; }
                set
                {
                    _Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled = value;
                    OnPropertyChanged("Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled");
                }
            }

            public string Enum_LinkStatus_Warning_CapMaxNoDgw
            {
                get { return _Enum_LinkStatus_Warning_CapMaxNoDgw; }
                set
                {
                    _Enum_LinkStatus_Warning_CapMaxNoDgw = value;
                    OnPropertyChanged("Enum_LinkStatus_Warning_CapMaxNoDgw");
                }
            }

            public string Enum_LinkStatus_Warning_CapMaxAllDgwDisabled
            {
                get { return _Enum_LinkStatus_Warning_CapMaxAllDgwDisabled; }
                set
                {
                    _Enum_LinkStatus_Warning_CapMaxAllDgwDisabled = value;
                    OnPropertyChanged("Enum_LinkStatus_Warning_CapMaxAllDgwDisabled");
                }
            }

            public string Enum_LinkStatus_Unknown_Unknown
            {
                get { return _Enum_LinkStatus_Unknown_Unknown; }
                set
                {
                    _Enum_LinkStatus_Unknown_Unknown = value;
                    OnPropertyChanged("Enum_LinkStatus_Unknown_Unknown");
                }
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : System.Windows.Markup.MarkupExtension
    {
        public string ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            System.Windows.Data.Binding binding = ProvideBinding();

            System.Windows.Markup.IProvideValueTarget target = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget;
            if ((target != null) && (target.TargetObject is System.Windows.Setter))
            {
                return binding;
            }

            return binding.ProvideValue(serviceProvider);
        }

        public System.Windows.Data.Binding ProvideBinding()
        {
            return new System.Windows.Data.Binding(this.ResourceKey) { Source = Properties.Resources.Instance };
        }

        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty)
        {
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, ProvideBinding());
        }

        public string Value => Properties.Resources.ResourceManager.GetString(this.ResourceKey, Properties.Resources.Culture);
    }
}
