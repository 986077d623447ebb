namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {

        #region локализация 




        private partial class Resources_DO: IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            public string Cmd_StateDisabled { 
                get => _Cmd_StateDisabled;
                set {
					_Cmd_StateDisabled = value;
					OnPropertyChanged("Cmd_StateDisabled");
				} 
			}

			public string Cmd_StateEnabled { 
                get => _Cmd_StateEnabled;
                set {
					_Cmd_StateEnabled = value;
					OnPropertyChanged("Cmd_StateEnabled");
				} 
			}

			public string Cmd_NewUser { 
                get => _Cmd_NewUser;
                set {
					_Cmd_NewUser = value;
					OnPropertyChanged("Cmd_NewUser");
				} 
			}

			public string Cmd_CreateOfType { 
                get => _Cmd_CreateOfType;
                set {
					_Cmd_CreateOfType = value;
					OnPropertyChanged("Cmd_CreateOfType");
				} 
			}

			public string cmd_Filter { 
                get => _cmd_Filter;
                set {
					_cmd_Filter = value;
					OnPropertyChanged("cmd_Filter");
				} 
			}

			public string cmd_Group { 
                get => _cmd_Group;
                set {
					_cmd_Group = value;
					OnPropertyChanged("cmd_Group");
				} 
			}

			public string cmd_Reset { 
                get => _cmd_Reset;
                set {
					_cmd_Reset = value;
					OnPropertyChanged("cmd_Reset");
				} 
			}

			public string txtBlockedUser { 
                get => _txtBlockedUser;
                set {
					_txtBlockedUser = value;
					OnPropertyChanged("txtBlockedUser");
				} 
			}

			public string txtBlockedUserBecause { 
                get => _txtBlockedUserBecause;
                set {
					_txtBlockedUserBecause = value;
					OnPropertyChanged("txtBlockedUserBecause");
				} 
			}

			public string txtCommands { 
                get => _txtCommands;
                set {
					_txtCommands = value;
					OnPropertyChanged("txtCommands");
				} 
			}

			public string txtConnectionXfromN { 
                get => _txtConnectionXfromN;
                set {
					_txtConnectionXfromN = value;
					OnPropertyChanged("txtConnectionXfromN");
				} 
			}

			public string txtDeleteAccount { 
                get => _txtDeleteAccount;
                set {
					_txtDeleteAccount = value;
					OnPropertyChanged("txtDeleteAccount");
				} 
			}

			public string txtDeletingAccount { 
                get => _txtDeletingAccount;
                set {
					_txtDeletingAccount = value;
					OnPropertyChanged("txtDeletingAccount");
				} 
			}

			public string txtDisableRule { 
                get => _txtDisableRule;
                set {
					_txtDisableRule = value;
					OnPropertyChanged("txtDisableRule");
				} 
			}

			public string txtNeedMap { 
                get => _txtNeedMap;
                set {
					_txtNeedMap = value;
					OnPropertyChanged("txtNeedMap");
				} 
			}

			public string txtNeedMapForCirlce { 
                get => _txtNeedMapForCirlce;
                set {
					_txtNeedMapForCirlce = value;
					OnPropertyChanged("txtNeedMapForCirlce");
				} 
			}

			public string txtNeedMapForDeleteRegion { 
                get => _txtNeedMapForDeleteRegion;
                set {
					_txtNeedMapForDeleteRegion = value;
					OnPropertyChanged("txtNeedMapForDeleteRegion");
				} 
			}

			public string txtNeedMapForGeo { 
                get => _txtNeedMapForGeo;
                set {
					_txtNeedMapForGeo = value;
					OnPropertyChanged("txtNeedMapForGeo");
				} 
			}

			public string txtNeedMapForRegion { 
                get => _txtNeedMapForRegion;
                set {
					_txtNeedMapForRegion = value;
					OnPropertyChanged("txtNeedMapForRegion");
				} 
			}

			public string txtNeedTopology { 
                get => _txtNeedTopology;
                set {
					_txtNeedTopology = value;
					OnPropertyChanged("txtNeedTopology");
				} 
			}

			public string txtNoServerConnection { 
                get => _txtNoServerConnection;
                set {
					_txtNoServerConnection = value;
					OnPropertyChanged("txtNoServerConnection");
				} 
			}

			public string txtNotAssigned { 
                get => _txtNotAssigned;
                set {
					_txtNotAssigned = value;
					OnPropertyChanged("txtNotAssigned");
				} 
			}

			public string txtRemoveGroupEmail { 
                get => _txtRemoveGroupEmail;
                set {
					_txtRemoveGroupEmail = value;
					OnPropertyChanged("txtRemoveGroupEmail");
				} 
			}

			public string txtRemovePreset { 
                get => _txtRemovePreset;
                set {
					_txtRemovePreset = value;
					OnPropertyChanged("txtRemovePreset");
				} 
			}

			public string txtRemoveRule { 
                get => _txtRemoveRule;
                set {
					_txtRemoveRule = value;
					OnPropertyChanged("txtRemoveRule");
				} 
			}

			public string txtSpecifyColorFor { 
                get => _txtSpecifyColorFor;
                set {
					_txtSpecifyColorFor = value;
					OnPropertyChanged("txtSpecifyColorFor");
				} 
			}

			public string txtStandartView { 
                get => _txtStandartView;
                set {
					_txtStandartView = value;
					OnPropertyChanged("txtStandartView");
				} 
			}

			public string txtSureDeleteAccount { 
                get => _txtSureDeleteAccount;
                set {
					_txtSureDeleteAccount = value;
					OnPropertyChanged("txtSureDeleteAccount");
				} 
			}

			public string txtSureDisableRule { 
                get => _txtSureDisableRule;
                set {
					_txtSureDisableRule = value;
					OnPropertyChanged("txtSureDisableRule");
				} 
			}

			public string txtSureRemoveGroupEmail { 
                get => _txtSureRemoveGroupEmail;
                set {
					_txtSureRemoveGroupEmail = value;
					OnPropertyChanged("txtSureRemoveGroupEmail");
				} 
			}

			public string txtSureRemovePreset { 
                get => _txtSureRemovePreset;
                set {
					_txtSureRemovePreset = value;
					OnPropertyChanged("txtSureRemovePreset");
				} 
			}

			public string txtSureRemoveRule { 
                get => _txtSureRemoveRule;
                set {
					_txtSureRemoveRule = value;
					OnPropertyChanged("txtSureRemoveRule");
				} 
			}

			public string txtTopologyNotFound { 
                get => _txtTopologyNotFound;
                set {
					_txtTopologyNotFound = value;
					OnPropertyChanged("txtTopologyNotFound");
				} 
			}

			public string txtTreeWidgetNotFound { 
                get => _txtTreeWidgetNotFound;
                set {
					_txtTreeWidgetNotFound = value;
					OnPropertyChanged("txtTreeWidgetNotFound");
				} 
			}

			public string txtUserBanned { 
                get => _txtUserBanned;
                set {
					_txtUserBanned = value;
					OnPropertyChanged("txtUserBanned");
				} 
			}

			public string txtVisualTree { 
                get => _txtVisualTree;
                set {
					_txtVisualTree = value;
					OnPropertyChanged("txtVisualTree");
				} 
			}

			public string EmailSettingsStyle_Login { 
                get => _EmailSettingsStyle_Login;
                set {
					_EmailSettingsStyle_Login = value;
					OnPropertyChanged("EmailSettingsStyle_Login");
				} 
			}

			public string MapConfigControl_days { 
                get => _MapConfigControl_days;
                set {
					_MapConfigControl_days = value;
					OnPropertyChanged("MapConfigControl_days");
				} 
			}

			public string MapConfigControl_DevIcons { 
                get => _MapConfigControl_DevIcons;
                set {
					_MapConfigControl_DevIcons = value;
					OnPropertyChanged("MapConfigControl_DevIcons");
				} 
			}

			public string MapConfigControl_ExtSettings { 
                get => _MapConfigControl_ExtSettings;
                set {
					_MapConfigControl_ExtSettings = value;
					OnPropertyChanged("MapConfigControl_ExtSettings");
				} 
			}

			public string MapConfigControl_Group { 
                get => _MapConfigControl_Group;
                set {
					_MapConfigControl_Group = value;
					OnPropertyChanged("MapConfigControl_Group");
				} 
			}

			public string MapConfigControl_GroupObjects { 
                get => _MapConfigControl_GroupObjects;
                set {
					_MapConfigControl_GroupObjects = value;
					OnPropertyChanged("MapConfigControl_GroupObjects");
				} 
			}

			public string MapConfigControl_HideOverlapping { 
                get => _MapConfigControl_HideOverlapping;
                set {
					_MapConfigControl_HideOverlapping = value;
					OnPropertyChanged("MapConfigControl_HideOverlapping");
				} 
			}

			public string MapConfigControl_IconsSize { 
                get => _MapConfigControl_IconsSize;
                set {
					_MapConfigControl_IconsSize = value;
					OnPropertyChanged("MapConfigControl_IconsSize");
				} 
			}

			public string MapConfigControl_SameSize { 
                get => _MapConfigControl_SameSize;
                set {
					_MapConfigControl_SameSize = value;
					OnPropertyChanged("MapConfigControl_SameSize");
				} 
			}

			public string MapConfigControl_ShowCursor { 
                get => _MapConfigControl_ShowCursor;
                set {
					_MapConfigControl_ShowCursor = value;
					OnPropertyChanged("MapConfigControl_ShowCursor");
				} 
			}

			public string MapConfigControl_ShowEqMe { 
                get => _MapConfigControl_ShowEqMe;
                set {
					_MapConfigControl_ShowEqMe = value;
					OnPropertyChanged("MapConfigControl_ShowEqMe");
				} 
			}

			public string MapConfigControl_ShowNavigation { 
                get => _MapConfigControl_ShowNavigation;
                set {
					_MapConfigControl_ShowNavigation = value;
					OnPropertyChanged("MapConfigControl_ShowNavigation");
				} 
			}

			public string MapConfigControl_ShowPins { 
                get => _MapConfigControl_ShowPins;
                set {
					_MapConfigControl_ShowPins = value;
					OnPropertyChanged("MapConfigControl_ShowPins");
				} 
			}

			public string MapConfigControl_Units { 
                get => _MapConfigControl_Units;
                set {
					_MapConfigControl_Units = value;
					OnPropertyChanged("MapConfigControl_Units");
				} 
			}

			public string MapListControl_delete { 
                get => _MapListControl_delete;
                set {
					_MapListControl_delete = value;
					OnPropertyChanged("MapListControl_delete");
				} 
			}

			public string MapListControl_description { 
                get => _MapListControl_description;
                set {
					_MapListControl_description = value;
					OnPropertyChanged("MapListControl_description");
				} 
			}

			public string MapListControl_edit { 
                get => _MapListControl_edit;
                set {
					_MapListControl_edit = value;
					OnPropertyChanged("MapListControl_edit");
				} 
			}

			public string MapListControl_maps { 
                get => _MapListControl_maps;
                set {
					_MapListControl_maps = value;
					OnPropertyChanged("MapListControl_maps");
				} 
			}

			public string MapListControl_mapType { 
                get => _MapListControl_mapType;
                set {
					_MapListControl_mapType = value;
					OnPropertyChanged("MapListControl_mapType");
				} 
			}

			public string MapListControl_name { 
                get => _MapListControl_name;
                set {
					_MapListControl_name = value;
					OnPropertyChanged("MapListControl_name");
				} 
			}

			public string MapListControl_newMap { 
                get => _MapListControl_newMap;
                set {
					_MapListControl_newMap = value;
					OnPropertyChanged("MapListControl_newMap");
				} 
			}

			public string EmailSettingsControl_Error { 
                get => _EmailSettingsControl_Error;
                set {
					_EmailSettingsControl_Error = value;
					OnPropertyChanged("EmailSettingsControl_Error");
				} 
			}

			public string EmailSettingsControl_Succes { 
                get => _EmailSettingsControl_Succes;
                set {
					_EmailSettingsControl_Succes = value;
					OnPropertyChanged("EmailSettingsControl_Succes");
				} 
			}

			public string EmailSettingsControl_SuccesWithCount { 
                get => _EmailSettingsControl_SuccesWithCount;
                set {
					_EmailSettingsControl_SuccesWithCount = value;
					OnPropertyChanged("EmailSettingsControl_SuccesWithCount");
				} 
			}

			public string Enum_EventTypes_DeKey { 
                get => _Enum_EventTypes_DeKey;
                set {
					_Enum_EventTypes_DeKey = value;
					OnPropertyChanged("Enum_EventTypes_DeKey");
				} 
			}

			public string Enum_EventTypes_Interrupt { 
                get => _Enum_EventTypes_Interrupt;
                set {
					_Enum_EventTypes_Interrupt = value;
					OnPropertyChanged("Enum_EventTypes_Interrupt");
				} 
			}

			public string AllChannelsBusyTrh { 
                get => _AllChannelsBusyTrh;
                set {
					_AllChannelsBusyTrh = value;
					OnPropertyChanged("AllChannelsBusyTrh");
				} 
			}

			public string AnalyticsChannelsUsage_SysPeerSlot { 
                get => _AnalyticsChannelsUsage_SysPeerSlot;
                set {
					_AnalyticsChannelsUsage_SysPeerSlot = value;
					OnPropertyChanged("AnalyticsChannelsUsage_SysPeerSlot");
				} 
			}

			public string AnalyticsChannelUsage_SysSitePeerSlot { 
                get => _AnalyticsChannelUsage_SysSitePeerSlot;
                set {
					_AnalyticsChannelUsage_SysSitePeerSlot = value;
					OnPropertyChanged("AnalyticsChannelUsage_SysSitePeerSlot");
				} 
			}

			public string AttentionRequired { 
                get => _AttentionRequired;
                set {
					_AttentionRequired = value;
					OnPropertyChanged("AttentionRequired");
				} 
			}

			public string ChannelUsage { 
                get => _ChannelUsage;
                set {
					_ChannelUsage = value;
					OnPropertyChanged("ChannelUsage");
				} 
			}

			public string ConnectionDuplicationError { 
                get => _ConnectionDuplicationError;
                set {
					_ConnectionDuplicationError = value;
					OnPropertyChanged("ConnectionDuplicationError");
				} 
			}

			public string DesiredFramesParams { 
                get => _DesiredFramesParams;
                set {
					_DesiredFramesParams = value;
					OnPropertyChanged("DesiredFramesParams");
				} 
			}

			public string DetailedView { 
                get => _DetailedView;
                set {
					_DetailedView = value;
					OnPropertyChanged("DetailedView");
				} 
			}

			public string DocCreatedOpen { 
                get => _DocCreatedOpen;
                set {
					_DocCreatedOpen = value;
					OnPropertyChanged("DocCreatedOpen");
				} 
			}

			public string duration { 
                get => _duration;
                set {
					_duration = value;
					OnPropertyChanged("duration");
				} 
			}

			public string Escape { 
                get => _Escape;
                set {
					_Escape = value;
					OnPropertyChanged("Escape");
				} 
			}

			public string Filter { 
                get => _Filter;
                set {
					_Filter = value;
					OnPropertyChanged("Filter");
				} 
			}

			public string Filter_All { 
                get => _Filter_All;
                set {
					_Filter_All = value;
					OnPropertyChanged("Filter_All");
				} 
			}

			public string FindOnMap { 
                get => _FindOnMap;
                set {
					_FindOnMap = value;
					OnPropertyChanged("FindOnMap");
				} 
			}

			public string FormatBetween { 
                get => _FormatBetween;
                set {
					_FormatBetween = value;
					OnPropertyChanged("FormatBetween");
				} 
			}

			public string Header_AddNewRule { 
                get => _Header_AddNewRule;
                set {
					_Header_AddNewRule = value;
					OnPropertyChanged("Header_AddNewRule");
				} 
			}

			public string Header_DetectionRules { 
                get => _Header_DetectionRules;
                set {
					_Header_DetectionRules = value;
					OnPropertyChanged("Header_DetectionRules");
				} 
			}

			public string Header_EmailSettings { 
                get => _Header_EmailSettings;
                set {
					_Header_EmailSettings = value;
					OnPropertyChanged("Header_EmailSettings");
				} 
			}

			public string Header_FilterInfo { 
                get => _Header_FilterInfo;
                set {
					_Header_FilterInfo = value;
					OnPropertyChanged("Header_FilterInfo");
				} 
			}

			public string Header_RssiLevels { 
                get => _Header_RssiLevels;
                set {
					_Header_RssiLevels = value;
					OnPropertyChanged("Header_RssiLevels");
				} 
			}

			public string Header_SLA { 
                get => _Header_SLA;
                set {
					_Header_SLA = value;
					OnPropertyChanged("Header_SLA");
				} 
			}

			public string NA { 
                get => _NA;
                set {
					_NA = value;
					OnPropertyChanged("NA");
				} 
			}

			public string Notification_newObjAdded { 
                get => _Notification_newObjAdded;
                set {
					_Notification_newObjAdded = value;
					OnPropertyChanged("Notification_newObjAdded");
				} 
			}

			public string Notification_newObjDiscovered { 
                get => _Notification_newObjDiscovered;
                set {
					_Notification_newObjDiscovered = value;
					OnPropertyChanged("Notification_newObjDiscovered");
				} 
			}

			public string Notification_rssiSet { 
                get => _Notification_rssiSet;
                set {
					_Notification_rssiSet = value;
					OnPropertyChanged("Notification_rssiSet");
				} 
			}

			public string NoVoice { 
                get => _NoVoice;
                set {
					_NoVoice = value;
					OnPropertyChanged("NoVoice");
				} 
			}

			public string ObjectNotOnServer { 
                get => _ObjectNotOnServer;
                set {
					_ObjectNotOnServer = value;
					OnPropertyChanged("ObjectNotOnServer");
				} 
			}

			public string RealTimePresets { 
                get => _RealTimePresets;
                set {
					_RealTimePresets = value;
					OnPropertyChanged("RealTimePresets");
				} 
			}

			public string RepeaterSettingsReloaded { 
                get => _RepeaterSettingsReloaded;
                set {
					_RepeaterSettingsReloaded = value;
					OnPropertyChanged("RepeaterSettingsReloaded");
				} 
			}

			public string ResetCmtToRepeater { 
                get => _ResetCmtToRepeater;
                set {
					_ResetCmtToRepeater = value;
					OnPropertyChanged("ResetCmtToRepeater");
				} 
			}

			public string StatusesIMVm { 
                get => _StatusesIMVm;
                set {
					_StatusesIMVm = value;
					OnPropertyChanged("StatusesIMVm");
				} 
			}

			public string Stopped { 
                get => _Stopped;
                set {
					_Stopped = value;
					OnPropertyChanged("Stopped");
				} 
			}

			public string Success { 
                get => _Success;
                set {
					_Success = value;
					OnPropertyChanged("Success");
				} 
			}

			public string SystemOverview { 
                get => _SystemOverview;
                set {
					_SystemOverview = value;
					OnPropertyChanged("SystemOverview");
				} 
			}

			public string ThresholdVm_duration { 
                get => _ThresholdVm_duration;
                set {
					_ThresholdVm_duration = value;
					OnPropertyChanged("ThresholdVm_duration");
				} 
			}

			public string ThresholdVm_level { 
                get => _ThresholdVm_level;
                set {
					_ThresholdVm_level = value;
					OnPropertyChanged("ThresholdVm_level");
				} 
			}

			public string TotalAmount { 
                get => _TotalAmount;
                set {
					_TotalAmount = value;
					OnPropertyChanged("TotalAmount");
				} 
			}

			public string txtClick { 
                get => _txtClick;
                set {
					_txtClick = value;
					OnPropertyChanged("txtClick");
				} 
			}

			public string txtHide { 
                get => _txtHide;
                set {
					_txtHide = value;
					OnPropertyChanged("txtHide");
				} 
			}

			public string txtMove { 
                get => _txtMove;
                set {
					_txtMove = value;
					OnPropertyChanged("txtMove");
				} 
			}

			public string WatchServer { 
                get => _WatchServer;
                set {
					_WatchServer = value;
					OnPropertyChanged("WatchServer");
				} 
			}

			public string WriteCmdToRepeater { 
                get => _WriteCmdToRepeater;
                set {
					_WriteCmdToRepeater = value;
					OnPropertyChanged("WriteCmdToRepeater");
				} 
			}

			public string txtSetRssiOk { 
                get => _txtSetRssiOk;
                set {
					_txtSetRssiOk = value;
					OnPropertyChanged("txtSetRssiOk");
				} 
			}

			public string txtSetRssiOkOnAnotherTab { 
                get => _txtSetRssiOkOnAnotherTab;
                set {
					_txtSetRssiOkOnAnotherTab = value;
					OnPropertyChanged("txtSetRssiOkOnAnotherTab");
				} 
			}

			public string Channels { 
                get => _Channels;
                set {
					_Channels = value;
					OnPropertyChanged("Channels");
				} 
			}

			public string Cancel { 
                get => _Cancel;
                set {
					_Cancel = value;
					OnPropertyChanged("Cancel");
				} 
			}

			public string ControlChannel { 
                get => _ControlChannel;
                set {
					_ControlChannel = value;
					OnPropertyChanged("ControlChannel");
				} 
			}

			public string dBm { 
                get => _dBm;
                set {
					_dBm = value;
					OnPropertyChanged("dBm");
				} 
			}

			public string FrameCount { 
                get => _FrameCount;
                set {
					_FrameCount = value;
					OnPropertyChanged("FrameCount");
				} 
			}

			public string No { 
                get => _No;
                set {
					_No = value;
					OnPropertyChanged("No");
				} 
			}

			public string OK { 
                get => _OK;
                set {
					_OK = value;
					OnPropertyChanged("OK");
				} 
			}

			public string Resume { 
                get => _Resume;
                set {
					_Resume = value;
					OnPropertyChanged("Resume");
				} 
			}

			public string Type { 
                get => _Type;
                set {
					_Type = value;
					OnPropertyChanged("Type");
				} 
			}

			public string WatchDisconnected { 
                get => _WatchDisconnected;
                set {
					_WatchDisconnected = value;
					OnPropertyChanged("WatchDisconnected");
				} 
			}

			public string WatermarkTextSearch { 
                get => _WatermarkTextSearch;
                set {
					_WatermarkTextSearch = value;
					OnPropertyChanged("WatermarkTextSearch");
				} 
			}

			public string Yes { 
                get => _Yes;
                set {
					_Yes = value;
					OnPropertyChanged("Yes");
				} 
			}

			public string Caption { 
                get => _Caption;
                set {
					_Caption = value;
					OnPropertyChanged("Caption");
				} 
			}

			public string ConfirmationDatetime { 
                get => _ConfirmationDatetime;
                set {
					_ConfirmationDatetime = value;
					OnPropertyChanged("ConfirmationDatetime");
				} 
			}

			public string ConfirmationEmail { 
                get => _ConfirmationEmail;
                set {
					_ConfirmationEmail = value;
					OnPropertyChanged("ConfirmationEmail");
				} 
			}

			public string CreationDateTime { 
                get => _CreationDateTime;
                set {
					_CreationDateTime = value;
					OnPropertyChanged("CreationDateTime");
				} 
			}

			public string DataNotFoundUseAnother { 
                get => _DataNotFoundUseAnother;
                set {
					_DataNotFoundUseAnother = value;
					OnPropertyChanged("DataNotFoundUseAnother");
				} 
			}

			public string doNotShowAgain { 
                get => _doNotShowAgain;
                set {
					_doNotShowAgain = value;
					OnPropertyChanged("doNotShowAgain");
				} 
			}

			public string Email { 
                get => _Email;
                set {
					_Email = value;
					OnPropertyChanged("Email");
				} 
			}

			public string ErrorText { 
                get => _ErrorText;
                set {
					_ErrorText = value;
					OnPropertyChanged("ErrorText");
				} 
			}

			public string GoToDetailedView { 
                get => _GoToDetailedView;
                set {
					_GoToDetailedView = value;
					OnPropertyChanged("GoToDetailedView");
				} 
			}

			public string NotificationChannel { 
                get => _NotificationChannel;
                set {
					_NotificationChannel = value;
					OnPropertyChanged("NotificationChannel");
				} 
			}

			public string Preset { 
                get => _Preset;
                set {
					_Preset = value;
					OnPropertyChanged("Preset");
				} 
			}

			public string SuccessfulSending { 
                get => _SuccessfulSending;
                set {
					_SuccessfulSending = value;
					OnPropertyChanged("SuccessfulSending");
				} 
			}

			public string TextMessage { 
                get => _TextMessage;
                set {
					_TextMessage = value;
					OnPropertyChanged("TextMessage");
				} 
			}

			public string txtHideAll { 
                get => _txtHideAll;
                set {
					_txtHideAll = value;
					OnPropertyChanged("txtHideAll");
				} 
			}

			public string UserLogin { 
                get => _UserLogin;
                set {
					_UserLogin = value;
					OnPropertyChanged("UserLogin");
				} 
			}

			public string Enum_IncidentPriority_Critical { 
                get => _Enum_IncidentPriority_Critical;
                set {
					_Enum_IncidentPriority_Critical = value;
					OnPropertyChanged("Enum_IncidentPriority_Critical");
				} 
			}

			public string Enum_IncidentPriority_High { 
                get => _Enum_IncidentPriority_High;
                set {
					_Enum_IncidentPriority_High = value;
					OnPropertyChanged("Enum_IncidentPriority_High");
				} 
			}

			public string Enum_IncidentPriority_Moderate { 
                get => _Enum_IncidentPriority_Moderate;
                set {
					_Enum_IncidentPriority_Moderate = value;
					OnPropertyChanged("Enum_IncidentPriority_Moderate");
				} 
			}

			public string Enum_IncidentPriority_Low { 
                get => _Enum_IncidentPriority_Low;
                set {
					_Enum_IncidentPriority_Low = value;
					OnPropertyChanged("Enum_IncidentPriority_Low");
				} 
			}

			public string txt_sla_result_fail { 
                get => _txt_sla_result_fail;
                set {
					_txt_sla_result_fail = value;
					OnPropertyChanged("txt_sla_result_fail");
				} 
			}

			public string txt_sla_result_process { 
                get => _txt_sla_result_process;
                set {
					_txt_sla_result_process = value;
					OnPropertyChanged("txt_sla_result_process");
				} 
			}

			public string txt_sla_result_sucsess { 
                get => _txt_sla_result_sucsess;
                set {
					_txt_sla_result_sucsess = value;
					OnPropertyChanged("txt_sla_result_sucsess");
				} 
			}

			public string LocationSpecified { 
                get => _LocationSpecified;
                set {
					_LocationSpecified = value;
					OnPropertyChanged("LocationSpecified");
				} 
			}

			public string RssiColorSpecified { 
                get => _RssiColorSpecified;
                set {
					_RssiColorSpecified = value;
					OnPropertyChanged("RssiColorSpecified");
				} 
			}

			public string SpecifyColor { 
                get => _SpecifyColor;
                set {
					_SpecifyColor = value;
					OnPropertyChanged("SpecifyColor");
				} 
			}

			public string Set { 
                get => _Set;
                set {
					_Set = value;
					OnPropertyChanged("Set");
				} 
			}

			public string roipTooltip_host { 
                get => _roipTooltip_host;
                set {
					_roipTooltip_host = value;
					OnPropertyChanged("roipTooltip_host");
				} 
			}

			public string roipTooltip_inputs { 
                get => _roipTooltip_inputs;
                set {
					_roipTooltip_inputs = value;
					OnPropertyChanged("roipTooltip_inputs");
				} 
			}

			public string roipTooltip_message { 
                get => _roipTooltip_message;
                set {
					_roipTooltip_message = value;
					OnPropertyChanged("roipTooltip_message");
				} 
			}

			public string roipTooltip_model { 
                get => _roipTooltip_model;
                set {
					_roipTooltip_model = value;
					OnPropertyChanged("roipTooltip_model");
				} 
			}

			public string roipTooltip_off { 
                get => _roipTooltip_off;
                set {
					_roipTooltip_off = value;
					OnPropertyChanged("roipTooltip_off");
				} 
			}

			public string roipTooltip_on { 
                get => _roipTooltip_on;
                set {
					_roipTooltip_on = value;
					OnPropertyChanged("roipTooltip_on");
				} 
			}

			public string roipTooltip_output { 
                get => _roipTooltip_output;
                set {
					_roipTooltip_output = value;
					OnPropertyChanged("roipTooltip_output");
				} 
			}

			public string roipTooltip_port { 
                get => _roipTooltip_port;
                set {
					_roipTooltip_port = value;
					OnPropertyChanged("roipTooltip_port");
				} 
			}

			public string roipTooltip_server { 
                get => _roipTooltip_server;
                set {
					_roipTooltip_server = value;
					OnPropertyChanged("roipTooltip_server");
				} 
			}

			public string Enum_IncidentSubCategory_InputOutput { 
                get => _Enum_IncidentSubCategory_InputOutput;
                set {
					_Enum_IncidentSubCategory_InputOutput = value;
					OnPropertyChanged("Enum_IncidentSubCategory_InputOutput");
				} 
			}

			public string Enum_MouseLaLoLocation_BottomLeft { 
                get => _Enum_MouseLaLoLocation_BottomLeft;
                set {
					_Enum_MouseLaLoLocation_BottomLeft = value;
					OnPropertyChanged("Enum_MouseLaLoLocation_BottomLeft");
				} 
			}
        }







        #endregion
}
}
