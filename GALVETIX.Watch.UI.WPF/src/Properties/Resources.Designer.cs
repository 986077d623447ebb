namespace GALVETIX.Watch.UI.WPF.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public partial class Resources {
        
        internal const string localizationFileTemplate = "Settings\\lang.{0}.lxml";
        
        private static Resources.LocalizationReader localizationReader;

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        static Resources() { 
            localizationReader = new Resources.LocalizationReader();
            resourceCulture = new System.Globalization.CultureInfo("en");
            Instance = new Watch.UI.WPF.Properties.Resources.Resources_DO();
            UpdateProperties();
        }
        
        internal Resources() {
        }
        
        public static IResources_DO Instance {get; private set;}
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new Watch.UI.WPF.Properties.Resources.RM(localizationReader);
                }
                return resourceMan;
            }
        }

        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                if (object.ReferenceEquals(resourceCulture, value)) {
                    return;
                }

                resourceCulture = value;

                if (resourceCulture == null) {
                    resourceCulture = System.Globalization.CultureInfo.InvariantCulture ;
                }

                localizationReader.ChangeLocalizationSourceFile(string.Format(Resources.localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));

                if (LocalizationCultureChangedEvent != null) {
                    LocalizationCultureChangedEvent(value);
                }

                UpdateProperties();
            }
        }
        
        public static string RadioCallsChart_calls {
            get {
                return ResourceManager.GetString("RadioCallsChart_calls", resourceCulture);
            }
        }
        
        public static string RadioCallsChart_caption {
            get {
                return ResourceManager.GetString("RadioCallsChart_caption", resourceCulture);
            }
        }
        
        public static string RadioCallsChart_common {
            get {
                return ResourceManager.GetString("RadioCallsChart_common", resourceCulture);
            }
        }
        
        public static string RadioCallsChart_group {
            get {
                return ResourceManager.GetString("RadioCallsChart_group", resourceCulture);
            }
        }
        
        public static string RadioCallsChart_private {
            get {
                return ResourceManager.GetString("RadioCallsChart_private", resourceCulture);
            }
        }
        
        public static string RadioCallsChart_tooltipStringQty {
            get {
                return ResourceManager.GetString("RadioCallsChart_tooltipStringQty", resourceCulture);
            }
        }
        
        public static string Acc_cantForgetAllDevices {
            get {
                return ResourceManager.GetString("Acc_cantForgetAllDevices", resourceCulture);
            }
        }
        
        public static string Acc_devicesForgotten {
            get {
                return ResourceManager.GetString("Acc_devicesForgotten", resourceCulture);
            }
        }
        
        public static string Acc_noDevicesFound {
            get {
                return ResourceManager.GetString("Acc_noDevicesFound", resourceCulture);
            }
        }
        
        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        public static string Account_Administrator {
            get {
                return ResourceManager.GetString("Account_Administrator", resourceCulture);
            }
        }
        
        public static string Account_BanPeriod {
            get {
                return ResourceManager.GetString("Account_BanPeriod", resourceCulture);
            }
        }
        
        public static string Account_BanReason {
            get {
                return ResourceManager.GetString("Account_BanReason", resourceCulture);
            }
        }
        
        public static string Account_Regular {
            get {
                return ResourceManager.GetString("Account_Regular", resourceCulture);
            }
        }
        
        public static string Account_Role {
            get {
                return ResourceManager.GetString("Account_Role", resourceCulture);
            }
        }
        
        public static string Accounts_ForgetDevices {
            get {
                return ResourceManager.GetString("Accounts_ForgetDevices", resourceCulture);
            }
        }
        
        public static string Accounts_History {
            get {
                return ResourceManager.GetString("Accounts_History", resourceCulture);
            }
        }
        
        public static string Accs_AddAcc {
            get {
                return ResourceManager.GetString("Accs_AddAcc", resourceCulture);
            }
        }
        
        public static string Accs_DisableAccount {
            get {
                return ResourceManager.GetString("Accs_DisableAccount", resourceCulture);
            }
        }
        
        public static string Accs_Disabled {
            get {
                return ResourceManager.GetString("Accs_Disabled", resourceCulture);
            }
        }
        
        public static string Accs_disabled_lc {
            get {
                return ResourceManager.GetString("Accs_disabled_lc", resourceCulture);
            }
        }
        
        public static string Accs_editAcc {
            get {
                return ResourceManager.GetString("Accs_editAcc", resourceCulture);
            }
        }
        
        public static string Accs_Enabled {
            get {
                return ResourceManager.GetString("Accs_Enabled", resourceCulture);
            }
        }
        
        public static string Accs_enabled_lc {
            get {
                return ResourceManager.GetString("Accs_enabled_lc", resourceCulture);
            }
        }
        
        public static string Accs_viewAcc {
            get {
                return ResourceManager.GetString("Accs_viewAcc", resourceCulture);
            }
        }
        
        public static string AG_cantLoadAccs {
            get {
                return ResourceManager.GetString("AG_cantLoadAccs", resourceCulture);
            }
        }
        
        public static string Agent_GpioEstablished {
            get {
                return ResourceManager.GetString("Agent_GpioEstablished", resourceCulture);
            }
        }
        
        public static string Agent_GpioInfo {
            get {
                return ResourceManager.GetString("Agent_GpioInfo", resourceCulture);
            }
        }
        
        public static string Agent_NoNscp {
            get {
                return ResourceManager.GetString("Agent_NoNscp", resourceCulture);
            }
        }
        
        public static string Agent_NoXnl {
            get {
                return ResourceManager.GetString("Agent_NoXnl", resourceCulture);
            }
        }
        
        public static string Agent_radioId {
            get {
                return ResourceManager.GetString("Agent_radioId", resourceCulture);
            }
        }
        
        public static string Agent_RfBand {
            get {
                return ResourceManager.GetString("Agent_RfBand", resourceCulture);
            }
        }
        
        public static string Agent_XcmpEstablished {
            get {
                return ResourceManager.GetString("Agent_XcmpEstablished", resourceCulture);
            }
        }
        
        public static string Agent_XcmpNotEstablished {
            get {
                return ResourceManager.GetString("Agent_XcmpNotEstablished", resourceCulture);
            }
        }
        
        public static string AM_accAddError {
            get {
                return ResourceManager.GetString("AM_accAddError", resourceCulture);
            }
        }
        
        public static string AM_accBlckError {
            get {
                return ResourceManager.GetString("AM_accBlckError", resourceCulture);
            }
        }
        
        public static string AM_accUnblockError {
            get {
                return ResourceManager.GetString("AM_accUnblockError", resourceCulture);
            }
        }
        
        public static string AM_accUpdError {
            get {
                return ResourceManager.GetString("AM_accUpdError", resourceCulture);
            }
        }
        
        public static string AM_successUnblock {
            get {
                return ResourceManager.GetString("AM_successUnblock", resourceCulture);
            }
        }
        
        public static string AnalysisMode_eventViewer {
            get {
                return ResourceManager.GetString("AnalysisMode_eventViewer", resourceCulture);
            }
        }
        
        public static string BD_until {
            get {
                return ResourceManager.GetString("BD_until", resourceCulture);
            }
        }
        
        public static string Blackout_ReportName {
            get {
                return ResourceManager.GetString("Blackout_ReportName", resourceCulture);
            }
        }
        
        public static string Caption_Deletion {
            get {
                return ResourceManager.GetString("Caption_Deletion", resourceCulture);
            }
        }
        
        public static string Cmd_Add {
            get {
                return ResourceManager.GetString("Cmd_Add", resourceCulture);
            }
        }
        
        public static string Cmd_AddCircleRegion {
            get {
                return ResourceManager.GetString("Cmd_AddCircleRegion", resourceCulture);
            }
        }
        
        public static string Cmd_AddRegion {
            get {
                return ResourceManager.GetString("Cmd_AddRegion", resourceCulture);
            }
        }
        
        public static string Cmd_Apply {
            get {
                return ResourceManager.GetString("Cmd_Apply", resourceCulture);
            }
        }
        
        public static string Cmd_Backward {
            get {
                return ResourceManager.GetString("Cmd_Backward", resourceCulture);
            }
        }
        
        public static string Cmd_Cancel {
            get {
                return ResourceManager.GetString("Cmd_Cancel", resourceCulture);
            }
        }
        
        public static string Cmd_ChangeChannel {
            get {
                return ResourceManager.GetString("Cmd_ChangeChannel", resourceCulture);
            }
        }
        
        public static string Cmd_Check {
            get {
                return ResourceManager.GetString("Cmd_Check", resourceCulture);
            }
        }
        
        public static string Cmd_CheckAll {
            get {
                return ResourceManager.GetString("Cmd_CheckAll", resourceCulture);
            }
        }
        
        public static string Cmd_Clear {
            get {
                return ResourceManager.GetString("Cmd_Clear", resourceCulture);
            }
        }
        
        public static string Cmd_CollapseAll {
            get {
                return ResourceManager.GetString("Cmd_CollapseAll", resourceCulture);
            }
        }
        
        public static string Cmd_Connect {
            get {
                return ResourceManager.GetString("Cmd_Connect", resourceCulture);
            }
        }
        
        public static string Cmd_CopyToClipboard {
            get {
                return ResourceManager.GetString("Cmd_CopyToClipboard", resourceCulture);
            }
        }
        
        public static string Cmd_Default {
            get {
                return ResourceManager.GetString("Cmd_Default", resourceCulture);
            }
        }
        
        public static string Cmd_Discard {
            get {
                return ResourceManager.GetString("Cmd_Discard", resourceCulture);
            }
        }
        
        public static string Cmd_Disconnect {
            get {
                return ResourceManager.GetString("Cmd_Disconnect", resourceCulture);
            }
        }
        
        public static string Cmd_ExpandAll {
            get {
                return ResourceManager.GetString("Cmd_ExpandAll", resourceCulture);
            }
        }
        
        public static string Cmd_Export {
            get {
                return ResourceManager.GetString("Cmd_Export", resourceCulture);
            }
        }
        
        public static string Cmd_Help {
            get {
                return ResourceManager.GetString("Cmd_Help", resourceCulture);
            }
        }
        
        public static string Cmd_LoadRssi {
            get {
                return ResourceManager.GetString("Cmd_LoadRssi", resourceCulture);
            }
        }
        
        public static string Cmd_Mute {
            get {
                return ResourceManager.GetString("Cmd_Mute", resourceCulture);
            }
        }
        
        public static string Cmd_NavigateBack {
            get {
                return ResourceManager.GetString("Cmd_NavigateBack", resourceCulture);
            }
        }
        
        public static string Cmd_Open {
            get {
                return ResourceManager.GetString("Cmd_Open", resourceCulture);
            }
        }
        
        public static string Cmd_Pause {
            get {
                return ResourceManager.GetString("Cmd_Pause", resourceCulture);
            }
        }
        
        public static string Cmd_Play {
            get {
                return ResourceManager.GetString("Cmd_Play", resourceCulture);
            }
        }
        
        public static string Cmd_Reboot {
            get {
                return ResourceManager.GetString("Cmd_Reboot", resourceCulture);
            }
        }
        
        public static string Cmd_Reload {
            get {
                return ResourceManager.GetString("Cmd_Reload", resourceCulture);
            }
        }
        
        public static string Cmd_Remove {
            get {
                return ResourceManager.GetString("Cmd_Remove", resourceCulture);
            }
        }
        
        public static string Cmd_RemoveColor {
            get {
                return ResourceManager.GetString("Cmd_RemoveColor", resourceCulture);
            }
        }
        
        public static string Cmd_RemoveLocation {
            get {
                return ResourceManager.GetString("Cmd_RemoveLocation", resourceCulture);
            }
        }
        
        public static string Cmd_RemoveRegion {
            get {
                return ResourceManager.GetString("Cmd_RemoveRegion", resourceCulture);
            }
        }
        
        public static string Cmd_Save {
            get {
                return ResourceManager.GetString("Cmd_Save", resourceCulture);
            }
        }
        
        public static string Cmd_SaveAs {
            get {
                return ResourceManager.GetString("Cmd_SaveAs", resourceCulture);
            }
        }
        
        public static string Cmd_SetColor {
            get {
                return ResourceManager.GetString("Cmd_SetColor", resourceCulture);
            }
        }
        
        public static string Cmd_SetLocation {
            get {
                return ResourceManager.GetString("Cmd_SetLocation", resourceCulture);
            }
        }
        
        public static string Cmd_Settings {
            get {
                return ResourceManager.GetString("Cmd_Settings", resourceCulture);
            }
        }
        
        public static string Cmd_SetTransmitPowerHigh {
            get {
                return ResourceManager.GetString("Cmd_SetTransmitPowerHigh", resourceCulture);
            }
        }
        
        public static string Cmd_SetTransmitPowerLow {
            get {
                return ResourceManager.GetString("Cmd_SetTransmitPowerLow", resourceCulture);
            }
        }
        
        public static string Cmd_ShowOnDiagram {
            get {
                return ResourceManager.GetString("Cmd_ShowOnDiagram", resourceCulture);
            }
        }
        
        public static string Cmd_ShowOnMap {
            get {
                return ResourceManager.GetString("Cmd_ShowOnMap", resourceCulture);
            }
        }
        
        public static string Cmd_Skip {
            get {
                return ResourceManager.GetString("Cmd_Skip", resourceCulture);
            }
        }
        
        public static string Cmd_Start {
            get {
                return ResourceManager.GetString("Cmd_Start", resourceCulture);
            }
        }
        
        public static string Cmd_UncheckAll {
            get {
                return ResourceManager.GetString("Cmd_UncheckAll", resourceCulture);
            }
        }
        
        public static string Cmd_Unmute {
            get {
                return ResourceManager.GetString("Cmd_Unmute", resourceCulture);
            }
        }
        
        public static string CultureInfo_En {
            get {
                return ResourceManager.GetString("CultureInfo_En", resourceCulture);
            }
        }

        public static string CultureInfo_Ru {
            get {
                return ResourceManager.GetString("CultureInfo_Ru", resourceCulture);
            }
        }
        
        public static string DatePeriod_Custom {
            get {
                return ResourceManager.GetString("DatePeriod_Custom", resourceCulture);
            }
        }
        
        public static string DatePeriod_Month {
            get {
                return ResourceManager.GetString("DatePeriod_Month", resourceCulture);
            }
        }
        
        public static string DatePerion_Today {
            get {
                return ResourceManager.GetString("DatePerion_Today", resourceCulture);
            }
        }
        
        public static string DatePerion_Yesterday {
            get {
                return ResourceManager.GetString("DatePerion_Yesterday", resourceCulture);
            }
        }
        
        public static string dbLogSize {
            get {
                return ResourceManager.GetString("dbLogSize", resourceCulture);
            }
        }
        
        public static string dbMaxSize {
            get {
                return ResourceManager.GetString("dbMaxSize", resourceCulture);
            }
        }
        
        public static string dbName {
            get {
                return ResourceManager.GetString("dbName", resourceCulture);
            }
        }
        
        public static string dbSize {
            get {
                return ResourceManager.GetString("dbSize", resourceCulture);
            }
        }
        
        public static string dbVersion {
            get {
                return ResourceManager.GetString("dbVersion", resourceCulture);
            }
        }
        
        public static string DefaultSlotName {
            get {
                return ResourceManager.GetString("DefaultSlotName", resourceCulture);
            }
        }
        
        public static string Email_AnonymousAccess {
            get {
                return ResourceManager.GetString("Email_AnonymousAccess", resourceCulture);
            }
        }
        
        public static string Email_AuthType {
            get {
                return ResourceManager.GetString("Email_AuthType", resourceCulture);
            }
        }

        public static string Email_Check {
            get {
                return ResourceManager.GetString("Email_Check", resourceCulture);
            }
        }
        
        public static string Email_ConnectUsing {
            get {
                return ResourceManager.GetString("Email_ConnectUsing", resourceCulture);
            }
        }

        public static string Email_EnableServer {
            get {
                return ResourceManager.GetString("Email_EnableServer", resourceCulture);
            }
        }
        
        public static string Email_Encryption {
            get {
                return ResourceManager.GetString("Email_Encryption", resourceCulture);
            }
        }
        
        public static string Email_IMAP_Server {
            get {
                return ResourceManager.GetString("Email_IMAP_Server", resourceCulture);
            }
        }
        
        public static string Email_Password {
            get {
                return ResourceManager.GetString("Email_Password", resourceCulture);
            }
        }
        
        public static string Email_Port {
            get {
                return ResourceManager.GetString("Email_Port", resourceCulture);
            }
        }
        
        public static string Email_SecureConnection {
            get {
                return ResourceManager.GetString("Email_SecureConnection", resourceCulture);
            }
        }
        
        public static string Email_SenderEmail {
            get {
                return ResourceManager.GetString("Email_SenderEmail", resourceCulture);
            }
        }
        
        public static string Email_SendTestMessage {
            get {
                return ResourceManager.GetString("Email_SendTestMessage", resourceCulture);
            }
        }
        
        public static string Email_SMTP_Server {
            get {
                return ResourceManager.GetString("Email_SMTP_Server", resourceCulture);
            }
        }
        
        public static string Email_SMTP_Username_Password {
            get {
                return ResourceManager.GetString("Email_SMTP_Username_Password", resourceCulture);
            }
        }
        
        public static string Email_Username {
            get {
                return ResourceManager.GetString("Email_Username", resourceCulture);
            }
        }
        
        public static string Email_Username_Password {
            get {
                return ResourceManager.GetString("Email_Username_Password", resourceCulture);
            }
        }
        
        public static string Email_WindowsAuthentication {
            get {
                return ResourceManager.GetString("Email_WindowsAuthentication", resourceCulture);
            }
        }
        
        public static string EngineeringType {
            get {
                return ResourceManager.GetString("EngineeringType", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_Connected {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_Connected", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_Connecting {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_Connecting", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_Disconnected {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_Disconnected", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_Disconnecting {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_Disconnecting", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_NotOnServer {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_NotOnServer", resourceCulture);
            }
        }
        
        public static string Enum_ConnectionStatus_Unset {
            get {
                return ResourceManager.GetString("Enum_ConnectionStatus_Unset", resourceCulture);
            }
        }
        
        public static string Enum_DataType_CapMaxDgw {
            get {
                return ResourceManager.GetString("Enum_DataType_CapMaxDgw", resourceCulture);
            }
        }
        
        public static string Enum_DataType_CapMaxRfSite {
            get {
                return ResourceManager.GetString("Enum_DataType_CapMaxRfSite", resourceCulture);
            }
        }
        
        public static string Enum_DataType_CapMaxTc {
            get {
                return ResourceManager.GetString("Enum_DataType_CapMaxTc", resourceCulture);
            }
        }
        
        public static string Enum_DataType_CapMaxVgw {
            get {
                return ResourceManager.GetString("Enum_DataType_CapMaxVgw", resourceCulture);
            }
        }
        
        public static string Enum_DataType_XrcRepeater {
            get {
                return ResourceManager.GetString("Enum_DataType_XrcRepeater", resourceCulture);
            }
        }
        
        public static string Enum_DataType_XrcVirtual {
            get {
                return ResourceManager.GetString("Enum_DataType_XrcVirtual", resourceCulture);
            }
        }
        
        public static string Enum_DataType_Xrt {
            get {
                return ResourceManager.GetString("Enum_DataType_Xrt", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeIndex_Before {
            get {
                return ResourceManager.GetString("Enum_DateRangeIndex_Before", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeIndex_Between {
            get {
                return ResourceManager.GetString("Enum_DateRangeIndex_Between", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeIndex_Day {
            get {
                return ResourceManager.GetString("Enum_DateRangeIndex_Day", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeIndex_PredefinedValues {
            get {
                return ResourceManager.GetString("Enum_DateRangeIndex_PredefinedValues", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeIndex_Since {
            get {
                return ResourceManager.GetString("Enum_DateRangeIndex_Since", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeType_Format_Before {
            get {
                return ResourceManager.GetString("Enum_DateRangeType_Format_Before", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeType_Format_Day {
            get {
                return ResourceManager.GetString("Enum_DateRangeType_Format_Day", resourceCulture);
            }
        }
        
        public static string Enum_DateRangeType_Format_Since {
            get {
                return ResourceManager.GetString("Enum_DateRangeType_Format_Since", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Friday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Friday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Monday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Monday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Saturday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Saturday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Sunday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Sunday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Thursday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Thursday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Tuesday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Tuesday", resourceCulture);
            }
        }
        
        public static string Enum_DayOfWeek_Wednesday {
            get {
                return ResourceManager.GetString("Enum_DayOfWeek_Wednesday", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_csv {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_csv", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_html {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_html", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_pdf {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_pdf", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_png {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_png", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_rtf {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_rtf", resourceCulture);
            }
        }
        
        public static string Enum_ExportExtensionType_xlsx {
            get {
                return ResourceManager.GetString("Enum_ExportExtensionType_xlsx", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_All {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_All", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_Closed {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_Closed", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_MyOpenIncidents {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_MyOpenIncidents", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_PendingAssignment {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_PendingAssignment", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_PendingFirstReaction {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_PendingFirstReaction", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_PendingResolution {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_PendingResolution", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_SLABreached {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_SLABreached", resourceCulture);
            }
        }
        
        public static string Enum_FilterIMStatuses_SLAtRisk {
            get {
                return ResourceManager.GetString("Enum_FilterIMStatuses_SLAtRisk", resourceCulture);
            }
        }
        
        public static string Enum_MonitoringLevel_L0_MonitoringDisabled {
            get {
                return ResourceManager.GetString("Enum_MonitoringLevel_L0_MonitoringDisabled", resourceCulture);
            }
        }
        
        public static string Enum_MonitoringLevel_L1_Diagnostics {
            get {
                return ResourceManager.GetString("Enum_MonitoringLevel_L1_Diagnostics", resourceCulture);
            }
        }
        
        public static string Enum_MonitoringLevel_L2_CallMonitoring {
            get {
                return ResourceManager.GetString("Enum_MonitoringLevel_L2_CallMonitoring", resourceCulture);
            }
        }
        
        public static string Enum_MonitoringLevel_L3_CallParsing {
            get {
                return ResourceManager.GetString("Enum_MonitoringLevel_L3_CallParsing", resourceCulture);
            }
        }
        
        public static string Enum_RadioLinkType_GPIO {
            get {
                return ResourceManager.GetString("Enum_RadioLinkType_GPIO", resourceCulture);
            }
        }
        
        public static string Enum_RadioLinkType_None {
            get {
                return ResourceManager.GetString("Enum_RadioLinkType_None", resourceCulture);
            }
        }
        
        public static string Enum_RadioLinkType_OptionBoard {
            get {
                return ResourceManager.GetString("Enum_RadioLinkType_OptionBoard", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_BusinessWeekToDate {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_BusinessWeekToDate", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Last15Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last15Minutes", resourceCulture);
            }
        }

        public static string Enum_RelativeTimePreset_Last24Hours {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last24Hours", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Last30Days {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last30Days", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Last4Hours {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last4Hours", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Last60Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last60Minutes", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Last7Days {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Last7Days", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_MonthToDate {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_MonthToDate", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_PreviousBusinessWeek {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_PreviousBusinessWeek", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_PreviousMonth {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_PreviousMonth", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_PreviousWeek {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_PreviousWeek", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_PreviousYear {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_PreviousYear", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt10Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt10Minutes", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt15Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt15Minutes", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt1Hour {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt1Hour", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt1Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt1Minutes", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Rt5Minutes {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Rt5Minutes", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Today {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Today", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_WeekToDate {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_WeekToDate", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_YearToDate {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_YearToDate", resourceCulture);
            }
        }
        
        public static string Enum_RelativeTimePreset_Yesterday {
            get {
                return ResourceManager.GetString("Enum_RelativeTimePreset_Yesterday", resourceCulture);
            }
        }
        
        public static string Enum_StatisticsControlTypes_Diagram1 {
            get {
                return ResourceManager.GetString("Enum_StatisticsControlTypes_Diagram1", resourceCulture);
            }
        }
        
        public static string Enum_StatisticsControlTypes_Diagram2 {
            get {
                return ResourceManager.GetString("Enum_StatisticsControlTypes_Diagram2", resourceCulture);
            }
        }
        
        public static string Enum_StatisticsControlTypes_Report {
            get {
                return ResourceManager.GetString("Enum_StatisticsControlTypes_Report", resourceCulture);
            }
        }
        
        public static string Enum_SubscriberType_AllowAll {
            get {
                return ResourceManager.GetString("Enum_SubscriberType_AllowAll", resourceCulture);
            }
        }
        
        public static string Enum_SubscriberType_Mask {
            get {
                return ResourceManager.GetString("Enum_SubscriberType_Mask", resourceCulture);
            }
        }
        
        public static string Enum_SubscriberType_Range {
            get {
                return ResourceManager.GetString("Enum_SubscriberType_Range", resourceCulture);
            }
        }
        
        public static string Enum_SubscriberType_Single {
            get {
                return ResourceManager.GetString("Enum_SubscriberType_Single", resourceCulture);
            }
        }
        
        public static string Enum_TileOperabilityEnum_AlwaysDownload {
            get {
                return ResourceManager.GetString("Enum_TileOperabilityEnum_AlwaysDownload", resourceCulture);
            }
        }
        
        public static string Enum_TileOperabilityEnum_Eternity {
            get {
                return ResourceManager.GetString("Enum_TileOperabilityEnum_Eternity", resourceCulture);
            }
        }
    }
}
