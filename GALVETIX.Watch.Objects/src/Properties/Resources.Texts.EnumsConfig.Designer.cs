namespace GALVETIX.Watch.Objects.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Изменение состояния ввода-вывода&quot;.
        /// </summary>
        public static string Enum_EventType_InputOutputChanged {
            get {
                return ResourceManager.GetString("Enum_EventType_InputOutputChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Аварийный сигнал&quot;.
        /// </summary>
        public static string NSC_Voice_EmergencyCall {
            get {
                return ResourceManager.GetString("NSC_Voice_EmergencyCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Enterprise+&quot;.
        /// </summary>
        public static string Cfg_Default_HealthEnterprisePlusName {
            get {
                return ResourceManager.GetString("Cfg_Default_HealthEnterprisePlusName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;WPM&quot;.
        /// </summary>
        public static string Cfg_Default_HealthWPMName {
            get {
                return ResourceManager.GetString("Cfg_Default_HealthWPMName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Системное событие&quot;.
        /// </summary>
        public static string Enum_NotifyClass_Debug {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Н/д&quot;.
        /// </summary>
        public static string NA3 {
            get {
                return ResourceManager.GetString("NA3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;RCM&quot;.
        /// </summary>
        public static string Enum_NotifyClass_RCM {
            get {
                return ResourceManager.GetString("Enum_NotifyClass_RCM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Ввод-вывод&quot;.
        /// </summary>
        public static string Enum_IncidentSubCategory_InputOutput {
            get {
                return ResourceManager.GetString("Enum_IncidentSubCategory_InputOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Нет данных&quot;.
        /// </summary>
        public static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Блокирование входа пользователя&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_BlockedUserLogin {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_BlockedUserLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Подключение потеряно&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_ConnectionLost {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Неудачное подключение к базе данных&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Соединение с сервером базы данных недостаточно стабильное&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;База данных почти заполнена&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_DatabaseAlmostFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DatabaseAlmostFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;База данных заполнена&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_DatabaseFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DatabaseFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Диск почти заполнен&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_DiskAlmostFull {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_DiskAlmostFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Неудачная попытка входа пользователя&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_FailedLoginAttempt {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_FailedLoginAttempt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Высокая загрузка CPU&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_HighCPUUsage {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_HighCPUUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Высокая загрузка RAM&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_HighRAMUsage {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_HighRAMUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Возникли проблемы со связью&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Длительная потеря соединения с базовой частью&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Множественные блокировки входа&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_MultipleLoginsBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Подключение к системе передачи данных недостаточно стабильно&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Длительное отсутствие подключения к системе передачи данных&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_RDACACLongFailure {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACACLongFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Нестабильная работа оборудования&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Отказ оборудования&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_RDACHardwareFailure {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_RDACHardwareFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Создание нового пользователя с правами администратора&quot;.
        /// </summary>
        public static string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights {
            get {
                return ResourceManager.GetString("Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;???&quot;.
        /// </summary>
        public static string Zone_Name {
            get {
                return ResourceManager.GetString("Zone_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;ПД&quot;.
        /// </summary>
        public static string Cfg_Default_PnName {
            get {
                return ResourceManager.GetString("Cfg_Default_PnName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;IP базовой части уже используется&quot;.
        /// </summary>
        public static string txt_Validation_BaseIPDuplicated {
            get {
                return ResourceManager.GetString("txt_Validation_BaseIPDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;IP адрес базовой части и порты возвращения исходящих пакетов уже используется&quot;.
        /// </summary>
        public static string txt_Validation_ConnectionParametersDuplicated {
            get {
                return ResourceManager.GetString("txt_Validation_ConnectionParametersDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Порт возвращения исходящих пакетов уже используется&quot;.
        /// </summary>
        public static string txt_Validation_LocalPortDuplicated {
            get {
                return ResourceManager.GetString("txt_Validation_LocalPortDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Необходимо указать наименование&quot;.
        /// </summary>
        public static string txt_Validation_NameEmpty {
            get {
                return ResourceManager.GetString("txt_Validation_NameEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Необходимо указать IP базовой части&quot;.
        /// </summary>
        public static string txt_Validation_NetworkAddressEmpty {
            get {
                return ResourceManager.GetString("txt_Validation_NetworkAddressEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Идентификация оборудования уже используется&quot;.
        /// </summary>
        public static string txt_Validation_SiteIdDuplicated {
            get {
                return ResourceManager.GetString("txt_Validation_SiteIdDuplicated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Недопустимый номер порта&quot;.
        /// </summary>
        public static string txt_Validation_InvalidPort {
            get {
                return ResourceManager.GetString("txt_Validation_InvalidPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;CapMax&quot;.
        /// </summary>
        public static string Enum_SystemType_CapMax {
            get {
                return ResourceManager.GetString("Enum_SystemType_CapMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;CP&quot;.
        /// </summary>
        public static string Enum_SystemType_Cp {
            get {
                return ResourceManager.GetString("Enum_SystemType_Cp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;ERDM&quot;.
        /// </summary>
        public static string Enum_SystemType_Erdm {
            get {
                return ResourceManager.GetString("Enum_SystemType_Erdm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;GALDEZO&quot;.
        /// </summary>
        public static string Enum_SystemType_Galdezo {
            get {
                return ResourceManager.GetString("Enum_SystemType_Galdezo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;LCP&quot;.
        /// </summary>
        public static string Enum_SystemType_Lcp {
            get {
                return ResourceManager.GetString("Enum_SystemType_Lcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Swift&quot;.
        /// </summary>
        public static string Enum_SystemType_Swift {
            get {
                return ResourceManager.GetString("Enum_SystemType_Swift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Unknown&quot;.
        /// </summary>
        public static string Enum_SystemType_Unknown {
            get {
                return ResourceManager.GetString("Enum_SystemType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Совместимый UDBH&quot;.
        /// </summary>
        public static string Cfg_Default_Name_CP {
            get {
                return ResourceManager.GetString("Cfg_Default_Name_CP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;IPDC&quot;.
        /// </summary>
        public static string Cfg_Default_Name_ERDM {
            get {
                return ResourceManager.GetString("Cfg_Default_Name_ERDM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Совместимый IPDC&quot;.
        /// </summary>
        public static string Cfg_Default_Name_GALDEZO {
            get {
                return ResourceManager.GetString("Cfg_Default_Name_GALDEZO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Совместимый UDB&quot;.
        /// </summary>
        public static string Cfg_Default_Name_LCP {
            get {
                return ResourceManager.GetString("Cfg_Default_Name_LCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Application&quot;.
        /// </summary>
        public static string Enum_DeviceType_Application {
            get {
                return ResourceManager.GetString("Enum_DeviceType_Application", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;CmbProxyRadio&quot;.
        /// </summary>
        public static string Enum_DeviceType_CmbProxyRadio {
            get {
                return ResourceManager.GetString("Enum_DeviceType_CmbProxyRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Data gateway&quot;.
        /// </summary>
        public static string Enum_DeviceType_DataGw {
            get {
                return ResourceManager.GetString("Enum_DeviceType_DataGw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Radio&quot;.
        /// </summary>
        public static string Enum_DeviceType_Radio {
            get {
                return ResourceManager.GetString("Enum_DeviceType_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Unknown&quot;.
        /// </summary>
        public static string Enum_DeviceType_Unknown {
            get {
                return ResourceManager.GetString("Enum_DeviceType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Virtual&quot;.
        /// </summary>
        public static string Enum_DeviceType_VirtualId {
            get {
                return ResourceManager.GetString("Enum_DeviceType_VirtualId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;WaveDevice&quot;.
        /// </summary>
        public static string Enum_DeviceType_WaveDevice {
            get {
                return ResourceManager.GetString("Enum_DeviceType_WaveDevice", resourceCulture);
            }
        }
        
        internal static global::System.Collections.Generic.List<global::System.Globalization.CultureInfo> GetInstalledCultures() {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }
        
        internal static global::System.Collections.Generic.List<global::System.Globalization.CultureInfo> GetInstalledCultures(string folderPath) {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, localizationFileTemplate));
        }
        
        private static void UpdateProperties() {
            System.Windows.Threading.Dispatcher dispather = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            if(dispather.Thread == System.Threading.Thread.CurrentThread) {
                UpdatePropertyiesSync();
            } else {
                dispather.BeginInvoke(new System.Threading.ThreadStart(UpdatePropertyiesSync), null);
            }
        }
    }
}
