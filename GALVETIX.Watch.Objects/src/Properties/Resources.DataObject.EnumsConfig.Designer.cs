namespace GALVETIX.Watch.Objects.Properties {
    public partial class Resources {

        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            /// <summary>
            ///FS5000LocationService
            /// </summary>
            public string Enum_ExtDeviceProtocol_Fs5000LocationService {
                get {
                    return _Enum_ExtDeviceProtocol_Fs5000LocationService;
                }
                set {
                    _Enum_ExtDeviceProtocol_Fs5000LocationService = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Fs5000LocationService");
                }
            }

            /// <summary>
            ///G5SRS232Service
            /// </summary>
            public string Enum_ExtDeviceProtocol_G5sRs232Service {
                get {
                    return _Enum_ExtDeviceProtocol_G5sRs232Service;
                }
                set {
                    _Enum_ExtDeviceProtocol_G5sRs232Service = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_G5sRs232Service");
                }
            }

            /// <summary>
            ///Gps
            /// </summary>
            public string Enum_ExtDeviceProtocol_Gps {
                get {
                    return _Enum_ExtDeviceProtocol_Gps;
                }
                set {
                    _Enum_ExtDeviceProtocol_Gps = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Gps");
                }
            }

            /// <summary>
            ///IndoorKTerm
            /// </summary>
            public string Enum_ExtDeviceProtocol_IndoorKTerm {
                get {
                    return _Enum_ExtDeviceProtocol_IndoorKTerm;
                }
                set {
                    _Enum_ExtDeviceProtocol_IndoorKTerm = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_IndoorKTerm");
                }
            }

            /// <summary>
            ///IndoorKTermOverIp
            /// </summary>
            public string Enum_ExtDeviceProtocol_IndoorKTermOverIp {
                get {
                    return _Enum_ExtDeviceProtocol_IndoorKTermOverIp;
                }
                set {
                    _Enum_ExtDeviceProtocol_IndoorKTermOverIp = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_IndoorKTermOverIp");
                }
            }

            /// <summary>
            ///Swift
            /// </summary>
            public string Enum_ExtDeviceProtocol_Swift {
                get {
                    return _Enum_ExtDeviceProtocol_Swift;
                }
                set {
                    _Enum_ExtDeviceProtocol_Swift = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Swift");
                }
            }

            /// <summary>
            ///SwiftData
            /// </summary>
            public string Enum_ExtDeviceProtocol_SwiftData {
                get {
                    return _Enum_ExtDeviceProtocol_SwiftData;
                }
                set {
                    _Enum_ExtDeviceProtocol_SwiftData = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_SwiftData");
                }
            }

            /// <summary>
            ///SwiftDataOverIp
            /// </summary>
            public string Enum_ExtDeviceProtocol_SwiftDataOverIp {
                get {
                    return _Enum_ExtDeviceProtocol_SwiftDataOverIp;
                }
                set {
                    _Enum_ExtDeviceProtocol_SwiftDataOverIp = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_SwiftDataOverIp");
                }
            }

            /// <summary>
            ///SwiftGprs
            /// </summary>
            public string Enum_ExtDeviceProtocol_SwiftGprs {
                get {
                    return _Enum_ExtDeviceProtocol_SwiftGprs;
                }
                set {
                    _Enum_ExtDeviceProtocol_SwiftGprs = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_SwiftGprs");
                }
            }

            /// <summary>
            ///TallysmanSpriteService
            /// </summary>
            public string Enum_ExtDeviceProtocol_TallysmanSpriteService {
                get {
                    return _Enum_ExtDeviceProtocol_TallysmanSpriteService;
                }
                set {
                    _Enum_ExtDeviceProtocol_TallysmanSpriteService = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_TallysmanSpriteService");
                }
            }

            /// <summary>
            ///TelemetryServiceNovoxEvents
            /// </summary>
            public string Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents {
                get {
                    return _Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents;
                }
                set {
                    _Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_TelemetryServiceNovoxEvents");
                }
            }

            /// <summary>
            ///TelemetryServiceNovoxRequests
            /// </summary>
            public string Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests {
                get {
                    return _Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests;
                }
                set {
                    _Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_TelemetryServiceNovoxRequests");
                }
            }

            /// <summary>
            ///Tlm
            /// </summary>
            public string Enum_ExtDeviceProtocol_Tlm {
                get {
                    return _Enum_ExtDeviceProtocol_Tlm;
                }
                set {
                    _Enum_ExtDeviceProtocol_Tlm = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Tlm");
                }
            }

            /// <summary>
            ///Tms
            /// </summary>
            public string Enum_ExtDeviceProtocol_Tms {
                get {
                    return _Enum_ExtDeviceProtocol_Tms;
                }
                set {
                    _Enum_ExtDeviceProtocol_Tms = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Tms");
                }
            }

            /// <summary>
            ///ZebraPrinter
            /// </summary>
            public string Enum_ExtDeviceProtocol_ZebraPrinter {
                get {
                    return _Enum_ExtDeviceProtocol_ZebraPrinter;
                }
                set {
                    _Enum_ExtDeviceProtocol_ZebraPrinter = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_ZebraPrinter");
                }
            }

            /// <summary>
            ///Данные
            /// </summary>
            public string Cfg_DataGW {
                get {
                    return _Cfg_DataGW;
                }
                set {
                    _Cfg_DataGW = value;
                    OnPropertyChanged("Cfg_DataGW");
                }
            }

            /// <summary>
            ///Шлюз Connect Plus
            /// </summary>
            public string Cfg_Default_ConnectPlusName {
                get {
                    return _Cfg_Default_ConnectPlusName;
                }
                set {
                    _Cfg_Default_ConnectPlusName = value;
                    OnPropertyChanged("Cfg_Default_ConnectPlusName");
                }
            }

            /// <summary>
            ///MAX-контроллер
            /// </summary>
            public string Cfg_Default_MAXName {
                get {
                    return _Cfg_Default_MAXName;
                }
                set {
                    _Cfg_Default_MAXName = value;
                    OnPropertyChanged("Cfg_Default_MAXName");
                }
            }

            /// <summary>
            ///Диспетчерская станция
            /// </summary>
            public string Cfg_Default_RemoteStationName {
                get {
                    return _Cfg_Default_RemoteStationName;
                }
                set {
                    _Cfg_Default_RemoteStationName = value;
                    OnPropertyChanged("Cfg_Default_RemoteStationName");
                }
            }

            /// <summary>
            ///Репитер
            /// </summary>
            public string Cfg_Default_RepeaterName {
                get {
                    return _Cfg_Default_RepeaterName;
                }
                set {
                    _Cfg_Default_RepeaterName = value;
                    OnPropertyChanged("Cfg_Default_RepeaterName");
                }
            }

            /// <summary>
            ///Xrc
            /// </summary>
            public string Cfg_Default_XrcControllerName {
                get {
                    return _Cfg_Default_XrcControllerName;
                }
                set {
                    _Cfg_Default_XrcControllerName = value;
                    OnPropertyChanged("Cfg_Default_XrcControllerName");
                }
            }

            /// <summary>
			/// {0} - будет заменено на количество участников в группе
			///
            ///Группа ({0}):
            /// </summary>
            public string Cfg_Info_Group {
                get {
                    return _Cfg_Info_Group;
                }
                set {
                    _Cfg_Info_Group = value;
                    OnPropertyChanged("Cfg_Info_Group");
                }
            }

            /// <summary>
            ///Радиостанция
            /// </summary>
            public string Cfg_Info_Radio {
                get {
                    return _Cfg_Info_Radio;
                }
                set {
                    _Cfg_Info_Radio = value;
                    OnPropertyChanged("Cfg_Info_Radio");
                }
            }

            /// <summary>
            ///Превышено количество лицензированных базовых станций
            /// </summary>
            public string Cfg_LicenseLimit_StationCount {
                get {
                    return _Cfg_LicenseLimit_StationCount;
                }
                set {
                    _Cfg_LicenseLimit_StationCount = value;
                    OnPropertyChanged("Cfg_LicenseLimit_StationCount");
                }
            }

            /// <summary>
			/// {0} - оставшийся ресурс
			///
            ///Оставшийся ресурс:{0}
            /// </summary>
            public string Cfg_License_CountLimit {
                get {
                    return _Cfg_License_CountLimit;
                }
                set {
                    _Cfg_License_CountLimit = value;
                    OnPropertyChanged("Cfg_License_CountLimit");
                }
            }

            /// <summary>
            ///Sc
            /// </summary>
            public string Cfg_RFSite {
                get {
                    return _Cfg_RFSite;
                }
                set {
                    _Cfg_RFSite = value;
                    OnPropertyChanged("Cfg_RFSite");
                }
            }

            /// <summary>
            ///Контроллер транкинга
            /// </summary>
            public string Cfg_TrunkingController {
                get {
                    return _Cfg_TrunkingController;
                }
                set {
                    _Cfg_TrunkingController = value;
                    OnPropertyChanged("Cfg_TrunkingController");
                }
            }

            /// <summary>
            ///Голос
            /// </summary>
            public string Cfg_VoiceGW {
                get {
                    return _Cfg_VoiceGW;
                }
                set {
                    _Cfg_VoiceGW = value;
                    OnPropertyChanged("Cfg_VoiceGW");
                }
            }

            /// <summary>
            ///Категория инцидента Application
            /// </summary>
            public string Enum_IncidentCategory_Application {
                get {
                    return _Enum_IncidentCategory_Application;
                }
                set {
                    _Enum_IncidentCategory_Application = value;
                    OnPropertyChanged("Enum_IncidentCategory_Application");
                }
            }

            /// <summary>
            ///Категория инцидента RadioSystems
            /// </summary>
            public string Enum_IncidentCategory_RadioSystems {
                get {
                    return _Enum_IncidentCategory_RadioSystems;
                }
                set {
                    _Enum_IncidentCategory_RadioSystems = value;
                    OnPropertyChanged("Enum_IncidentCategory_RadioSystems");
                }
            }

            /// <summary>
            ///Категория инцидента Security
            /// </summary>
            public string Enum_IncidentCategory_Security {
                get {
                    return _Enum_IncidentCategory_Security;
                }
                set {
                    _Enum_IncidentCategory_Security = value;
                    OnPropertyChanged("Enum_IncidentCategory_Security");
                }
            }

            /// <summary>
            ///Подкатегория инцидента Database
            /// </summary>
            public string Enum_IncidentSubCategory_Database {
                get {
                    return _Enum_IncidentSubCategory_Database;
                }
                set {
                    _Enum_IncidentSubCategory_Database = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Database");
                }
            }

            /// <summary>
            ///Подкатегория инцидента Health
            /// </summary>
            public string Enum_IncidentSubCategory_Health {
                get {
                    return _Enum_IncidentSubCategory_Health;
                }
                set {
                    _Enum_IncidentSubCategory_Health = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Health");
                }
            }

            /// <summary>
            ///Подкатегория инцидента Other
            /// </summary>
            public string Enum_IncidentSubCategory_Connection {
                get {
                    return _Enum_IncidentSubCategory_Connection;
                }
                set {
                    _Enum_IncidentSubCategory_Connection = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Connection");
                }
            }

            /// <summary>
            ///Rcm
            /// </summary>
            public string Enum_IncidentSubCategory_Rcm {
                get {
                    return _Enum_IncidentSubCategory_Rcm;
                }
                set {
                    _Enum_IncidentSubCategory_Rcm = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Rcm");
                }
            }

            /// <summary>
            ///Rdac
            /// </summary>
            public string Enum_IncidentSubCategory_Rdac {
                get {
                    return _Enum_IncidentSubCategory_Rdac;
                }
                set {
                    _Enum_IncidentSubCategory_Rdac = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Rdac");
                }
            }

            /// <summary>
            ///Подкатегория инцидента StateUserMyself
            /// </summary>
            public string Enum_IncidentSubCategory_Usage {
                get {
                    return _Enum_IncidentSubCategory_Usage;
                }
                set {
                    _Enum_IncidentSubCategory_Usage = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Usage");
                }
            }

            /// <summary>
            ///Подкатегория инцидента UserManagement
            /// </summary>
            public string Enum_IncidentSubCategory_Accounts {
                get {
                    return _Enum_IncidentSubCategory_Accounts;
                }
                set {
                    _Enum_IncidentSubCategory_Accounts = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Accounts");
                }
            }

            /// <summary>
            ///Строчка входа FailedLogin
            /// </summary>
            public string Enum_IncidentSubCategory_FailedLogin {
                get {
                    return _Enum_IncidentSubCategory_FailedLogin;
                }
                set {
                    _Enum_IncidentSubCategory_FailedLogin = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_FailedLogin");
                }
            }

            /// <summary>
            ///Строчка входа Unknown
            /// </summary>
            public string Enum_IncidentSubCategory_Unknown {
                get {
                    return _Enum_IncidentSubCategory_Unknown;
                }
                set {
                    _Enum_IncidentSubCategory_Unknown = value;
                    OnPropertyChanged("Enum_IncidentSubCategory_Unknown");
                }
            }

            /// <summary>
            ///Приоритетность Critical
            /// </summary>
            public string Enum_Priority_Urgent {
                get {
                    return _Enum_Priority_Urgent;
                }
                set {
                    _Enum_Priority_Urgent = value;
                    OnPropertyChanged("Enum_Priority_Urgent");
                }
            }

            /// <summary>
            ///Приоритетность Major
            /// </summary>
            public string Enum_Priority_High {
                get {
                    return _Enum_Priority_High;
                }
                set {
                    _Enum_Priority_High = value;
                    OnPropertyChanged("Enum_Priority_High");
                }
            }

            /// <summary>
            ///Приоритетность Minor
            /// </summary>
            public string Enum_Priority_Normal {
                get {
                    return _Enum_Priority_Normal;
                }
                set {
                    _Enum_Priority_Normal = value;
                    OnPropertyChanged("Enum_Priority_Normal");
                }
            }

            /// <summary>
            ///Приоритетность Notice
            /// </summary>
            public string Enum_Priority_Low {
                get {
                    return _Enum_Priority_Low;
                }
                set {
                    _Enum_Priority_Low = value;
                    OnPropertyChanged("Enum_Priority_Low");
                }
            }

            /// <summary>
            ///ExceedingTheNumberOfFailedLoginAttemptsAdvise
            /// </summary>
            public string Enum_EventType_LoginAttemptLimitExceeded {
                get {
                    return _Enum_EventType_LoginAttemptLimitExceeded;
                }
                set {
                    _Enum_EventType_LoginAttemptLimitExceeded = value;
                    OnPropertyChanged("Enum_EventType_LoginAttemptLimitExceeded");
                }
            }

            /// <summary>
            ///TryingToLogInWithTheWrongPasswordAdvise
            /// </summary>
            public string Enum_EventType_TryingToLogInWithWrongPassword {
                get {
                    return _Enum_EventType_TryingToLogInWithWrongPassword;
                }
                set {
                    _Enum_EventType_TryingToLogInWithWrongPassword = value;
                    OnPropertyChanged("Enum_EventType_TryingToLogInWithWrongPassword");
                }
            }

            /// <summary>
            ///BlockedUserTriesToLoginAdvise
            /// </summary>
            public string Enum_EventType_BlockedUserTriesToLogin {
                get {
                    return _Enum_EventType_BlockedUserTriesToLogin;
                }
                set {
                    _Enum_EventType_BlockedUserTriesToLogin = value;
                    OnPropertyChanged("Enum_EventType_BlockedUserTriesToLogin");
                }
            }

            /// <summary>
            ///ChannelsAreBusyAdvise
            /// </summary>
            public string Enum_EventType_ChannelsAreBusy {
                get {
                    return _Enum_EventType_ChannelsAreBusy;
                }
                set {
                    _Enum_EventType_ChannelsAreBusy = value;
                    OnPropertyChanged("Enum_EventType_ChannelsAreBusy");
                }
            }

            /// <summary>
            ///ConnectionToEquipmentEstablishedOrLost
            /// </summary>
            public string Enum_EventType_ConnectionToEquipmentEstablishedOrLost {
                get {
                    return _Enum_EventType_ConnectionToEquipmentEstablishedOrLost;
                }
                set {
                    _Enum_EventType_ConnectionToEquipmentEstablishedOrLost = value;
                    OnPropertyChanged("Enum_EventType_ConnectionToEquipmentEstablishedOrLost");
                }
            }

            /// <summary>
            ///DatabaseWriteQueueOverflowAdvise
            /// </summary>
            public string Enum_EventType_DatabaseWriteQueueOverflow {
                get {
                    return _Enum_EventType_DatabaseWriteQueueOverflow;
                }
                set {
                    _Enum_EventType_DatabaseWriteQueueOverflow = value;
                    OnPropertyChanged("Enum_EventType_DatabaseWriteQueueOverflow");
                }
            }

            /// <summary>
            ///DiskSpaceIsRunningoutAdvise,
            /// </summary>
            public string Enum_EventType_DiskSpaceIsRunningout {
                get {
                    return _Enum_EventType_DiskSpaceIsRunningout;
                }
                set {
                    _Enum_EventType_DiskSpaceIsRunningout = value;
                    OnPropertyChanged("Enum_EventType_DiskSpaceIsRunningout");
                }
            }

            /// <summary>
            ///FreeSpaceInTheDatabaseWarningAdvise
            /// </summary>
            public string Enum_EventType_FreeSpaceInTheDatabaseWarning {
                get {
                    return _Enum_EventType_FreeSpaceInTheDatabaseWarning;
                }
                set {
                    _Enum_EventType_FreeSpaceInTheDatabaseWarning = value;
                    OnPropertyChanged("Enum_EventType_FreeSpaceInTheDatabaseWarning");
                }
            }

            /// <summary>
            ///FrequentLossOfConnectionWithTheBaseAdvise
            /// </summary>
            public string Enum_EventType_FrequentLossOfConnectionWithTheBase {
                get {
                    return _Enum_EventType_FrequentLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_EventType_FrequentLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_EventType_FrequentLossOfConnectionWithTheBase");
                }
            }

            /// <summary>
            ///HighCPUUsageAdvise
            /// </summary>
            public string Enum_EventType_HighCPUUsage {
                get {
                    return _Enum_EventType_HighCPUUsage;
                }
                set {
                    _Enum_EventType_HighCPUUsage = value;
                    OnPropertyChanged("Enum_EventType_HighCPUUsage");
                }
            }

            /// <summary>
            ///HighMemoryUsageAdvise
            /// </summary>
            public string Enum_EventType_HighMemoryUsage {
                get {
                    return _Enum_EventType_HighMemoryUsage;
                }
                set {
                    _Enum_EventType_HighMemoryUsage = value;
                    OnPropertyChanged("Enum_EventType_HighMemoryUsage");
                }
            }

            /// <summary>
            ///LongtermLossOfConnectionWithTheBaseAdvise,
            /// </summary>
            public string Enum_EventType_LongtermLossOfConnectionWithTheBase {
                get {
                    return _Enum_EventType_LongtermLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_EventType_LongtermLossOfConnectionWithTheBase = value;
                    OnPropertyChanged("Enum_EventType_LongtermLossOfConnectionWithTheBase");
                }
            }

            /// <summary>
            ///RDACEvensHappenedAdvise
            /// </summary>
            public string Enum_EventType_RDACEvensHappened {
                get {
                    return _Enum_EventType_RDACEvensHappened;
                }
                set {
                    _Enum_EventType_RDACEvensHappened = value;
                    OnPropertyChanged("Enum_EventType_RDACEvensHappened");
                }
            }

            /// <summary>
            ///RDACStateActiveAdvise
            /// </summary>
            public string Enum_EventType_RDACStateActive {
                get {
                    return _Enum_EventType_RDACStateActive;
                }
                set {
                    _Enum_EventType_RDACStateActive = value;
                    OnPropertyChanged("Enum_EventType_RDACStateActive");
                }
            }

            /// <summary>
            ///TheStateEquipmentHasChangedAdvise
            /// </summary>
            public string Enum_EventType_TheStateEquipmentHasChanged {
                get {
                    return _Enum_EventType_TheStateEquipmentHasChanged;
                }
                set {
                    _Enum_EventType_TheStateEquipmentHasChanged = value;
                    OnPropertyChanged("Enum_EventType_TheStateEquipmentHasChanged");
                }
            }

            /// <summary>
            ///UserCreatedWithAdminRightsAdvise
            /// </summary>
            public string Enum_EventType_UserCreatedWithAdminRights {
                get {
                    return _Enum_EventType_UserCreatedWithAdminRights;
                }
                set {
                    _Enum_EventType_UserCreatedWithAdminRights = value;
                    OnPropertyChanged("Enum_EventType_UserCreatedWithAdminRights");
                }
            }

            /// <summary>
            ///FreeSpaceInTheDatabaseError
            /// </summary>
            public string Enum_EventType_FreeSpaceInTheDatabaseError {
                get {
                    return _Enum_EventType_FreeSpaceInTheDatabaseError;
                }
                set {
                    _Enum_EventType_FreeSpaceInTheDatabaseError = value;
                    OnPropertyChanged("Enum_EventType_FreeSpaceInTheDatabaseError");
                }
            }

            /// <summary>
            ///EquipmentDisconnectLongTime
            /// </summary>
            public string Enum_IncidentType_EquipmentDisconnectLongTime {
                get {
                    return _Enum_IncidentType_EquipmentDisconnectLongTime;
                }
                set {
                    _Enum_IncidentType_EquipmentDisconnectLongTime = value;
                    OnPropertyChanged("Enum_IncidentType_EquipmentDisconnectLongTime");
                }
            }

            /// <summary>
            ///Закрыт
            /// </summary>
            public string Enum_IncidentStatus_Closed {
                get {
                    return _Enum_IncidentStatus_Closed;
                }
                set {
                    _Enum_IncidentStatus_Closed = value;
                    OnPropertyChanged("Enum_IncidentStatus_Closed");
                }
            }

            /// <summary>
            ///В работе
            /// </summary>
            public string Enum_IncidentStatus_InWork {
                get {
                    return _Enum_IncidentStatus_InWork;
                }
                set {
                    _Enum_IncidentStatus_InWork = value;
                    OnPropertyChanged("Enum_IncidentStatus_InWork");
                }
            }

            /// <summary>
            ///Новый
            /// </summary>
            public string Enum_IncidentStatus_New {
                get {
                    return _Enum_IncidentStatus_New;
                }
                set {
                    _Enum_IncidentStatus_New = value;
                    OnPropertyChanged("Enum_IncidentStatus_New");
                }
            }

            /// <summary>
            ///Ожидание
            /// </summary>
            public string Enum_IncidentStatus_Pending {
                get {
                    return _Enum_IncidentStatus_Pending;
                }
                set {
                    _Enum_IncidentStatus_Pending = value;
                    OnPropertyChanged("Enum_IncidentStatus_Pending");
                }
            }

            /// <summary>
            ///Система мониторинга
            /// </summary>
            public string Cfg_Default_HealthName {
                get {
                    return _Cfg_Default_HealthName;
                }
                set {
                    _Cfg_Default_HealthName = value;
                    OnPropertyChanged("Cfg_Default_HealthName");
                }
            }

            /// <summary>
            ///(0) подключено(я)
            ///
            ///{0} - подключено(я)
            /// </summary>
            public string txtConnections {
                get {
                    return _txtConnections;
                }
                set {
                    _txtConnections = value;
                    OnPropertyChanged("txtConnections");
                }
            }

            /// <summary>
            ///(0) мастер
            ///
            ///{0} - мастер
            /// </summary>
            public string txtMaster {
                get {
                    return _txtMaster;
                }
                set {
                    _txtMaster = value;
                    OnPropertyChanged("txtMaster");
                }
            }

            /// <summary>
            ///(0) MNIS
            ///
            ///{0} - MNIS
            /// </summary>
            public string txtMnis {
                get {
                    return _txtMnis;
                }
                set {
                    _txtMnis = value;
                    OnPropertyChanged("txtMnis");
                }
            }

            /// <summary>
            ///(0) пир
            ///
            ///{0} - пир
            /// </summary>
            public string txtPeer {
                get {
                    return _txtPeer;
                }
                set {
                    _txtPeer = value;
                    OnPropertyChanged("txtPeer");
                }
            }

            /// <summary>
            ///(0) eception ROIP gateways, {1} SIP calls
            ///
            ///{0} - исключение из шлюзов ROIP, {1} - SIP-звонков
            /// </summary>
            public string txtRoipGateways {
                get {
                    return _txtRoipGateways;
                }
                set {
                    _txtRoipGateways = value;
                    OnPropertyChanged("txtRoipGateways");
                }
            }

            /// <summary>
            ///(0)мин
            ///
            ///{0}минут
            /// </summary>
            public string txtSlaCritical {
                get {
                    return _txtSlaCritical;
                }
                set {
                    _txtSlaCritical = value;
                    OnPropertyChanged("txtSlaCritical");
                }
            }

            /// <summary>
            ///(0) часов
            ///
            ///{0}часов
            /// </summary>
            public string txtSlaNonCriticalProblems {
                get {
                    return _txtSlaNonCriticalProblems;
                }
                set {
                    _txtSlaNonCriticalProblems = value;
                    OnPropertyChanged("txtSlaNonCriticalProblems");
                }
            }

            /// <summary>
            ///(0)мин
            ///
            ///{0}минут
            /// </summary>
            public string txtSlaPartialFailure {
                get {
                    return _txtSlaPartialFailure;
                }
                set {
                    _txtSlaPartialFailure = value;
                    OnPropertyChanged("txtSlaPartialFailure");
                }
            }

            /// <summary>
            ///(0) часов
            ///
            ///{0}часов
            /// </summary>
            public string txtSlaSecurityOrHardware {
                get {
                    return _txtSlaSecurityOrHardware;
                }
                set {
                    _txtSlaSecurityOrHardware = value;
                    OnPropertyChanged("txtSlaSecurityOrHardware");
                }
            }

            /// <summary>
            ///(0)-й слот
            ///
            ///{0}-й слот
            /// </summary>
            public string txtSlot {
                get {
                    return _txtSlot;
                }
                set {
                    _txtSlot = value;
                    OnPropertyChanged("txtSlot");
                }
            }

            /// <summary>
            ///Watch Пир
            /// </summary>
            public string txtWatchPeer {
                get {
                    return _txtWatchPeer;
                }
                set {
                    _txtWatchPeer = value;
                    OnPropertyChanged("txtWatchPeer");
                }
            }

            /// <summary>
            ///(0) вас
            ///
            ///{0} - вас
            /// </summary>
            public string txtYou {
                get {
                    return _txtYou;
                }
                set {
                    _txtYou = value;
                    OnPropertyChanged("txtYou");
                }
            }

            /// <summary>
            ///MoveToAllowed
            /// </summary>
            public string ConfigItemAction_MoveToAllowed {
                get {
                    return _ConfigItemAction_MoveToAllowed;
                }
                set {
                    _ConfigItemAction_MoveToAllowed = value;
                    OnPropertyChanged("ConfigItemAction_MoveToAllowed");
                }
            }

            /// <summary>
            ///NewObject
            /// </summary>
            public string ConfigItemAction_NewObject {
                get {
                    return _ConfigItemAction_NewObject;
                }
                set {
                    _ConfigItemAction_NewObject = value;
                    OnPropertyChanged("ConfigItemAction_NewObject");
                }
            }

            /// <summary>
            ///NewServer
            /// </summary>
            public string ConfigItemAction_NewServer {
                get {
                    return _ConfigItemAction_NewServer;
                }
                set {
                    _ConfigItemAction_NewServer = value;
                    OnPropertyChanged("ConfigItemAction_NewServer");
                }
            }

            /// <summary>
            ///Notify
            /// </summary>
            public string ConfigItemAction_Notify {
                get {
                    return _ConfigItemAction_Notify;
                }
                set {
                    _ConfigItemAction_Notify = value;
                    OnPropertyChanged("ConfigItemAction_Notify");
                }
            }

            /// <summary>
            ///UnknownValue
            /// </summary>
            public string ConfigItemAction_UnknownValue {
                get {
                    return _ConfigItemAction_UnknownValue;
                }
                set {
                    _ConfigItemAction_UnknownValue = value;
                    OnPropertyChanged("ConfigItemAction_UnknownValue");
                }
            }

            /// <summary>
            ///unknownConfFile
            /// </summary>
            public string exc_unknownConfFile {
                get {
                    return _exc_unknownConfFile;
                }
                set {
                    _exc_unknownConfFile = value;
                    OnPropertyChanged("exc_unknownConfFile");
                }
            }

            /// <summary>
            ///Инцидент
            /// </summary>
            public string Incident {
                get {
                    return _Incident;
                }
                set {
                    _Incident = value;
                    OnPropertyChanged("Incident");
                }
            }

            /// <summary>
            ///Не задана
            /// </summary>
            public string NotSet {
                get {
                    return _NotSet;
                }
                set {
                    _NotSet = value;
                    OnPropertyChanged("NotSet");
                }
            }

            /// <summary>
            ///unsupported
            /// </summary>
            public string watchEventType_unsupported {
                get {
                    return _watchEventType_unsupported;
                }
                set {
                    _watchEventType_unsupported = value;
                    OnPropertyChanged("watchEventType_unsupported");
                }
            }

            /// <summary>
            ///Соединение с базой установлено или разорвано
            /// </summary>
            public string StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent {
                get {
                    return _StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent;
                }
                set {
                    _StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent = value;
                    OnPropertyChanged("StatusEvent_ConnectionToEquipmentEstablishedOrLostEvent");
                }
            }

            /// <summary>
            ///Переполнение очереди записи в базу
            /// </summary>
            public string StatusEvent_DatabaseWriteQueueOverflowEvent {
                get {
                    return _StatusEvent_DatabaseWriteQueueOverflowEvent;
                }
                set {
                    _StatusEvent_DatabaseWriteQueueOverflowEvent = value;
                    OnPropertyChanged("StatusEvent_DatabaseWriteQueueOverflowEvent");
                }
            }

            /// <summary>
            ///На диске осталось мало свободного места
            /// </summary>
            public string StatusEvent_DiskSpaceIsRunningoutEvent {
                get {
                    return _StatusEvent_DiskSpaceIsRunningoutEvent;
                }
                set {
                    _StatusEvent_DiskSpaceIsRunningoutEvent = value;
                    OnPropertyChanged("StatusEvent_DiskSpaceIsRunningoutEvent");
                }
            }

            /// <summary>
            ///Свободное место закончилось
            /// </summary>
            public string StatusEvent_FreeSpaceInTheDatabaseErrorEvent {
                get {
                    return _StatusEvent_FreeSpaceInTheDatabaseErrorEvent;
                }
                set {
                    _StatusEvent_FreeSpaceInTheDatabaseErrorEvent = value;
                    OnPropertyChanged("StatusEvent_FreeSpaceInTheDatabaseErrorEvent");
                }
            }

            /// <summary>
            ///Свободное место изменилось
            /// </summary>
            public string StatusEvent_ChangedFreeSpaceTheDatabaseEvent {
                get {
                    return _StatusEvent_ChangedFreeSpaceTheDatabaseEvent;
                }
                set {
                    _StatusEvent_ChangedFreeSpaceTheDatabaseEvent = value;
                    OnPropertyChanged("StatusEvent_ChangedFreeSpaceTheDatabaseEvent");
                }
            }

            /// <summary>
            ///Частые потери соединения с базой
            /// </summary>
            public string StatusEvent_FrequentLossOfConnectionWithTheEvent {
                get {
                    return _StatusEvent_FrequentLossOfConnectionWithTheEvent;
                }
                set {
                    _StatusEvent_FrequentLossOfConnectionWithTheEvent = value;
                    OnPropertyChanged("StatusEvent_FrequentLossOfConnectionWithTheEvent");
                }
            }

            /// <summary>
            ///Высокое использование ЦП
            /// </summary>
            public string StatusEvent_HighCpuUsageEvent {
                get {
                    return _StatusEvent_HighCpuUsageEvent;
                }
                set {
                    _StatusEvent_HighCpuUsageEvent = value;
                    OnPropertyChanged("StatusEvent_HighCpuUsageEvent");
                }
            }

            /// <summary>
            ///Высокое использование памяти
            /// </summary>
            public string StatusEvent_HighMemoryUsageEvent {
                get {
                    return _StatusEvent_HighMemoryUsageEvent;
                }
                set {
                    _StatusEvent_HighMemoryUsageEvent = value;
                    OnPropertyChanged("StatusEvent_HighMemoryUsageEvent");
                }
            }

            /// <summary>
            ///Слишком много попыток неудачного входа на сервер
            /// </summary>
            public string StatusEvent_LoginAttemptLimitExceededEvent {
                get {
                    return _StatusEvent_LoginAttemptLimitExceededEvent;
                }
                set {
                    _StatusEvent_LoginAttemptLimitExceededEvent = value;
                    OnPropertyChanged("StatusEvent_LoginAttemptLimitExceededEvent");
                }
            }

            /// <summary>
            ///Обнаружен вход на сервер
            /// </summary>
            public string StatusEvent_LoginDetectedEvent {
                get {
                    return _StatusEvent_LoginDetectedEvent;
                }
                set {
                    _StatusEvent_LoginDetectedEvent = value;
                    OnPropertyChanged("StatusEvent_LoginDetectedEvent");
                }
            }

            /// <summary>
            ///Длительные потери соединения с базой,
            /// </summary>
            public string StatusEvent_LongtermLossOfConnectionWithTheBaseEvent {
                get {
                    return _StatusEvent_LongtermLossOfConnectionWithTheBaseEvent;
                }
                set {
                    _StatusEvent_LongtermLossOfConnectionWithTheBaseEvent = value;
                    OnPropertyChanged("StatusEvent_LongtermLossOfConnectionWithTheBaseEvent");
                }
            }

            /// <summary>
            ///Запрос удаленного радиомониторинга
            /// </summary>
            public string StatusEvent_RDACEvensHappenedEvent {
                get {
                    return _StatusEvent_RDACEvensHappenedEvent;
                }
                set {
                    _StatusEvent_RDACEvensHappenedEvent = value;
                    OnPropertyChanged("StatusEvent_RDACEvensHappenedEvent");
                }
            }

            /// <summary>
            ///Удаленный радиомониторинг активен
            /// </summary>
            public string StatusEvent_RdacStateActiveEvent {
                get {
                    return _StatusEvent_RdacStateActiveEvent;
                }
                set {
                    _StatusEvent_RdacStateActiveEvent = value;
                    OnPropertyChanged("StatusEvent_RdacStateActiveEvent");
                }
            }

            /// <summary>
            ///Состояние оборудования изменилось
            /// </summary>
            public string StatusEvent_StateOfEquipmentHasChangedEvent {
                get {
                    return _StatusEvent_StateOfEquipmentHasChangedEvent;
                }
                set {
                    _StatusEvent_StateOfEquipmentHasChangedEvent = value;
                    OnPropertyChanged("StatusEvent_StateOfEquipmentHasChangedEvent");
                }
            }

            /// <summary>
            ///Создан пользователь с правами администратора
            /// </summary>
            public string StatusEvent_UserCreatedWithAdminRightsEvent {
                get {
                    return _StatusEvent_UserCreatedWithAdminRightsEvent;
                }
                set {
                    _StatusEvent_UserCreatedWithAdminRightsEvent = value;
                    OnPropertyChanged("StatusEvent_UserCreatedWithAdminRightsEvent");
                }
            }

            /// <summary>
            ///Пользователь заблокировано
            /// </summary>
            public string StatusEvent_UserLoginBlockedArgs {
                get {
                    return _StatusEvent_UserLoginBlockedArgs;
                }
                set {
                    _StatusEvent_UserLoginBlockedArgs = value;
                    OnPropertyChanged("StatusEvent_UserLoginBlockedArgs");
                }
            }

            /// <summary>
            ///Изменен входной или выходной канал
            /// </summary>
            public string StatusEvent_InputOutputChangedEvent {
                get {
                    return _StatusEvent_InputOutputChangedEvent;
                }
                set {
                    _StatusEvent_InputOutputChangedEvent = value;
                    OnPropertyChanged("StatusEvent_InputOutputChangedEvent");
                }
            }

            /// <summary>
            ///InputOutputChanged
            /// </summary>
            public string Enum_EventType_InputOutputChanged {
                get {
                    return _Enum_EventType_InputOutputChanged;
                }
                set {
                    _Enum_EventType_InputOutputChanged = value;
                    OnPropertyChanged("Enum_EventType_InputOutputChanged");
                }
            }

            /// <summary>
            ///Vehicle area
            /// </summary>
            public string NSC_Voice_EmergencyCall {
                get {
                    return _NSC_Voice_EmergencyCall;
                }
                set {
                    _NSC_Voice_EmergencyCall = value;
                    OnPropertyChanged("NSC_Voice_EmergencyCall");
                }
            }

            /// <summary>
            ///HealthEnterprisePlus
            /// </summary>
            public string Cfg_Default_HealthEnterprisePlusName {
                get {
                    return _Cfg_Default_HealthEnterprisePlusName;
                }
                set {
                    _Cfg_Default_HealthEnterprisePlusName = value;
                    OnPropertyChanged("Cfg_Default_HealthEnterprisePlusName");
                }
            }

            /// <summary>
            ///Система мониторингаWPM
            /// </summary>
            public string Cfg_Default_HealthWPMName {
                get {
                    return _Cfg_Default_HealthWPMName;
                }
                set {
                    _Cfg_Default_HealthWPMName = value;
                    OnPropertyChanged("Cfg_Default_HealthWPMName");
                }
            }

            /// <summary>
            ///Отладка
            /// </summary>
            public string Enum_NotifyClass_Debug {
                get {
                    return _Enum_NotifyClass_Debug;
                }
                set {
                    _Enum_NotifyClass_Debug = value;
                    OnPropertyChanged("Enum_NotifyClass_Debug");
                }
            }

            /// <summary>
            ///N/A
            /// </summary>
            public string NA3 {
                get {
                    return _NA3;
                }
                set {
                    _NA3 = value;
                    OnPropertyChanged("NA3");
                }
            }

            /// <summary>
            ///RCM
            /// </summary>
            public string Enum_NotifyClass_RCM {
                get {
                    return _Enum_NotifyClass_RCM;
                }
                set {
                    _Enum_NotifyClass_RCM = value;
                    OnPropertyChanged("Enum_NotifyClass_RCM");
                }
            }
        }
    }
}
