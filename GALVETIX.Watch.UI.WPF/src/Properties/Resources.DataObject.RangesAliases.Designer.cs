namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources  {
        
        private partial class Resources_DO : IResources_DO, global::System.ComponentModel.INotifyPropertyChanged {
        			
            public string txt_Sla_Result_NotCompleted {
				get { 
					return _txt_Sla_Result_NotCompleted;
				}
				set { 
					_txt_Sla_Result_NotCompleted = value;
					OnPropertyChanged("txt_Sla_Result_NotCompleted");
				}
            }
            
            public string txt_Sla_Result_Overdue {
				get { 
					return _txt_Sla_Result_Overdue;
				}
				set { 
					_txt_Sla_Result_Overdue = value;
					OnPropertyChanged("txt_Sla_Result_Overdue");
				}
            }
            
            public string txt_Sla_Result_Success {
				get { 
					return _txt_Sla_Result_Success;
				}
				set { 
					_txt_Sla_Result_Success = value;
					OnPropertyChanged("txt_Sla_Result_Success");
				}
            }
            
            public string txt_StatusesIMAll {
				get { 
					return _txt_StatusesIMAll;
				}
				set { 
					_txt_StatusesIMAll = value;
					OnPropertyChanged("txt_StatusesIMAll");
				}
            }
            
            public string txt_StatusesIMTabAll {
				get { 
					return _txt_StatusesIMTabAll;
				}
				set { 
					_txt_StatusesIMTabAll = value;
					OnPropertyChanged("txt_StatusesIMTabAll");
				}
            }
            
            public string txt_StatusesIMTabSelect {
				get { 
					return _txt_StatusesIMTabSelect;
				}
				set { 
					_txt_StatusesIMTabSelect = value;
					OnPropertyChanged("txt_StatusesIMTabSelect");
				}
            }
            
            public string AvailablePhysicalMemoryMb {
				get { 
					return _AvailablePhysicalMemoryMb;
				}
				set { 
					_AvailablePhysicalMemoryMb = value;
					OnPropertyChanged("AvailablePhysicalMemoryMb");
				}
            }
            
            public string txtAvailablePhysicalMemoryMb {
				get { 
					return _txtAvailablePhysicalMemoryMb;
				}
				set { 
					_txtAvailablePhysicalMemoryMb = value;
					OnPropertyChanged("txtAvailablePhysicalMemoryMb");
				}
            }
            
            public string txtHealthBuildVersion {
				get { 
					return _txtHealthBuildVersion;
				}
				set { 
					_txtHealthBuildVersion = value;
					OnPropertyChanged("txtHealthBuildVersion");
				}
            }
            
            public string QueuedGrid_Protocol {
				get { 
					return _QueuedGrid_Protocol;
				}
				set { 
					_QueuedGrid_Protocol = value;
					OnPropertyChanged("QueuedGrid_Protocol");
				}
            }
            
            public string QueuedGrid_Type {
				get { 
					return _QueuedGrid_Type;
				}
				set { 
					_QueuedGrid_Type = value;
					OnPropertyChanged("QueuedGrid_Type");
				}
            }
            
            public string QueuedGrid_Source {
				get { 
					return _QueuedGrid_Source;
				}
				set { 
					_QueuedGrid_Source = value;
					OnPropertyChanged("QueuedGrid_Source");
				}
            }
            
            public string QueuedGrid_Target {
				get { 
					return _QueuedGrid_Target;
				}
				set { 
					_QueuedGrid_Target = value;
					OnPropertyChanged("QueuedGrid_Target");
				}
            }
            
            public string QueuedGrid_System {
				get { 
					return _QueuedGrid_System;
				}
				set { 
					_QueuedGrid_System = value;
					OnPropertyChanged("QueuedGrid_System");
				}
            }
            
            public string Cmd_MaintenanceMode {
				get { 
					return _Cmd_MaintenanceMode;
				}
				set { 
					_Cmd_MaintenanceMode = value;
					OnPropertyChanged("Cmd_MaintenanceMode");
				}
            }
            
            public string Enum_StatusEventTypesEnum_MaintenanceModeChanged {
				get { 
					return _Enum_StatusEventTypesEnum_MaintenanceModeChanged;
				}
				set { 
					_Enum_StatusEventTypesEnum_MaintenanceModeChanged = value;
					OnPropertyChanged("Enum_StatusEventTypesEnum_MaintenanceModeChanged");
				}
            }
            
            public string Enum_RelativeTimePreset_Rt1Day {
				get { 
					return _Enum_RelativeTimePreset_Rt1Day;
				}
				set { 
					_Enum_RelativeTimePreset_Rt1Day = value;
					OnPropertyChanged("Enum_RelativeTimePreset_Rt1Day");
				}
            }
            
            public string Enum_RelativeTimePreset_Rt1Month {
				get { 
					return _Enum_RelativeTimePreset_Rt1Month;
				}
				set { 
					_Enum_RelativeTimePreset_Rt1Month = value;
					OnPropertyChanged("Enum_RelativeTimePreset_Rt1Month");
				}
            }
            
            public string Enum_RelativeTimePreset_Rt1Week {
				get { 
					return _Enum_RelativeTimePreset_Rt1Week;
				}
				set { 
					_Enum_RelativeTimePreset_Rt1Week = value;
					OnPropertyChanged("Enum_RelativeTimePreset_Rt1Week");
				}
            }
            
            public string Enum_RelativeTimePreset_Rt8Hour {
				get { 
					return _Enum_RelativeTimePreset_Rt8Hour;
				}
				set { 
					_Enum_RelativeTimePreset_Rt8Hour = value;
					OnPropertyChanged("Enum_RelativeTimePreset_Rt8Hour");
				}
            }
            
            public string PeerDescr {
				get { 
					return _PeerDescr;
				}
				set { 
					_PeerDescr = value;
					OnPropertyChanged("PeerDescr");
				}
            }
            
            public string Enum_ViewState_Connected {
				get { 
					return _Enum_ViewState_Connected;
				}
				set { 
					_Enum_ViewState_Connected = value;
					OnPropertyChanged("Enum_ViewState_Connected");
				}
            }
            
            public string Enum_ViewState_Connecting {
				get { 
					return _Enum_ViewState_Connecting;
				}
				set { 
					_Enum_ViewState_Connecting = value;
					OnPropertyChanged("Enum_ViewState_Connecting");
				}
            }
            
            public string Enum_ViewState_Disconnected {
				get { 
					return _Enum_ViewState_Disconnected;
				}
				set { 
					_Enum_ViewState_Disconnected = value;
					OnPropertyChanged("Enum_ViewState_Disconnected");
				}
            }
            
            public string Enum_ViewState_Disconnecting {
				get { 
					return _Enum_ViewState_Disconnecting;
				}
				set { 
					_Enum_ViewState_Disconnecting = value;
					OnPropertyChanged("Enum_ViewState_Disconnecting");
				}
            }
            
            public string Enum_ViewState_NotOnServer {
				get { 
					return _Enum_ViewState_NotOnServer;
				}
				set { 
					_Enum_ViewState_NotOnServer = value;
					OnPropertyChanged("Enum_ViewState_NotOnServer");
				}
            }
            
            public string Enum_ViewState_Unset {
				get { 
					return _Enum_ViewState_Unset;
				}
				set { 
					_Enum_ViewState_Unset = value;
					OnPropertyChanged("Enum_ViewState_Unset");
				}
            }
            
            public string txtOnlyGoodRssiLevel {
				get { 
					return _txtOnlyGoodRssiLevel;
				}
				set { 
					_txtOnlyGoodRssiLevel = value;
					OnPropertyChanged("txtOnlyGoodRssiLevel");
				}
            }
            
            public string Header_Incident {
				get { 
					return _Header_Incident;
				}
				set { 
					_Header_Incident = value;
					OnPropertyChanged("Header_Incident");
				}
            }
            
            public string Header_MaintenanceMode {
				get { 
					return _Header_MaintenanceMode;
				}
				set { 
					_Header_MaintenanceMode = value;
					OnPropertyChanged("Header_MaintenanceMode");
				}
            }
            
            public string txt_MaintenanceModeApplied {
				get { 
					return _txt_MaintenanceModeApplied;
				}
				set { 
					_txt_MaintenanceModeApplied = value;
					OnPropertyChanged("txt_MaintenanceModeApplied");
				}
            }
            
            public string txt_MaintenanceModeDuration {
				get { 
					return _txt_MaintenanceModeDuration;
				}
				set { 
					_txt_MaintenanceModeDuration = value;
					OnPropertyChanged("txt_MaintenanceModeDuration");
				}
            }
            
            public string ACVoltage {
				get { 
					return _ACVoltage;
				}
				set { 
					_ACVoltage = value;
					OnPropertyChanged("ACVoltage");
				}
            }
            
            public string RssiSlot1dBm {
				get { 
					return _RssiSlot1dBm;
				}
				set { 
					_RssiSlot1dBm = value;
					OnPropertyChanged("RssiSlot1dBm");
				}
            }
            
            public string RssiSlot2dBm {
				get { 
					return _RssiSlot2dBm;
				}
				set { 
					_RssiSlot2dBm = value;
					OnPropertyChanged("RssiSlot2dBm");
				}
            }
            
            public string txtACVoltage {
				get { 
					return _txtACVoltage;
				}
				set { 
					_txtACVoltage = value;
					OnPropertyChanged("txtACVoltage");
				}
            }
            
            public string txtACVoltageFrom {
				get { 
					return _txtACVoltageFrom;
				}
				set { 
					_txtACVoltageFrom = value;
					OnPropertyChanged("txtACVoltageFrom");
				}
            }
            
            public string txtOnlyBadACVoltage {
				get { 
					return _txtOnlyBadACVoltage;
				}
				set { 
					_txtOnlyBadACVoltage = value;
					OnPropertyChanged("txtOnlyBadACVoltage");
				}
            }
            
            public string txtOnlyGoodACVoltage {
				get { 
					return _txtOnlyGoodACVoltage;
				}
				set { 
					_txtOnlyGoodACVoltage = value;
					OnPropertyChanged("txtOnlyGoodACVoltage");
				}
            }
            
            public string isMasterRepeater {
				get { 
					return _isMasterRepeater;
				}
				set { 
					_isMasterRepeater = value;
					OnPropertyChanged("isMasterRepeater");
				}
            }
            
            public string Filtering_CapMaxSystems {
				get { 
					return _Filtering_CapMaxSystems;
				}
				set { 
					_Filtering_CapMaxSystems = value;
					OnPropertyChanged("Filtering_CapMaxSystems");
				}
            }
            
            public string ACVolt {
				get { 
					return _ACVolt;
				}
				set { 
					_ACVolt = value;
					OnPropertyChanged("ACVolt");
				}
            }
            
            public string txtACVoltageHigherThan {
				get { 
					return _txtACVoltageHigherThan;
				}
				set { 
					_txtACVoltageHigherThan = value;
					OnPropertyChanged("txtACVoltageHigherThan");
				}
            }
            
            public string txtACVoltageLessThan {
				get { 
					return _txtACVoltageLessThan;
				}
				set { 
					_txtACVoltageLessThan = value;
					OnPropertyChanged("txtACVoltageLessThan");
				}
            }
            
            public string txt_MaintenanceMode_ToolTip {
				get { 
					return _txt_MaintenanceMode_ToolTip;
				}
				set { 
					_txt_MaintenanceMode_ToolTip = value;
					OnPropertyChanged("txt_MaintenanceMode_ToolTip");
				}
            }
            
            public string txtState {
				get { 
					return _txtState;
				}
				set { 
					_txtState = value;
					OnPropertyChanged("txtState");
				}
            }
            
            public string txtRedundancyActive {
				get { 
					return _txtRedundancyActive;
				}
				set { 
					_txtRedundancyActive = value;
					OnPropertyChanged("txtRedundancyActive");
				}
            }
            
            public string txtMaintenanceModeDescr {
				get { 
					return _txtMaintenanceModeDescr;
				}
				set { 
					_txtMaintenanceModeDescr = value;
					OnPropertyChanged("txtMaintenanceModeDescr");
				}
            }
            
            public string txtOnlyHealthConnectionDescr {
				get { 
					return _txtOnlyHealthConnectionDescr;
				}
				set { 
					_txtOnlyHealthConnectionDescr = value;
					OnPropertyChanged("txtOnlyHealthConnectionDescr");
				}
            }
            
            public string txtRedundancyActiveDescr {
				get { 
					return _txtRedundancyActiveDescr;
				}
				set { 
					_txtRedundancyActiveDescr = value;
					OnPropertyChanged("txtRedundancyActiveDescr");
				}
            }
            
            public string txtUnlicensedDescr {
				get { 
					return _txtUnlicensedDescr;
				}
				set { 
					_txtUnlicensedDescr = value;
					OnPropertyChanged("txtUnlicensedDescr");
				}
            }
            
            public string txtDisableAllRule {
				get { 
					return _txtDisableAllRule;
				}
				set { 
					_txtDisableAllRule = value;
					OnPropertyChanged("txtDisableAllRule");
				}
            }
            
            public string txtDisableAllRuleToolTip {
				get { 
					return _txtDisableAllRuleToolTip;
				}
				set { 
					_txtDisableAllRuleToolTip = value;
					OnPropertyChanged("txtDisableAllRuleToolTip");
				}
            }
            
            public string txtEnableAllRule {
				get { 
					return _txtEnableAllRule;
				}
				set { 
					_txtEnableAllRule = value;
					OnPropertyChanged("txtEnableAllRule");
				}
            }
            
            public string txtEnableAllRuleToolTip {
				get { 
					return _txtEnableAllRuleToolTip;
				}
				set { 
					_txtEnableAllRuleToolTip = value;
					OnPropertyChanged("txtEnableAllRuleToolTip");
				}
            }
            
            public string txtSureDisableAllRule {
				get { 
					return _txtSureDisableAllRule;
				}
				set { 
					_txtSureDisableAllRule = value;
					OnPropertyChanged("txtSureDisableAllRule");
				}
            }
            
            public string txtSureEnableAllRule {
				get { 
					return _txtSureEnableAllRule;
				}
				set { 
					_txtSureEnableAllRule = value;
					OnPropertyChanged("txtSureEnableAllRule");
				}
            }
            
            public string Report_TimeInQueue {
				get { 
					return _Report_TimeInQueue;
				}
				set { 
					_Report_TimeInQueue = value;
					OnPropertyChanged("Report_TimeInQueue");
				}
            }
            
            public string txt_queuedCalls {
				get { 
					return _txt_queuedCalls;
				}
				set { 
					_txt_queuedCalls = value;
					OnPropertyChanged("txt_queuedCalls");
				}
            }
            
            public string txtRedundancyStandby {
				get { 
					return _txtRedundancyStandby;
				}
				set { 
					_txtRedundancyStandby = value;
					OnPropertyChanged("txtRedundancyStandby");
				}
            }
            
            public string txtRedundancyStandbyDescr {
				get { 
					return _txtRedundancyStandbyDescr;
				}
				set { 
					_txtRedundancyStandbyDescr = value;
					OnPropertyChanged("txtRedundancyStandbyDescr");
				}
            }
            
            public string txtConnectedDescr {
				get { 
					return _txtConnectedDescr;
				}
				set { 
					_txtConnectedDescr = value;
					OnPropertyChanged("txtConnectedDescr");
				}
            }
            
            public string txtImStartBtn {
				get { 
					return _txtImStartBtn;
				}
				set { 
					_txtImStartBtn = value;
					OnPropertyChanged("txtImStartBtn");
				}
            }
            
            public string txtImStopBtn {
				get { 
					return _txtImStopBtn;
				}
				set { 
					_txtImStopBtn = value;
					OnPropertyChanged("txtImStopBtn");
				}
            }
            
            public string Report_RadioId {
				get { 
					return _Report_RadioId;
				}
				set { 
					_Report_RadioId = value;
					OnPropertyChanged("Report_RadioId");
				}
            }
            
            public string Report_radioAlias {
				get { 
					return _Report_radioAlias;
				}
				set { 
					_Report_radioAlias = value;
					OnPropertyChanged("Report_radioAlias");
				}
            }
            
            public string Report_siteAlias {
				get { 
					return _Report_siteAlias;
				}
				set { 
					_Report_siteAlias = value;
					OnPropertyChanged("Report_siteAlias");
				}
            }
            
            public string Report_GroupAlias2 {
				get { 
					return _Report_GroupAlias2;
				}
				set { 
					_Report_GroupAlias2 = value;
					OnPropertyChanged("Report_GroupAlias2");
				}
            }
            
            public string Report_Groups {
				get { 
					return _Report_Groups;
				}
				set { 
					_Report_Groups = value;
					OnPropertyChanged("Report_Groups");
				}
            }
            
            public string Enum_SystemTypes_CapacityPlus {
				get { 
					return _Enum_SystemTypes_CapacityPlus;
				}
				set { 
					_Enum_SystemTypes_CapacityPlus = value;
					OnPropertyChanged("Enum_SystemTypes_CapacityPlus");
				}
            }
            
            public string Enum_SystemTypes_ConnectPlus {
				get { 
					return _Enum_SystemTypes_ConnectPlus;
				}
				set { 
					_Enum_SystemTypes_ConnectPlus = value;
					OnPropertyChanged("Enum_SystemTypes_ConnectPlus");
				}
            }
            
            public string Enum_SystemTypes_IPSite {
				get { 
					return _Enum_SystemTypes_IPSite;
				}
				set { 
					_Enum_SystemTypes_IPSite = value;
					OnPropertyChanged("Enum_SystemTypes_IPSite");
				}
            }
            
            public string Enum_SystemTypes_LinkedCapacityPlus {
				get { 
					return _Enum_SystemTypes_LinkedCapacityPlus;
				}
				set { 
					_Enum_SystemTypes_LinkedCapacityPlus = value;
					OnPropertyChanged("Enum_SystemTypes_LinkedCapacityPlus");
				}
            }
            
            public string txtPrimaryInactive {
				get { 
					return _txtPrimaryInactive;
				}
				set { 
					_txtPrimaryInactive = value;
					OnPropertyChanged("txtPrimaryInactive");
				}
            }
            
            public string txtSecondaryAcrtive {
				get { 
					return _txtSecondaryAcrtive;
				}
				set { 
					_txtSecondaryAcrtive = value;
					OnPropertyChanged("txtSecondaryAcrtive");
				}
            }
            
            public string txtSecondaryInactive {
				get { 
					return _txtSecondaryInactive;
				}
				set { 
					_txtSecondaryInactive = value;
					OnPropertyChanged("txtSecondaryInactive");
				}
            }
            
            public string txtFirmwareVersion {
				get { 
					return _txtFirmwareVersion;
				}
				set { 
					_txtFirmwareVersion = value;
					OnPropertyChanged("txtFirmwareVersion");
				}
            }
            
            public string txtGatewayState {
				get { 
					return _txtGatewayState;
				}
				set { 
					_txtGatewayState = value;
					OnPropertyChanged("txtGatewayState");
				}
            }
            
            public string txtNetworkId {
				get { 
					return _txtNetworkId;
				}
				set { 
					_txtNetworkId = value;
					OnPropertyChanged("txtNetworkId");
				}
            }
            
            public string txtSystemType {
				get { 
					return _txtSystemType;
				}
				set { 
					_txtSystemType = value;
					OnPropertyChanged("txtSystemType");
				}
            }
            
            public string txtApplicationId {
				get { 
					return _txtApplicationId;
				}
				set { 
					_txtApplicationId = value;
					OnPropertyChanged("txtApplicationId");
				}
            }
            
            public string txtCaiGroup {
				get { 
					return _txtCaiGroup;
				}
				set { 
					_txtCaiGroup = value;
					OnPropertyChanged("txtCaiGroup");
				}
            }
            
            public string txtCaiNetworkId {
				get { 
					return _txtCaiNetworkId;
				}
				set { 
					_txtCaiNetworkId = value;
					OnPropertyChanged("txtCaiNetworkId");
				}
            }
            
            public string txtGatewayType {
				get { 
					return _txtGatewayType;
				}
				set { 
					_txtGatewayType = value;
					OnPropertyChanged("txtGatewayType");
				}
            }
            
            public string txtPrimary {
				get { 
					return _txtPrimary;
				}
				set { 
					_txtPrimary = value;
					OnPropertyChanged("txtPrimary");
				}
            }
            
            public string txtSecondary {
				get { 
					return _txtSecondary;
				}
				set { 
					_txtSecondary = value;
					OnPropertyChanged("txtSecondary");
				}
            }
            
            public string txtRangesSettings {
				get { 
					return _txtRangesSettings;
				}
				set { 
					_txtRangesSettings = value;
					OnPropertyChanged("txtRangesSettings");
				}
            }
            
            public string SettingsRanges_pnRanges {
				get { 
					return _SettingsRanges_pnRanges;
				}
				set { 
					_SettingsRanges_pnRanges = value;
					OnPropertyChanged("SettingsRanges_pnRanges");
				}
            }
            
            public string SettingsRanges_rssiRanges {
				get { 
					return _SettingsRanges_rssiRanges;
				}
				set { 
					_SettingsRanges_rssiRanges = value;
					OnPropertyChanged("SettingsRanges_rssiRanges");
				}
            }
            
            public string Site2 {
				get { 
					return _Site2;
				}
				set { 
					_Site2 = value;
					OnPropertyChanged("Site2");
				}
            }
            
            public string SettingsRanges_pnHeader {
				get { 
					return _SettingsRanges_pnHeader;
				}
				set { 
					_SettingsRanges_pnHeader = value;
					OnPropertyChanged("SettingsRanges_pnHeader");
				}
            }
            
            public string RestoreDefaults2 {
				get { 
					return _RestoreDefaults2;
				}
				set { 
					_RestoreDefaults2 = value;
					OnPropertyChanged("RestoreDefaults2");
				}
            }
            
            public string txtApply {
				get { 
					return _txtApply;
				}
				set { 
					_txtApply = value;
					OnPropertyChanged("txtApply");
				}
            }
            
            public string SettingsRanges_rssiHeader {
				get { 
					return _SettingsRanges_rssiHeader;
				}
				set { 
					_SettingsRanges_rssiHeader = value;
					OnPropertyChanged("SettingsRanges_rssiHeader");
				}
            }
            
            public string txtMapSample {
				get { 
					return _txtMapSample;
				}
				set { 
					_txtMapSample = value;
					OnPropertyChanged("txtMapSample");
				}
            }
            
            public string txtReportSample {
				get { 
					return _txtReportSample;
				}
				set { 
					_txtReportSample = value;
					OnPropertyChanged("txtReportSample");
				}
            }
            
            public string Range_pn_highDown {
				get { 
					return _Range_pn_highDown;
				}
				set { 
					_Range_pn_highDown = value;
					OnPropertyChanged("Range_pn_highDown");
				}
            }
            
            public string Range_pn_highUp {
				get { 
					return _Range_pn_highUp;
				}
				set { 
					_Range_pn_highUp = value;
					OnPropertyChanged("Range_pn_highUp");
				}
            }
            
            public string Range_pn_lowDown {
				get { 
					return _Range_pn_lowDown;
				}
				set { 
					_Range_pn_lowDown = value;
					OnPropertyChanged("Range_pn_lowDown");
				}
            }
            
            public string Range_pn_lowUp {
				get { 
					return _Range_pn_lowUp;
				}
				set { 
					_Range_pn_lowUp = value;
					OnPropertyChanged("Range_pn_lowUp");
				}
            }
            
            public string Range_pn_mediumDown {
				get { 
					return _Range_pn_mediumDown;
				}
				set { 
					_Range_pn_mediumDown = value;
					OnPropertyChanged("Range_pn_mediumDown");
				}
            }
            
            public string Range_pn_mediumUp {
				get { 
					return _Range_pn_mediumUp;
				}
				set { 
					_Range_pn_mediumUp = value;
					OnPropertyChanged("Range_pn_mediumUp");
				}
            }
            
            public string Range_pn_neutral {
				get { 
					return _Range_pn_neutral;
				}
				set { 
					_Range_pn_neutral = value;
					OnPropertyChanged("Range_pn_neutral");
				}
            }
            
            public string Range_rssi_bad {
				get { 
					return _Range_rssi_bad;
				}
				set { 
					_Range_rssi_bad = value;
					OnPropertyChanged("Range_rssi_bad");
				}
            }
            
            public string Range_rssi_good {
				get { 
					return _Range_rssi_good;
				}
				set { 
					_Range_rssi_good = value;
					OnPropertyChanged("Range_rssi_good");
				}
            }
            
            public string Range_rssi_poor {
				get { 
					return _Range_rssi_poor;
				}
				set { 
					_Range_rssi_poor = value;
					OnPropertyChanged("Range_rssi_poor");
				}
            }
            
            public string Range_rssi_satisfactory {
				get { 
					return _Range_rssi_satisfactory;
				}
				set { 
					_Range_rssi_satisfactory = value;
					OnPropertyChanged("Range_rssi_satisfactory");
				}
            }
            
            public string Range_rssi_verGood {
				get { 
					return _Range_rssi_verGood;
				}
				set { 
					_Range_rssi_verGood = value;
					OnPropertyChanged("Range_rssi_verGood");
				}
            }
            
            public string NewRange {
				get { 
					return _NewRange;
				}
				set { 
					_NewRange = value;
					OnPropertyChanged("NewRange");
				}
            }
            
            public string RangeEditor_validationStr {
				get { 
					return _RangeEditor_validationStr;
				}
				set { 
					_RangeEditor_validationStr = value;
					OnPropertyChanged("RangeEditor_validationStr");
				}
            }
            
            public string RangesControl_PnHelp {
				get { 
					return _RangesControl_PnHelp;
				}
				set { 
					_RangesControl_PnHelp = value;
					OnPropertyChanged("RangesControl_PnHelp");
				}
            }
            
            public string RangesControl_RssiHelp {
				get { 
					return _RangesControl_RssiHelp;
				}
				set { 
					_RangesControl_RssiHelp = value;
					OnPropertyChanged("RangesControl_RssiHelp");
				}
            }
            
            public string txtAliasesSettings {
				get { 
					return _txtAliasesSettings;
				}
				set { 
					_txtAliasesSettings = value;
					OnPropertyChanged("txtAliasesSettings");
				}
            }
            
            public string SettingsAliases_groups {
				get { 
					return _SettingsAliases_groups;
				}
				set { 
					_SettingsAliases_groups = value;
					OnPropertyChanged("SettingsAliases_groups");
				}
            }
            
            public string SettingsAliases_radios {
				get { 
					return _SettingsAliases_radios;
				}
				set { 
					_SettingsAliases_radios = value;
					OnPropertyChanged("SettingsAliases_radios");
				}
            }
            
            public string SettingsAliases_addNewRadio {
				get { 
					return _SettingsAliases_addNewRadio;
				}
				set { 
					_SettingsAliases_addNewRadio = value;
					OnPropertyChanged("SettingsAliases_addNewRadio");
				}
            }
            
            public string SettingsAliases_addNewTag {
				get { 
					return _SettingsAliases_addNewTag;
				}
				set { 
					_SettingsAliases_addNewTag = value;
					OnPropertyChanged("SettingsAliases_addNewTag");
				}
            }
            
            public string SettingsAliases_aliasColumn {
				get { 
					return _SettingsAliases_aliasColumn;
				}
				set { 
					_SettingsAliases_aliasColumn = value;
					OnPropertyChanged("SettingsAliases_aliasColumn");
				}
            }
            
            public string SettingsAliases_editAlias {
				get { 
					return _SettingsAliases_editAlias;
				}
				set { 
					_SettingsAliases_editAlias = value;
					OnPropertyChanged("SettingsAliases_editAlias");
				}
            }
            
            public string SettingsAliases_radioIdColumn {
				get { 
					return _SettingsAliases_radioIdColumn;
				}
				set { 
					_SettingsAliases_radioIdColumn = value;
					OnPropertyChanged("SettingsAliases_radioIdColumn");
				}
            }
            
            public string SettingsAliases_deleteAlias {
				get { 
					return _SettingsAliases_deleteAlias;
				}
				set { 
					_SettingsAliases_deleteAlias = value;
					OnPropertyChanged("SettingsAliases_deleteAlias");
				}
            }
            
            public string SettingsAliases_deletingAlias {
				get { 
					return _SettingsAliases_deletingAlias;
				}
				set { 
					_SettingsAliases_deletingAlias = value;
					OnPropertyChanged("SettingsAliases_deletingAlias");
				}
            }
            
            public string SettingsAliases_deletingAliases {
				get { 
					return _SettingsAliases_deletingAliases;
				}
				set { 
					_SettingsAliases_deletingAliases = value;
					OnPropertyChanged("SettingsAliases_deletingAliases");
				}
            }
            
            public string SettingsAliases_AddOrEdit_addNewTag {
				get { 
					return _SettingsAliases_AddOrEdit_addNewTag;
				}
				set { 
					_SettingsAliases_AddOrEdit_addNewTag = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_addNewTag");
				}
            }
            
            public string SettingsAliases_AddOrEdit_alias {
				get { 
					return _SettingsAliases_AddOrEdit_alias;
				}
				set { 
					_SettingsAliases_AddOrEdit_alias = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_alias");
				}
            }
            
            public string SettingsAliases_AddOrEdit_deleteTag {
				get { 
					return _SettingsAliases_AddOrEdit_deleteTag;
				}
				set { 
					_SettingsAliases_AddOrEdit_deleteTag = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_deleteTag");
				}
            }
            
            public string SettingsAliases_AddOrEdit_edit {
				get { 
					return _SettingsAliases_AddOrEdit_edit;
				}
				set { 
					_SettingsAliases_AddOrEdit_edit = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_edit");
				}
            }
            
            public string SettingsAliases_AddOrEdit_header {
				get { 
					return _SettingsAliases_AddOrEdit_header;
				}
				set { 
					_SettingsAliases_AddOrEdit_header = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_header");
				}
            }
            
            public string SettingsAliases_AddOrEdit_radioId {
				get { 
					return _SettingsAliases_AddOrEdit_radioId;
				}
				set { 
					_SettingsAliases_AddOrEdit_radioId = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_radioId");
				}
            }
            
            public string SettingsAliases_AddOrEdit_tags {
				get { 
					return _SettingsAliases_AddOrEdit_tags;
				}
				set { 
					_SettingsAliases_AddOrEdit_tags = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_tags");
				}
            }
            
            public string SettingsAliases_defaultRadioAlias {
				get { 
					return _SettingsAliases_defaultRadioAlias;
				}
				set { 
					_SettingsAliases_defaultRadioAlias = value;
					OnPropertyChanged("SettingsAliases_defaultRadioAlias");
				}
            }
            
            public string SettingsAliases_AddOrEdit_tagNameColumn {
				get { 
					return _SettingsAliases_AddOrEdit_tagNameColumn;
				}
				set { 
					_SettingsAliases_AddOrEdit_tagNameColumn = value;
					OnPropertyChanged("SettingsAliases_AddOrEdit_tagNameColumn");
				}
            }
            
            public string SettingsAliases_AddOrEditTag_defaultName {
				get { 
					return _SettingsAliases_AddOrEditTag_defaultName;
				}
				set { 
					_SettingsAliases_AddOrEditTag_defaultName = value;
					OnPropertyChanged("SettingsAliases_AddOrEditTag_defaultName");
				}
            }
            
            public string SettingsAliases_AddOrEditTag_header {
				get { 
					return _SettingsAliases_AddOrEditTag_header;
				}
				set { 
					_SettingsAliases_AddOrEditTag_header = value;
					OnPropertyChanged("SettingsAliases_AddOrEditTag_header");
				}
            }
            
            public string SettingsAliases_AddOrEditTag_specifyNewTag {
				get { 
					return _SettingsAliases_AddOrEditTag_specifyNewTag;
				}
				set { 
					_SettingsAliases_AddOrEditTag_specifyNewTag = value;
					OnPropertyChanged("SettingsAliases_AddOrEditTag_specifyNewTag");
				}
            }
        }
    }
}
