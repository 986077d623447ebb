namespace GALVETIX.Watch.UI.WPF.Properties {
    /// <summary>
    ///    Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    public partial class Resources {
        
        private partial class Resources_DO : 
            IResources_DO, 
            global::System.ComponentModel.INotifyPropertyChanged {
            public string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems {
                get {
                    return _Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems;
                }
                set {
                    _Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems = value;
                    OnPropertyChanged("Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems");
                }
            }
            public string Enum_DefaultDetectionRuleType_RDACACLongFailure {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACACLongFailure;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACACLongFailure = value;
                    OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACACLongFailure");
                }
            }
            public string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable = value;
                    OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable");
                }
            }
            public string Enum_DefaultDetectionRuleType_RDACHardwareFailure {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACHardwareFailure;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACHardwareFailure = value;
                    OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACHardwareFailure");
                }
            }
            public string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights {
                get {
                    return _Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights;
                }
                set {
                    _Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights = value;
                    OnPropertyChanged("Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights");
                }
            }
            public string Enum_IncidentTypeDescription_BlockedUserTriesToLogin {
                get {
                    return _Enum_IncidentTypeDescription_BlockedUserTriesToLogin;
                }
                set {
                    _Enum_IncidentTypeDescription_BlockedUserTriesToLogin = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_BlockedUserTriesToLogin");
                }
            }
            public string Enum_IncidentTypeDescription_ChannelsAreBusy {
                get {
                    return _Enum_IncidentTypeDescription_ChannelsAreBusy;
                }
                set {
                    _Enum_IncidentTypeDescription_ChannelsAreBusy = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_ChannelsAreBusy");
                }
            }
            public string Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost {
                get {
                    return _Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost;
                }
                set {
                    _Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost");
                }
            }
            public string Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow {
                get {
                    return _Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow;
                }
                set {
                    _Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow");
                }
            }
            public string Enum_IncidentTypeDescription_DiskSpaceIsRunningout {
                get {
                    return _Enum_IncidentTypeDescription_DiskSpaceIsRunningout;
                }
                set {
                    _Enum_IncidentTypeDescription_DiskSpaceIsRunningout = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_DiskSpaceIsRunningout");
                }
            }
            public string Enum_IncidentTypeDescription_EquipmentDisconnectLongTime {
                get {
                    return _Enum_IncidentTypeDescription_EquipmentDisconnectLongTime;
                }
                set {
                    _Enum_IncidentTypeDescription_EquipmentDisconnectLongTime = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_EquipmentDisconnectLongTime");
                }
            }
            public string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout {
                get {
                    return _Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout;
                }
                set {
                    _Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout");
                }
            }
            public string Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout {
                get {
                    return _Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout;
                }
                set {
                    _Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout");
                }
            }
            public string Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase {
                get {
                    return _Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase");
                }
            }
            public string Enum_IncidentTypeDescription_HighCPUUsage {
                get {
                    return _Enum_IncidentTypeDescription_HighCPUUsage;
                }
                set {
                    _Enum_IncidentTypeDescription_HighCPUUsage = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_HighCPUUsage");
                }
            }
            public string Enum_IncidentTypeDescription_HighMemoryUsage {
                get {
                    return _Enum_IncidentTypeDescription_HighMemoryUsage;
                }
                set {
                    _Enum_IncidentTypeDescription_HighMemoryUsage = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_HighMemoryUsage");
                }
            }
            public string Enum_IncidentTypeDescription_LoginAttemptLimitExceeded {
                get {
                    return _Enum_IncidentTypeDescription_LoginAttemptLimitExceeded;
                }
                set {
                    _Enum_IncidentTypeDescription_LoginAttemptLimitExceeded = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_LoginAttemptLimitExceeded");
                }
            }
            public string Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase {
                get {
                    return _Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase");
                }
            }
            public string Enum_IncidentTypeDescription_RDACHardwareFailure {
                get {
                    return _Enum_IncidentTypeDescription_RDACHardwareFailure;
                }
                set {
                    _Enum_IncidentTypeDescription_RDACHardwareFailure = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_RDACHardwareFailure");
                }
            }
            public string Enum_IncidentTypeDescription_RDACSelectedEventsHappened {
                get {
                    return _Enum_IncidentTypeDescription_RDACSelectedEventsHappened;
                }
                set {
                    _Enum_IncidentTypeDescription_RDACSelectedEventsHappened = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_RDACSelectedEventsHappened");
                }
            }
            public string Enum_IncidentTypeDescription_RDACStateActive {
                get {
                    return _Enum_IncidentTypeDescription_RDACStateActive;
                }
                set {
                    _Enum_IncidentTypeDescription_RDACStateActive = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_RDACStateActive");
                }
            }
            public string Enum_IncidentTypeDescription_StateOfEquipmentChanged {
                get {
                    return _Enum_IncidentTypeDescription_StateOfEquipmentChanged;
                }
                set {
                    _Enum_IncidentTypeDescription_StateOfEquipmentChanged = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_StateOfEquipmentChanged");
                }
            }
            public string Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged {
                get {
                    return _Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged;
                }
                set {
                    _Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged");
                }
            }
            public string Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword {
                get {
                    return _Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword;
                }
                set {
                    _Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword");
                }
            }
            public string Enum_IncidentTypeDescription_UserCreatedWithAdminRights {
                get {
                    return _Enum_IncidentTypeDescription_UserCreatedWithAdminRights;
                }
                set {
                    _Enum_IncidentTypeDescription_UserCreatedWithAdminRights = value;
                    OnPropertyChanged("Enum_IncidentTypeDescription_UserCreatedWithAdminRights");
                }
            }
            public string Enum_IncidentType_BlockedUserTriesToLogin {
                get {
                    return _Enum_IncidentType_BlockedUserTriesToLogin;
                }
                set {
                    _Enum_IncidentType_BlockedUserTriesToLogin = value;
                    OnPropertyChanged("Enum_IncidentType_BlockedUserTriesToLogin");
                }
            }
            public string Enum_IncidentType_ChannelsAreBusy {
                get {
                    return _Enum_IncidentType_ChannelsAreBusy;
                }
                set {
                    _Enum_IncidentType_ChannelsAreBusy = value;
                    OnPropertyChanged("Enum_IncidentType_ChannelsAreBusy");
                }
            }
            public string Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost {
                get {
                    return _Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost;
                }
                set {
                    _Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost = value;
                    OnPropertyChanged("Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost");
                }
            }
            public string Enum_IncidentType_DatabaseWriteQueueOverflow {
                get {
                    return _Enum_IncidentType_DatabaseWriteQueueOverflow;
                }
                set {
                    _Enum_IncidentType_DatabaseWriteQueueOverflow = value;
                    OnPropertyChanged("Enum_IncidentType_DatabaseWriteQueueOverflow");
                }
            }
            public string Enum_IncidentType_DiskSpaceIsRunningout {
                get {
                    return _Enum_IncidentType_DiskSpaceIsRunningout;
                }
                set {
                    _Enum_IncidentType_DiskSpaceIsRunningout = value;
                    OnPropertyChanged("Enum_IncidentType_DiskSpaceIsRunningout");
                }
            }
            public string Enum_IncidentType_EquipmentDisconnectLongTime {
                get {
                    return _Enum_IncidentType_EquipmentDisconnectLongTime;
                }
                set {
                    _Enum_IncidentType_EquipmentDisconnectLongTime = value;
                    OnPropertyChanged("Enum_IncidentType_EquipmentDisconnectLongTime");
                }
            }
            public string Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout {
                get {
                    return _Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout;
                }
                set {
                    _Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout = value;
                    OnPropertyChanged("Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout");
                }
            }
            public string Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout {
                get {
                    return _Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout;
                }
                set {
                    _Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout = value;
                    OnPropertyChanged("Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout");
                }
            }
            public string Enum_IncidentType_FrequentLossOfConnectionWithTheBase {
                get {
                    return _Enum_IncidentType_FrequentLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_IncidentType_FrequentLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_IncidentType_FrequentLossOfConnectionWithTheBase");
                }
            }
            public string Enum_IncidentType_HighCPUUsage {
                get {
                    return _Enum_IncidentType_HighCPUUsage;
                }
                set {
                    _Enum_IncidentType_HighCPUUsage = value;
                    OnPropertyChanged("Enum_IncidentType_HighCPUUsage");
                }
            }
            public string Enum_IncidentType_HighMemoryUsage {
                get {
                    return _Enum_IncidentType_HighMemoryUsage;
                }
                set {
                    _Enum_IncidentType_HighMemoryUsage = value;
                    OnPropertyChanged("Enum_IncidentType_HighMemoryUsage");
                }
            }
            public string Enum_IncidentType_LoginAttemptLimitExceeded {
                get {
                    return _Enum_IncidentType_LoginAttemptLimitExceeded;
                }
                set {
                    _Enum_IncidentType_LoginAttemptLimitExceeded = value;
                    OnPropertyChanged("Enum_IncidentType_LoginAttemptLimitExceeded");
                }
            }
            public string Enum_IncidentType_LongtermLossOfConnectionWithTheBase {
                get {
                    return _Enum_IncidentType_LongtermLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_IncidentType_LongtermLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_IncidentType_LongtermLossOfConnectionWithTheBase");
                }
            }
            public string Enum_IncidentType_RDACHardwareFailure {
                get {
                    return _Enum_IncidentType_RDACHardwareFailure;
                }
                set {
                    _Enum_IncidentType_RDACHardwareFailure = value;
                    OnPropertyChanged("Enum_IncidentType_RDACHardwareFailure");
                }
            }
            public string Enum_IncidentType_RDACSelectedEventsHappened {
                get {
                    return _Enum_IncidentType_RDACSelectedEventsHappened;
                }
                set {
                    _Enum_IncidentType_RDACSelectedEventsHappened = value;
                    OnPropertyChanged("Enum_IncidentType_RDACSelectedEventsHappened");
                }
            }
            public string Enum_IncidentType_RDACStateActive {
                get {
                    return _Enum_IncidentType_RDACStateActive;
                }
                set {
                    _Enum_IncidentType_RDACStateActive = value;
                    OnPropertyChanged("Enum_IncidentType_RDACStateActive");
                }
            }
            public string Enum_IncidentType_StateOfEquipmentChanged {
                get {
                    return _Enum_IncidentType_StateOfEquipmentChanged;
                }
                set {
                    _Enum_IncidentType_StateOfEquipmentChanged = value;
                    OnPropertyChanged("Enum_IncidentType_StateOfEquipmentChanged");
                }
            }
            public string Enum_IncidentType_SwiftAgentInputOutputChanged {
                get {
                    return _Enum_IncidentType_SwiftAgentInputOutputChanged;
                }
                set {
                    _Enum_IncidentType_SwiftAgentInputOutputChanged = value;
                    OnPropertyChanged("Enum_IncidentType_SwiftAgentInputOutputChanged");
                }
            }
            public string Enum_IncidentType_TryingToLogInWithWrongPassword {
                get {
                    return _Enum_IncidentType_TryingToLogInWithWrongPassword;
                }
                set {
                    _Enum_IncidentType_TryingToLogInWithWrongPassword = value;
                    OnPropertyChanged("Enum_IncidentType_TryingToLogInWithWrongPassword");
                }
            }
            public string Enum_IncidentType_UserCreatedWithAdminRights {
                get {
                    return _Enum_IncidentType_UserCreatedWithAdminRights;
                }
                set {
                    _Enum_IncidentType_UserCreatedWithAdminRights = value;
                    OnPropertyChanged("Enum_IncidentType_UserCreatedWithAdminRights");
                }
            }
            public string txtPeriodOfEmergenceFormat {
                get {
                    return _txtPeriodOfEmergenceFormat;
                }
                set {
                    _txtPeriodOfEmergenceFormat = value;
                    OnPropertyChanged("txtPeriodOfEmergenceFormat");
                }
            }
            public string Enum_ReportFrequencyUsageStatusEnum_Activity {
                get {
                    return _Enum_ReportFrequencyUsageStatusEnum_Activity;
                }
                set {
                    _Enum_ReportFrequencyUsageStatusEnum_Activity = value;
                    OnPropertyChanged("Enum_ReportFrequencyUsageStatusEnum_Activity");
                }
            }
            public string Enum_ReportFrequencyUsageStatusEnum_Connection {
                get {
                    return _Enum_ReportFrequencyUsageStatusEnum_Connection;
                }
                set {
                    _Enum_ReportFrequencyUsageStatusEnum_Connection = value;
                    OnPropertyChanged("Enum_ReportFrequencyUsageStatusEnum_Connection");
                }
            }
            public string txtChooseNotifyProfile {
                get {
                    return _txtChooseNotifyProfile;
                }
                set {
                    _txtChooseNotifyProfile = value;
                    OnPropertyChanged("txtChooseNotifyProfile");
                }
            }
            public string txtTenant {
                get {
                    return _txtTenant;
                }
                set {
                    _txtTenant = value;
                    OnPropertyChanged("txtTenant");
                }
            }
            public string Enum_OAuthProviders_Gmail {
                get {
                    return _Enum_OAuthProviders_Gmail;
                }
                set {
                    _Enum_OAuthProviders_Gmail = value;
                    OnPropertyChanged("Enum_OAuthProviders_Gmail");
                }
            }
            public string Enum_OAuthProviders_Office365 {
                get {
                    return _Enum_OAuthProviders_Office365;
                }
                set {
                    _Enum_OAuthProviders_Office365 = value;
                    OnPropertyChanged("Enum_OAuthProviders_Office365");
                }
            }
            public string Enum_Pop3AuthType_Anonymous {
                get {
                    return _Enum_Pop3AuthType_Anonymous;
                }
                set {
                    _Enum_Pop3AuthType_Anonymous = value;
                    OnPropertyChanged("Enum_Pop3AuthType_Anonymous");
                }
            }
            public string Enum_Pop3AuthType_Login {
                get {
                    return _Enum_Pop3AuthType_Login;
                }
                set {
                    _Enum_Pop3AuthType_Login = value;
                    OnPropertyChanged("Enum_Pop3AuthType_Login");
                }
            }
            public string Enum_Pop3AuthType_NTLM {
                get {
                    return _Enum_Pop3AuthType_NTLM;
                }
                set {
                    _Enum_Pop3AuthType_NTLM = value;
                    OnPropertyChanged("Enum_Pop3AuthType_NTLM");
                }
            }
            public string Enum_Pop3AuthType_OAuth2 {
                get {
                    return _Enum_Pop3AuthType_OAuth2;
                }
                set {
                    _Enum_Pop3AuthType_OAuth2 = value;
                    OnPropertyChanged("Enum_Pop3AuthType_OAuth2");
                }
            }
            public string Enum_SmtpAuthType_Anonymous {
                get {
                    return _Enum_SmtpAuthType_Anonymous;
                }
                set {
                    _Enum_SmtpAuthType_Anonymous = value;
                    OnPropertyChanged("Enum_SmtpAuthType_Anonymous");
                }
            }
            public string Enum_SmtpAuthType_Auto {
                get {
                    return _Enum_SmtpAuthType_Auto;
                }
                set {
                    _Enum_SmtpAuthType_Auto = value;
                    OnPropertyChanged("Enum_SmtpAuthType_Auto");
                }
            }
            public string Enum_SmtpAuthType_ClearText {
                get {
                    return _Enum_SmtpAuthType_ClearText;
                }
                set {
                    _Enum_SmtpAuthType_ClearText = value;
                    OnPropertyChanged("Enum_SmtpAuthType_ClearText");
                }
            }
            public string Enum_SmtpAuthType_CramMd5 {
                get {
                    return _Enum_SmtpAuthType_CramMd5;
                }
                set {
                    _Enum_SmtpAuthType_CramMd5 = value;
                    OnPropertyChanged("Enum_SmtpAuthType_CramMd5");
                }
            }
            public string Enum_SmtpAuthType_Login {
                get {
                    return _Enum_SmtpAuthType_Login;
                }
                set {
                    _Enum_SmtpAuthType_Login = value;
                    OnPropertyChanged("Enum_SmtpAuthType_Login");
                }
            }
            public string Enum_SmtpAuthType_NTLM {
                get {
                    return _Enum_SmtpAuthType_NTLM;
                }
                set {
                    _Enum_SmtpAuthType_NTLM = value;
                    OnPropertyChanged("Enum_SmtpAuthType_NTLM");
                }
            }
            public string Enum_SmtpAuthType_OAuth2 {
                get {
                    return _Enum_SmtpAuthType_OAuth2;
                }
                set {
                    _Enum_SmtpAuthType_OAuth2 = value;
                    OnPropertyChanged("Enum_SmtpAuthType_OAuth2");
                }
            }
            public string Enum_SmtpAuthType_Plain {
                get {
                    return _Enum_SmtpAuthType_Plain;
                }
                set {
                    _Enum_SmtpAuthType_Plain = value;
                    OnPropertyChanged("Enum_SmtpAuthType_Plain");
                }
            }
            public string Enum_SmtpEncrypt_Explicit {
                get {
                    return _Enum_SmtpEncrypt_Explicit;
                }
                set {
                    _Enum_SmtpEncrypt_Explicit = value;
                    OnPropertyChanged("Enum_SmtpEncrypt_Explicit");
                }
            }
            public string Enum_SmtpEncrypt_Implicit {
                get {
                    return _Enum_SmtpEncrypt_Implicit;
                }
                set {
                    _Enum_SmtpEncrypt_Implicit = value;
                    OnPropertyChanged("Enum_SmtpEncrypt_Implicit");
                }
            }
            public string Enum_SmtpEncrypt_None {
                get {
                    return _Enum_SmtpEncrypt_None;
                }
                set {
                    _Enum_SmtpEncrypt_None = value;
                    OnPropertyChanged("Enum_SmtpEncrypt_None");
                }
            }
            public string txtCalls {
                get {
                    return _txtCalls;
                }
                set {
                    _txtCalls = value;
                    OnPropertyChanged("txtCalls");
                }
            }
            public string txtStates {
                get {
                    return _txtStates;
                }
                set {
                    _txtStates = value;
                    OnPropertyChanged("txtStates");
                }
            }
            public string Email_AuthProvider {
                get {
                    return _Email_AuthProvider;
                }
                set {
                    _Email_AuthProvider = value;
                    OnPropertyChanged("Email_AuthProvider");
                }
            }
            public string txt_im_Commented {
                get {
                    return _txt_im_Commented;
                }
                set {
                    _txt_im_Commented = value;
                    OnPropertyChanged("txt_im_Commented");
                }
            }
            public string txtCommandPort {
                get {
                    return _txtCommandPort;
                }
                set {
                    _txtCommandPort = value;
                    OnPropertyChanged("txtCommandPort");
                }
            }
            public string txtOnlyHealthConnection {
                get {
                    return _txtOnlyHealthConnection;
                }
                set {
                    _txtOnlyHealthConnection = value;
                    OnPropertyChanged("txtOnlyHealthConnection");
                }
            }
            public string txtRssiLevelFrom {
                get {
                    return _txtRssiLevelFrom;
                }
                set {
                    _txtRssiLevelFrom = value;
                    OnPropertyChanged("txtRssiLevelFrom");
                }
            }
            public string txtRssiLevelTo {
                get {
                    return _txtRssiLevelTo;
                }
                set {
                    _txtRssiLevelTo = value;
                    OnPropertyChanged("txtRssiLevelTo");
                }
            }
            public string Topology_Tooltip_CenterWatchServer {
                get {
                    return _Topology_Tooltip_CenterWatchServer;
                }
                set {
                    _Topology_Tooltip_CenterWatchServer = value;
                    OnPropertyChanged("Topology_Tooltip_CenterWatchServer");
                }
            }
            public string Topology_Tooltip_OriginalScale {
                get {
                    return _Topology_Tooltip_OriginalScale;
                }
                set {
                    _Topology_Tooltip_OriginalScale = value;
                    OnPropertyChanged("Topology_Tooltip_OriginalScale");
                }
            }
            public string txt_im_history_emptyRecipients {
                get {
                    return _txt_im_history_emptyRecipients;
                }
                set {
                    _txt_im_history_emptyRecipients = value;
                    OnPropertyChanged("txt_im_history_emptyRecipients");
                }
            }
            public string txtHealthDisabled {
                get {
                    return _txtHealthDisabled;
                }
                set {
                    _txtHealthDisabled = value;
                    OnPropertyChanged("txtHealthDisabled");
                }
            }
            public string txtHealthStatus {
                get {
                    return _txtHealthStatus;
                }
                set {
                    _txtHealthStatus = value;
                    OnPropertyChanged("txtHealthStatus");
                }
            }
            public string SlotNameWithDots {
                get {
                    return _SlotNameWithDots;
                }
                set {
                    _SlotNameWithDots = value;
                    OnPropertyChanged("SlotNameWithDots");
                }
            }
            public string Enum_NotifyClass_RCM {
                get {
                    return _Enum_NotifyClass_RCM;
                }
                set {
                    _Enum_NotifyClass_RCM = value;
                    OnPropertyChanged("Enum_NotifyClass_RCM");
                }
            }
            public string txt_error_SystemOverview_timefilter {
                get {
                    return _txt_error_SystemOverview_timefilter;
                }
                set {
                    _txt_error_SystemOverview_timefilter = value;
                    OnPropertyChanged("txt_error_SystemOverview_timefilter");
                }
            }
            public string txtTooltipPulseGraphCaption {
                get {
                    return _txtTooltipPulseGraphCaption;
                }
                set {
                    _txtTooltipPulseGraphCaption = value;
                    OnPropertyChanged("txtTooltipPulseGraphCaption");
                }
            }
            public string Tooltip_SectionActivity {
                get {
                    return _Tooltip_SectionActivity;
                }
                set {
                    _Tooltip_SectionActivity = value;
                    OnPropertyChanged("Tooltip_SectionActivity");
                }
            }
            public string redundancyIsWorking_false {
                get {
                    return _redundancyIsWorking_false;
                }
                set {
                    _redundancyIsWorking_false = value;
                    OnPropertyChanged("redundancyIsWorking_false");
                }
            }
            public string redundancyIsWorking_true {
                get {
                    return _redundancyIsWorking_true;
                }
                set {
                    _redundancyIsWorking_true = value;
                    OnPropertyChanged("redundancyIsWorking_true");
                }
            }
            public string redundancyMode_active {
                get {
                    return _redundancyMode_active;
                }
                set {
                    _redundancyMode_active = value;
                    OnPropertyChanged("redundancyMode_active");
                }
            }
            public string redundancyMode_passive {
                get {
                    return _redundancyMode_passive;
                }
                set {
                    _redundancyMode_passive = value;
                    OnPropertyChanged("redundancyMode_passive");
                }
            }
            public string mainServers {
                get {
                    return _mainServers;
                }
                set {
                    _mainServers = value;
                    OnPropertyChanged("mainServers");
                }
            }
            public string redundancyMode {
                get {
                    return _redundancyMode;
                }
                set {
                    _redundancyMode = value;
                    OnPropertyChanged("redundancyMode");
                }
            }
            public string redundancyStatus {
                get {
                    return _redundancyStatus;
                }
                set {
                    _redundancyStatus = value;
                    OnPropertyChanged("redundancyStatus");
                }
            }
            public string txtTotalMemory {
                get {
                    return _txtTotalMemory;
                }
                set {
                    _txtTotalMemory = value;
                    OnPropertyChanged("txtTotalMemory");
                }
            }
            public string txtDatabaseSize {
                get {
                    return _txtDatabaseSize;
                }
                set {
                    _txtDatabaseSize = value;
                    OnPropertyChanged("txtDatabaseSize");
                }
            }
            public string txtDataFiles {
                get {
                    return _txtDataFiles;
                }
                set {
                    _txtDataFiles = value;
                    OnPropertyChanged("txtDataFiles");
                }
            }
            public string txtLogFiles {
                get {
                    return _txtLogFiles;
                }
                set {
                    _txtLogFiles = value;
                    OnPropertyChanged("txtLogFiles");
                }
            }
            public string Enum_FilterIMStatuses_Archived {
                get {
                    return _Enum_FilterIMStatuses_Archived;
                }
                set {
                    _Enum_FilterIMStatuses_Archived = value;
                    OnPropertyChanged("Enum_FilterIMStatuses_Archived");
                }
            }
            public string Enum_FilterIMStatuses_InWork {
                get {
                    return _Enum_FilterIMStatuses_InWork;
                }
                set {
                    _Enum_FilterIMStatuses_InWork = value;
                    OnPropertyChanged("Enum_FilterIMStatuses_InWork");
                }
            }
            public string Enum_FilterIMStatuses_New {
                get {
                    return _Enum_FilterIMStatuses_New;
                }
                set {
                    _Enum_FilterIMStatuses_New = value;
                    OnPropertyChanged("Enum_FilterIMStatuses_New");
                }
            }
            public string Enum_FilterIMStatuses_SLAInProgress {
                get {
                    return _Enum_FilterIMStatuses_SLAInProgress;
                }
                set {
                    _Enum_FilterIMStatuses_SLAInProgress = value;
                    OnPropertyChanged("Enum_FilterIMStatuses_SLAInProgress");
                }
            }
            public string Enum_FilterIMStatuses_SLASuccess {
                get {
                    return _Enum_FilterIMStatuses_SLASuccess;
                }
                set {
                    _Enum_FilterIMStatuses_SLASuccess = value;
                    OnPropertyChanged("Enum_FilterIMStatuses_SLASuccess");
                }
            }
            public string txt_NotAssigned {
                get {
                    return _txt_NotAssigned;
                }
                set {
                    _txt_NotAssigned = value;
                    OnPropertyChanged("txt_NotAssigned");
                }
            }
            public string txt_btn_AssignedToMe {
                get {
                    return _txt_btn_AssignedToMe;
                }
                set {
                    _txt_btn_AssignedToMe = value;
                    OnPropertyChanged("txt_btn_AssignedToMe");
                }
            }
            public string txt_btn_NotAssigned {
                get {
                    return _txt_btn_NotAssigned;
                }
                set {
                    _txt_btn_NotAssigned = value;
                    OnPropertyChanged("txt_btn_NotAssigned");
                }
            }
            public string txt_PrioritiesIMAll {
                get {
                    return _txt_PrioritiesIMAll;
                }
                set {
                    _txt_PrioritiesIMAll = value;
                    OnPropertyChanged("txt_PrioritiesIMAll");
                }
            }
        }
    }
}
