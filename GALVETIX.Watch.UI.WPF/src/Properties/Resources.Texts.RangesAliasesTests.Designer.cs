namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {
        
        public static string txtHealthDisabled {
            get {
                return ResourceManager.GetString("txtHealthDisabled", resourceCulture);
            }
        }
        
        public static string txtHealthStatus {
            get {
                return ResourceManager.GetString("txtHealthStatus", resourceCulture);
            }
        }
        
        public static string SlotNameWithDots {
            get {
                return ResourceManager.GetString("SlotNameWithDots", resourceCulture);
            }
        }
        
        public static string Enum_NotifyClass_RCM {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_RCM", resourceCulture);
            }
        }
        
        public static string txt_error_SystemOverview_timefilter {
            get {
                return ResourceManager.GetString("txt_error_SystemOverview_timefilter", resourceCulture);
            }
        }
        
        public static string txtTooltipPulseGraphCaption {
            get {
                return ResourceManager.GetString("txtTooltipPulseGraphCaption", resourceCulture);
            }
        }
        
        public static string Tooltip_SectionActivity {
            get {
                return ResourceManager.GetString("Tooltip_SectionActivity", resourceCulture);
            }
        }
        
        public static string redundancyIsWorking_false {
            get {
                return ResourceManager.GetString("redundancyIsWorking_false", resourceCulture);
            }
        }
        
        public static string redundancyIsWorking_true {
            get {
                return ResourceManager.GetString("redundancyIsWorking_true", resourceCulture);
            }
        }
        
        public static string redundancyMode_active {
            get {
                return ResourceManager.GetString("redundancyMode_active", resourceCulture);
            }
        }
        
        public static string redundancyMode_passive {
            get {
                return ResourceManager.GetString("redundancyMode_passive", resourceCulture);
            }
        }
        
        public static string mainServers {
            get {
                return ResourceManager.GetString("mainServers", resourceCulture);
            }
        }
        
        public static string redundancyMode {
            get {
                return ResourceManager.GetString("redundancyMode", resourceCulture);
            }
        }
        
        public static string redundancyStatus {
            get {
                return ResourceManager.GetString("redundancyStatus", resourceCulture);
            }
        }
        
        public static string txtTotalMemory {
            get {
                return ResourceManager.GetString("txtTotalMemory", resourceCulture);
            }
        }
        
        public static string txtDatabaseSize {
            get {
                return ResourceManager.GetString("txtDatabaseSize", resourceCulture);
            }
        }
        
        public static string txtDataFiles {
            get {
                return ResourceManager.GetString("txtDataFiles", resourceCulture);
            }
        }
        
        public static string txtLogFiles {
            get {
                return ResourceManager.GetString("txtLogFiles", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_Archived {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_Archived", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_InWork {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_InWork", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_New {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_New", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_SLAInProgress {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_SLAInProgress", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_SLASuccess {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_SLASuccess", resourceCulture);
            }
        }
        
        public static string txt_NotAssigned {
            get {
                return ResourceManager.GetString("txt_NotAssigned", resourceCulture);
            }
        }
        
        public static string txt_btn_AssignedToMe {
            get {
                return ResourceManager.GetString("txt_btn_AssignedToMe", resourceCulture);
            }
        }
        
        public static string txt_btn_NotAssigned {
            get {
                return ResourceManager.GetString("txt_btn_NotAssigned", resourceCulture);
            }
        }
        
        public static string txt_PrioritiesIMAll {
            get {
                return ResourceManager.GetString("txt_PrioritiesIMAll", resourceCulture);
            }
        }
        
        public static string txt_Sla_Result_NotCompleted {
            get {
                return ResourceManager.GetString("txt_Sla_Result_NotCompleted", resourceCulture);
            }
        }
        
        public static string txt_Sla_Result_Overdue {
            get {
                return ResourceManager.GetString("txt_Sla_Result_Overdue", resourceCulture);
            }
        }
        
        public static string txt_Sla_Result_Success {
            get {
                return ResourceManager.GetString("txt_Sla_Result_Success", resourceCulture);
            }
        }
        
        public static string txt_StatusesIMAll {
            get {
                return ResourceManager.GetString("txt_StatusesIMAll", resourceCulture);
            }
        }
        
        public static string txt_StatusesIMTabAll {
            get {
                return ResourceManager.GetString("txt_StatusesIMTabAll", resourceCulture);
            }
        }
        
        public static string txt_StatusesIMTabSelect {
            get {
                return ResourceManager.GetString("txt_StatusesIMTabSelect", resourceCulture);
            }
        }
        
        public static string AvailablePhysicalMemoryMb {
            get {
                return ResourceManager.GetString("AvailablePhysicalMemoryMb", resourceCulture);
            }
        }
        
        public static string txtAvailablePhysicalMemoryMb {
            get {
                return ResourceManager.GetString("txtAvailablePhysicalMemoryMb", resourceCulture);
            }
        }
        
        public static string txtHealthBuildVersion {
            get {
                return ResourceManager.GetString("txtHealthBuildVersion", resourceCulture);
            }
        }
        
        public static string QueuedGrid_Protocol {
            get {
                return ResourceManager.GetString("QueuedGrid_Protocol", resourceCulture);
            }
        }
        
        public static string QueuedGrid_Type {
            get {
                return ResourceManager.GetString("QueuedGrid_Type", resourceCulture);
            }
        }
        
        public static string QueuedGrid_Source {
            get {
                return ResourceManager.GetString("QueuedGrid_Source", resourceCulture);
            }
        }
        
        public static string QueuedGrid_Target {
            get {
                return ResourceManager.GetString("QueuedGrid_Target", resourceCulture);
            }
        }
        
        public static string QueuedGrid_System {
            get {
                return ResourceManager.GetString("QueuedGrid_System", resourceCulture);
            }
        }
        
        public static string Cmd_MaintenanceMode {
            get {
                return ResourceManager.GetString("Cmd_MaintenanceMode", resourceCulture);
            }
        }
        
        public static string Enum_StatusEventTypesEnum_MaintenanceModeChanged {
            get {
                return ResourceManager.GetString("Enum_StatusEventTypesEnum_MaintenanceModeChanged", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt1Day {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt1Day", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt1Month {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt1Month", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt1Week {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt1Week", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt8Hour {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt8Hour", resourceCulture);
            }
        }
        
        public static string PeerDescr {
            get {
                return ResourceManager.GetString("PeerDescr", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_Connected {
            get {
                return ResourceManager.GetString("Enum_ViewState_Connected", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_Connecting {
            get {
                return ResourceManager.GetString("Enum_ViewState_Connecting", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_Disconnected {
            get {
                return ResourceManager.GetString("Enum_ViewState_Disconnected", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_Disconnecting {
            get {
                return ResourceManager.GetString("Enum_ViewState_Disconnecting", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_NotOnServer {
            get {
                return ResourceManager.GetString("Enum_ViewState_NotOnServer", resourceCulture);
            }
        }
        
        public static string Enum_ViewState_Unset {
            get {
                return ResourceManager.GetString("Enum_ViewState_Unset", resourceCulture);
            }
        }
        
        public static string txtOnlyGoodRssiLevel {
            get {
                return ResourceManager.GetString("txtOnlyGoodRssiLevel", resourceCulture);
            }
        }
        
        public static string Header_Incident {
            get {
                return ResourceManager.GetString("Header_Incident", resourceCulture);
            }
        }
        
        public static string Header_MaintenanceMode {
            get {
                return ResourceManager.GetString("Header_MaintenanceMode", resourceCulture);
            }
        }
        
        public static string txt_MaintenanceModeApplied {
            get {
                return ResourceManager.GetString("txt_MaintenanceModeApplied", resourceCulture);
            }
        }
        
        public static string txt_MaintenanceModeDuration {
            get {
                return ResourceManager.GetString("txt_MaintenanceModeDuration", resourceCulture);
            }
        }
        
        public static string ACVoltage {
            get {
                return ResourceManager.GetString("ACVoltage", resourceCulture);
            }
        }
        
        public static string RssiSlot1dBm {
            get {
                return ResourceManager.GetString("RssiSlot1dBm", resourceCulture);
            }
        }
        
        public static string RssiSlot2dBm {
            get {
                return ResourceManager.GetString("RssiSlot2dBm", resourceCulture);
            }
        }
        
        public static string txtACVoltage {
            get {
                return ResourceManager.GetString("txtACVoltage", resourceCulture);
            }
        }
        
        public static string txtACVoltageFrom {
            get {
                return ResourceManager.GetString("txtACVoltageFrom", resourceCulture);
            }
        }
        
        public static string txtOnlyBadACVoltage {
            get {
                return ResourceManager.GetString("txtOnlyBadACVoltage", resourceCulture);
            }
        }
        
        public static string txtOnlyGoodACVoltage {
            get {
                return ResourceManager.GetString("txtOnlyGoodACVoltage", resourceCulture);
            }
        }
        
        public static string isMasterRepeater {
            get {
                return ResourceManager.GetString("isMasterRepeater", resourceCulture);
            }
        }
        
        public static string Filtering_CapMaxSystems {
            get {
                return ResourceManager.GetString("Filtering_CapMaxSystems", resourceCulture);
            }
        }
        
        public static string ACVolt {
            get {
                return ResourceManager.GetString("ACVolt", resourceCulture);
            }
        }
        
        public static string txtACVoltageHigherThan {
            get {
                return ResourceManager.GetString("txtACVoltageHigherThan", resourceCulture);
            }
        }
        
        public static string txtACVoltageLessThan {
            get {
                return ResourceManager.GetString("txtACVoltageLessThan", resourceCulture);
            }
        }
        
        public static string txt_MaintenanceMode_ToolTip {
            get {
                return ResourceManager.GetString("txt_MaintenanceMode_ToolTip", resourceCulture);
            }
        }
        
        public static string txtState {
            get {
                return ResourceManager.GetString("txtState", resourceCulture);
            }
        }
        
        public static string txtRedundancyActive {
            get {
                return ResourceManager.GetString("txtRedundancyActive", resourceCulture);
            }
        }
        
        public static string txtMaintenanceModeDescr {
            get {
                return ResourceManager.GetString("txtMaintenanceModeDescr", resourceCulture);
            }
        }
        
        public static string txtOnlyHealthConnectionDescr {
            get {
                return ResourceManager.GetString("txtOnlyHealthConnectionDescr", resourceCulture);
            }
        }
        
        public static string txtRedundancyActiveDescr {
            get {
                return ResourceManager.GetString("txtRedundancyActiveDescr", resourceCulture);
            }
        }
        
        public static string txtUnlicensedDescr {
            get {
                return ResourceManager.GetString("txtUnlicensedDescr", resourceCulture);
            }
        }
        
        public static string txtDisableAllRule {
            get {
                return ResourceManager.GetString("txtDisableAllRule", resourceCulture);
            }
        }
        
        public static string txtDisableAllRuleToolTip {
            get {
                return ResourceManager.GetString("txtDisableAllRuleToolTip", resourceCulture);
            }
        }
        
        public static string txtEnableAllRule {
            get {
                return ResourceManager.GetString("txtEnableAllRule", resourceCulture);
            }
        }
        
        public static string txtEnableAllRuleToolTip {
            get {
                return ResourceManager.GetString("txtEnableAllRuleToolTip", resourceCulture);
            }
        }
        
        public static string txtSureDisableAllRule {
            get {
                return ResourceManager.GetString("txtSureDisableAllRule", resourceCulture);
            }
        }
        
        public static string txtSureEnableAllRule {
            get {
                return ResourceManager.GetString("txtSureEnableAllRule", resourceCulture);
            }
        }
        
        public static string Report_TimeInQueue {
            get {
                return ResourceManager.GetString("Report_TimeInQueue", resourceCulture);
            }
        }
        
        public static string txt_queuedCalls {
            get {
                return ResourceManager.GetString("txt_queuedCalls", resourceCulture);
            }
        }
        
        public static string txtRedundancyStandby {
            get {
                return ResourceManager.GetString("txtRedundancyStandby", resourceCulture);
            }
        }
        
        public static string txtRedundancyStandbyDescr {
            get {
                return ResourceManager.GetString("txtRedundancyStandbyDescr", resourceCulture);
            }
        }
        
        public static string txtConnectedDescr {
            get {
                return ResourceManager.GetString("txtConnectedDescr", resourceCulture);
            }
        }
        
        public static string txtImStartBtn {
            get {
                return ResourceManager.GetString("txtImStartBtn", resourceCulture);
            }
        }
        
        public static string txtImStopBtn {
            get {
                return ResourceManager.GetString("txtImStopBtn", resourceCulture);
            }
        }
        
        public static string Report_RadioId {
            get {
                return ResourceManager.GetString("Report_RadioId", resourceCulture);
            }
        }
        
        public static string Report_radioAlias {
            get {
                return ResourceManager.GetString("Report_radioAlias", resourceCulture);
            }
        }
        
        public static string Report_siteAlias {
            get {
                return ResourceManager.GetString("Report_siteAlias", resourceCulture);
            }
        }
        
        public static string Report_GroupAlias2 {
            get {
                return ResourceManager.GetString("Report_GroupAlias2", resourceCulture);
            }
        }
        
        public static string Report_Groups {
            get {
                return ResourceManager.GetString("Report_Groups", resourceCulture);
            }
        }
        
        public static string Enum_SystemTypes_CapacityPlus {
            get {
                return ResourceManager.GetString("Enum_SystemTypes_CapacityPlus", resourceCulture);
            }
        }
        
        public static string Enum_SystemTypes_ConnectPlus {
            get {
                return ResourceManager.GetString("Enum_SystemTypes_ConnectPlus", resourceCulture);
            }
        }
        
        public static string Enum_SystemTypes_IPSite {
            get {
                return ResourceManager.GetString("Enum_SystemTypes_IPSite", resourceCulture);
            }
        }
        
        public static string Enum_SystemTypes_LinkedCapacityPlus {
            get {
                return ResourceManager.GetString("Enum_SystemTypes_LinkedCapacityPlus", resourceCulture);
            }
        }
        
        public static string txtPrimaryInactive {
            get {
                return ResourceManager.GetString("txtPrimaryInactive", resourceCulture);
            }
        }
        
        public static string txtSecondaryAcrtive {
            get {
                return ResourceManager.GetString("txtSecondaryAcrtive", resourceCulture);
            }
        }
        
        public static string txtSecondaryInactive {
            get {
                return ResourceManager.GetString("txtSecondaryInactive", resourceCulture);
            }
        }
        
        public static string txtFirmwareVersion {
            get {
                return ResourceManager.GetString("txtFirmwareVersion", resourceCulture);
            }
        }
        
        public static string txtGatewayState {
            get {
                return ResourceManager.GetString("txtGatewayState", resourceCulture);
            }
        }
        
        public static string txtNetworkId {
            get {
                return ResourceManager.GetString("txtNetworkId", resourceCulture);
            }
        }
        
        public static string txtSystemType {
            get {
                return ResourceManager.GetString("txtSystemType", resourceCulture);
            }
        }
        
        public static string txtApplicationId {
            get {
                return ResourceManager.GetString("txtApplicationId", resourceCulture);
            }
        }
        
        public static string txtCaiGroup {
            get {
                return ResourceManager.GetString("txtCaiGroup", resourceCulture);
            }
        }
        
        public static string txtCaiNetworkId {
            get {
                return ResourceManager.GetString("txtCaiNetworkId", resourceCulture);
            }
        }
        
        public static string txtGatewayType {
            get {
                return ResourceManager.GetString("txtGatewayType", resourceCulture);
            }
        }
        
        public static string txtPrimary {
            get {
                return ResourceManager.GetString("txtPrimary", resourceCulture);
            }
        }
        
        public static string txtSecondary {
            get {
                return ResourceManager.GetString("txtSecondary", resourceCulture);
            }
        }
        
        public static string txtRangesSettings {
            get {
                return ResourceManager.GetString("txtRangesSettings", resourceCulture);
            }
        }
        
        public static string SettingsRanges_pnRanges {
            get {
                return ResourceManager.GetString("SettingsRanges_pnRanges", resourceCulture);
            }
        }
        
        public static string SettingsRanges_rssiRanges {
            get {
                return ResourceManager.GetString("SettingsRanges_rssiRanges", resourceCulture);
            }
        }
        
        public static string Site2 {
            get {
                return ResourceManager.GetString("Site2", resourceCulture);
            }
        }
        
        public static string SettingsRanges_pnHeader {
            get {
                return ResourceManager.GetString("SettingsRanges_pnHeader", resourceCulture);
            }
        }
        
        public static string RestoreDefaults2 {
            get {
                return ResourceManager.GetString("RestoreDefaults2", resourceCulture);
            }
        }
        
        public static string txtApply {
            get {
                return ResourceManager.GetString("txtApply", resourceCulture);
            }
        }
        
        public static string SettingsRanges_rssiHeader {
            get {
                return ResourceManager.GetString("SettingsRanges_rssiHeader", resourceCulture);
            }
        }
        
        public static string txtMapSample {
            get {
                return ResourceManager.GetString("txtMapSample", resourceCulture);
            }
        }
        
        public static string txtReportSample {
            get {
                return ResourceManager.GetString("txtReportSample", resourceCulture);
            }
        }
        
        public static string Range_pn_highDown {
            get {
                return ResourceManager.GetString("Range_pn_highDown", resourceCulture);
            }
        }
        
        public static string Range_pn_highUp {
            get {
                return ResourceManager.GetString("Range_pn_highUp", resourceCulture);
            }
        }
        
        public static string Range_pn_lowDown {
            get {
                return ResourceManager.GetString("Range_pn_lowDown", resourceCulture);
            }
        }
        
        public static string Range_pn_lowUp {
            get {
                return ResourceManager.GetString("Range_pn_lowUp", resourceCulture);
            }
        }
        
        public static string Range_pn_mediumDown {
            get {
                return ResourceManager.GetString("Range_pn_mediumDown", resourceCulture);
            }
        }
        
        public static string Range_pn_mediumUp {
            get {
                return ResourceManager.GetString("Range_pn_mediumUp", resourceCulture);
            }
        }
        
        public static string Range_pn_neutral {
            get {
                return ResourceManager.GetString("Range_pn_neutral", resourceCulture);
            }
        }
        
        public static string Range_rssi_bad {
            get {
                return ResourceManager.GetString("Range_rssi_bad", resourceCulture);
            }
        }
        
        public static string Range_rssi_good {
            get {
                return ResourceManager.GetString("Range_rssi_good", resourceCulture);
            }
        }
        
        public static string Range_rssi_poor {
            get {
                return ResourceManager.GetString("Range_rssi_poor", resourceCulture);
            }
        }
        
        public static string Range_rssi_satisfactory {
            get {
                return ResourceManager.GetString("Range_rssi_satisfactory", resourceCulture);
            }
        }
        
        public static string Range_rssi_verGood {
            get {
                return ResourceManager.GetString("Range_rssi_verGood", resourceCulture);
            }
        }
        
        public static string NewRange {
            get {
                return ResourceManager.GetString("NewRange", resourceCulture);
            }
        }
        
        public static string RangeEditor_validationStr {
            get {
                return ResourceManager.GetString("RangeEditor_validationStr", resourceCulture);
            }
        }
        
        public static string RangesControl_PnHelp {
            get {
                return ResourceManager.GetString("RangesControl_PnHelp", resourceCulture);
            }
        }
        
        public static string RangesControl_RssiHelp {
            get {
                return ResourceManager.GetString("RangesControl_RssiHelp", resourceCulture);
            }
        }
        
        public static string txtAliasesSettings {
            get {
                return ResourceManager.GetString("txtAliasesSettings", resourceCulture);
            }
        }
        
        public static string SettingsAliases_groups {
            get {
                return ResourceManager.GetString("SettingsAliases_groups", resourceCulture);
            }
        }
        
        public static string SettingsAliases_radios {
            get {
                return ResourceManager.GetString("SettingsAliases_radios", resourceCulture);
            }
        }
        
        public static string SettingsAliases_addNewRadio {
            get {
                return ResourceManager.GetString("SettingsAliases_addNewRadio", resourceCulture);
            }
        }
        
        public static string SettingsAliases_addNewTag {
            get {
                return ResourceManager.GetString("SettingsAliases_addNewTag", resourceCulture);
            }
        }
        
        public static string SettingsAliases_aliasColumn {
            get {
                return ResourceManager.GetString("SettingsAliases_aliasColumn", resourceCulture);
            }
        }
        
        public static string SettingsAliases_editAlias {
            get {
                return ResourceManager.GetString("SettingsAliases_editAlias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_radioIdColumn {
            get {
                return ResourceManager.GetString("SettingsAliases_radioIdColumn", resourceCulture);
            }
        }
        
        public static string SettingsAliases_deleteAlias {
            get {
                return ResourceManager.GetString("SettingsAliases_deleteAlias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_deletingAlias {
            get {
                return ResourceManager.GetString("SettingsAliases_deletingAlias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_deletingAliases {
            get {
                return ResourceManager.GetString("SettingsAliases_deletingAliases", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_addNewTag {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_addNewTag", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_alias {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_alias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_deleteTag {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_deleteTag", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_edit {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_edit", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_header {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_header", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_radioId {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_radioId", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_tags {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_tags", resourceCulture);
            }
        }
        
        public static string SettingsAliases_defaultRadioAlias {
            get {
                return ResourceManager.GetString("SettingsAliases_defaultRadioAlias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEdit_tagNameColumn {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEdit_tagNameColumn", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEditTag_defaultName {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEditTag_defaultName", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEditTag_header {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEditTag_header", resourceCulture);
            }
        }
        
        public static string SettingsAliases_AddOrEditTag_specifyNewTag {
            get {
                return ResourceManager.GetString("SettingsAliases_AddOrEditTag_specifyNewTag", resourceCulture);
            }
        }
        
        public static string SettingsAliases_DeleteTagHeader {
            get {
                return ResourceManager.GetString("SettingsAliases_DeleteTagHeader", resourceCulture);
            }
        }
        
        public static string SettingsAliases_DeleteTagSure {
            get {
                return ResourceManager.GetString("SettingsAliases_DeleteTagSure", resourceCulture);
            }
        }
        
        public static string SettingsAliases_RadioAliasAlreadyExists {
            get {
                return ResourceManager.GetString("SettingsAliases_RadioAliasAlreadyExists", resourceCulture);
            }
        }
        
        public static string SettingsRanges_addBelow {
            get {
                return ResourceManager.GetString("SettingsRanges_addBelow", resourceCulture);
            }
        }
        
        public static string SettingsRanges_addOnTop {
            get {
                return ResourceManager.GetString("SettingsRanges_addOnTop", resourceCulture);
            }
        }
        
        public static string SettingsAliases_addNewGroup {
            get {
                return ResourceManager.GetString("SettingsAliases_addNewGroup", resourceCulture);
            }
        }
        
        public static string SettingsAliases_defaultGroupAlias {
            get {
                return ResourceManager.GetString("SettingsAliases_defaultGroupAlias", resourceCulture);
            }
        }
        
        public static string SettingsAliases_GroupAliasAlreadyExists {
            get {
                return ResourceManager.GetString("SettingsAliases_GroupAliasAlreadyExists", resourceCulture);
            }
        }
        
        public static string Enum_AudioCodecValues_PCM_8k_16 {
            get {
                return ResourceManager.GetString("Enum_AudioCodecValues_PCM_8k_16", resourceCulture);
            }
        }
        
        public static string Enum_AudioCodecValues_PCM_8k_8 {
            get {
                return ResourceManager.GetString("Enum_AudioCodecValues_PCM_8k_8", resourceCulture);
            }
        }
        
        public static string Enum_PrivacyEnhancedAlgorithms_AES_256 {
            get {
                return ResourceManager.GetString("Enum_PrivacyEnhancedAlgorithms_AES_256", resourceCulture);
            }
        }
        
        public static string Enum_PrivacyEnhancedAlgorithms_AES_Pritatro {
            get {
                return ResourceManager.GetString("Enum_PrivacyEnhancedAlgorithms_AES_Pritatro", resourceCulture);
            }
        }
        
        public static string Enum_PrivacyEnhancedAlgorithms_ARC4 {
            get {
                return ResourceManager.GetString("Enum_PrivacyEnhancedAlgorithms_ARC4", resourceCulture);
            }
        }
        
        public static string MessageBox_overwrite {
            get {
                return ResourceManager.GetString("MessageBox_overwrite", resourceCulture);
            }
        }
        
        public static string MessageBox_gotoAliases {
            get {
                return ResourceManager.GetString("MessageBox_gotoAliases", resourceCulture);
            }
        }
        
        public static string IsTesting {
            get {
                return ResourceManager.GetString("IsTesting", resourceCulture);
            }
        }
        
        public static string PmIsAvailable {
            get {
                return ResourceManager.GetString("PmIsAvailable", resourceCulture);
            }
        }
        
        public static string Test_health_configuration {
            get {
                return ResourceManager.GetString("Test_health_configuration", resourceCulture);
            }
        }
        
        public static string Test_health_numberOfAgents {
            get {
                return ResourceManager.GetString("Test_health_numberOfAgents", resourceCulture);
            }
        }
        
        public static string Test_health_numberOfSystems {
            get {
                return ResourceManager.GetString("Test_health_numberOfSystems", resourceCulture);
            }
        }
        
        public static string Test_health_peerId {
            get {
                return ResourceManager.GetString("Test_health_peerId", resourceCulture);
            }
        }
        
        public static string Test_health_pmProtocol {
            get {
                return ResourceManager.GetString("Test_health_pmProtocol", resourceCulture);
            }
        }
        
        public static string Test_health_pmProtocolFormatStr {
            get {
                return ResourceManager.GetString("Test_health_pmProtocolFormatStr", resourceCulture);
            }
        }
        
        public static string Test_health_systemType {
            get {
                return ResourceManager.GetString("Test_health_systemType", resourceCulture);
            }
        }
        
        public static string Test_health_used {
            get {
                return ResourceManager.GetString("Test_health_used", resourceCulture);
            }
        }
        
        public static string Test_health_version {
            get {
                return ResourceManager.GetString("Test_health_version", resourceCulture);
            }
        }
        
        public static string Test_health_willNotBeImported {
            get {
                return ResourceManager.GetString("Test_health_willNotBeImported", resourceCulture);
            }
        }
        
        public static string Test_pn_firmware {
            get {
                return ResourceManager.GetString("Test_pn_firmware", resourceCulture);
            }
        }
        
        public static string Test_pn_serial {
            get {
                return ResourceManager.GetString("Test_pn_serial", resourceCulture);
            }
        }
        
        public static string Test_dgw_available {
            get {
                return ResourceManager.GetString("Test_dgw_available", resourceCulture);
            }
        }
        
        public static string Test_pn_available {
            get {
                return ResourceManager.GetString("Test_pn_available", resourceCulture);
            }
        }
        
        public static string Test_vrc_available {
            get {
                return ResourceManager.GetString("Test_vrc_available", resourceCulture);
            }
        }
        
        public static string Test_swift_available {
            get {
                return ResourceManager.GetString("Test_swift_available", resourceCulture);
            }
        }
        
        public static string Test_swift_firmare {
            get {
                return ResourceManager.GetString("Test_swift_firmare", resourceCulture);
            }
        }
        
        public static string Test_swift_radioId {
            get {
                return ResourceManager.GetString("Test_swift_radioId", resourceCulture);
            }
        }
        
        public static string Test_swift_serial {
            get {
                return ResourceManager.GetString("Test_swift_serial", resourceCulture);
            }
        }
        
        public static string Test_repeater_available {
            get {
                return ResourceManager.GetString("Test_repeater_available", resourceCulture);
            }
        }
        
        public static string Test_repeater_firmware {
            get {
                return ResourceManager.GetString("Test_repeater_firmware", resourceCulture);
            }
        }
        
        public static string Test_repeater_serial {
            get {
                return ResourceManager.GetString("Test_repeater_serial", resourceCulture);
            }
        }
        
        public static string txt_im_ClosedDate {
            get {
                return ResourceManager.GetString("txt_im_ClosedDate", resourceCulture);
            }
        }
        
        public static string txt_im_ClosedTime {
            get {
                return ResourceManager.GetString("txt_im_ClosedTime", resourceCulture);
            }
        }
        
        public static string txt_im_CreatedDate {
            get {
                return ResourceManager.GetString("txt_im_CreatedDate", resourceCulture);
            }
        }
        
        public static string txt_im_CreatedTime {
            get {
                return ResourceManager.GetString("txt_im_CreatedTime", resourceCulture);
            }
        }
        
        public static string txt_im_UpdatedDate {
            get {
                return ResourceManager.GetString("txt_im_UpdatedDate", resourceCulture);
            }
        }
        
        public static string txt_im_UpdatedTime {
            get {
                return ResourceManager.GetString("txt_im_UpdatedTime", resourceCulture);
            }
        }
        
        public static string CopiedToClipboard_header {
            get {
                return ResourceManager.GetString("CopiedToClipboard_header", resourceCulture);
            }
        }
        
        public static string CopiedToClipboard_message {
            get {
                return ResourceManager.GetString("CopiedToClipboard_message", resourceCulture);
            }
        }
        
        public static string Enum_DurationFormat_Days {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Days", resourceCulture);
            }
        }
        
        public static string Enum_DurationFormat_Hours {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Hours", resourceCulture);
            }
        }
        
        public static string Enum_DurationFormat_Milliseconds1 {
            get {
                return ResourceManager.GetString("Enum_DurationFormat_Milliseconds1", resourceCulture);
            }
        }
    }
}
