namespace GALVETIX.Watch.ClientAPI.Properties
{
    using System;
    using GALVETIX.Localization;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Threading;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    [GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class Resources
    {
        internal const string localizationFileTemplate = @"Settings\lang.{0}.lxml";

        /// <summary>
        /// Провайдер, обеспечивающий работу локализации во время работы приложения 
        /// </summary>
        private static LocalizationReader localizationReader = new LocalizationReader();

        static Resources()
        {
            resourceCulture = new CultureInfo("en");
            Instance = new Resources_DO();
            UpdateProperties();
        }

        internal Resources()
        {
        }

        /// <summary>
        ///  Экземпляр ресурсов с поддержкой двухстороннего связывания свойств (MVVM)
        /// </summary>
        public static IResources_DO Instance
        {
            get;
            private set;
        }


        /// <summary>
        ///  Класс с ресурсами, реализующий загрузку локализации, сокращение записи при получении локализованной строки
        /// </summary>
        private class RM : ResourceManager
        {
            public RM(LocalizationReader reader)
            : base("GALVETIX.Watch.ClientAPI.Properties.Resources", typeof(GALVETIX.Watch.ClientAPI.Properties.Resources).Assembly)
            {
                Reader = reader;
            }

            public LocalizationReader Reader { get; private set; }

            public override object GetObject(string name, CultureInfo culture)
            {
                if (Reader == null)
                    return base.GetObject(name, culture);

                string res = Reader.GetLocalizationString("GALVETIX.Watch.ClientAPI.Properties.Resources." + name);
                if (res == null)
                    res = base.GetString(name, culture);

                return res;
            }

            public override string GetString(string name, CultureInfo culture)
            {
                if (Reader == null)
                    return base.GetString(name, culture);

                string res = Reader.GetLocalizationString("GALVETIX.Watch.ClientAPI.Properties.Resources." + name);
                if (res == null)
                    res = base.GetString(name, culture);

                if (res == null)
                    return "??? ?? ????";

                return res;
            }
        }

        /// <summary>
        /// Провайдер, обеспечивающий работу локализации во время работы приложения
        /// </summary>
        internal class LocalizationReader
        {
            internal LocalizationReader()
            {
                LocalizationStorage.SetLocalization(@"Settings\lang.en.lxml");
            }
            internal void ChangeLocalizationSourceFile(string localizationFileName)
            {
                LocalizationStorage.SetLocalization(localizationFileName);
            }
            internal string GetLocalizationString(string resourceName)
            {
                return LocalizationStorage.GetLocalizedString(resourceName);
            }
        }

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        /// <summary>
        ///  Получает менеджер ресурсов для извлечения локализованных ресурсов, входящих в данный класс.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new RM(localizationReader);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Событие изменения текущей культуры для возможности перезагрузки констант на форме
        /// </summary>
        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        /// <summary>
        /// Делегат изменения текущей культуры для возможности перезагрузки констант на форме
        /// </summary>
        /// <param name="Culture">Текущая культура</param>
        public delegate void LocalizationCultureChangedDelegate(CultureInfo Culture);


        /// <summary>
        ///  Переопределяет параметры CurrentUICulture для всех поисков ресурсов с помощью данного класса ресурсов
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                if (object.ReferenceEquals(resourceCulture, value))
                {
                    return;
                }
                resourceCulture = value;

                if (object.ReferenceEquals(resourceCulture, null))
                {
                    resourceCulture = CultureInfo.InvariantCulture;
                }

                localizationReader.ChangeLocalizationSourceFile(string.Format(localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));

                if (!object.ReferenceEquals(LocalizationCultureChangedEvent, null))
                    LocalizationCultureChangedEvent(value);

                UpdateProperties();
            }
        }

        internal static List<CultureInfo> GetInstalledCultures()
        {
            return LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }
        internal static List<CultureInfo> GetInstalledCultures(string folderPath)
        {
            return LocalizationStorage.GetInstalledCultures(Path.Combine(folderPath, localizationFileTemplate));
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную У вас нет действительной лицензии на использование ПО Retail Lite. Обратитесь к вашему менеджеру за получением лицензии.
        /// </summary>
        public static string CEFd_InvalidLicense
        {
            get
            {
                return ResourceManager.GetString("CEFd_InvalidLicense", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Вы не можете войти в Retail Lite c двух устройств одновременно. Обратитесь к вашему менеджеру за дополнительной информацией.
        /// </summary>
        public static string CEFd_MultiplicityExceeded
        {
            get
            {
                return ResourceManager.GetString("CEFd_MultiplicityExceeded", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Истекло время аутентификации.
        /// </summary>
        public static string CEF_AuthTimeout
        {
            get
            {
                return ResourceManager.GetString("CEF_AuthTimeout", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Пользователь заблокирован.
        /// </summary>
        public static string CEF_Banned
        {
            get
            {
                return ResourceManager.GetString("CEF_Banned", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Внутренняя ошибка сервера.
        /// </summary>
        public static string CEF_InternalError
        {
            get
            {
                return ResourceManager.GetString("CEF_InternalError", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Лицензия не действительна.
        /// </summary>
        public static string CEF_InvalidLicense
        {
            get
            {
                return ResourceManager.GetString("CEF_InvalidLicense", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Пользователь заблокирован.
        /// </summary>
        public static string CEF_LoginAttemptLimitExceeded
        {
            get
            {
                return ResourceManager.GetString("CEF_LoginAttemptLimitExceeded", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Превышено максимальное количество параллельных сессий.
        /// </summary>
        public static string CEF_MultiplicityExceeded
        {
            get
            {
                return ResourceManager.GetString("CEF_MultiplicityExceeded", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Пользователя не существует.
        /// </summary>
        public static string CEF_NoSuchUser
        {
            get
            {
                return ResourceManager.GetString("CEF_NoSuchUser", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Неверная пара Логин-Пароль.
        /// </summary>
        public static string CEF_WrongLoginPassPair
        {
            get
            {
                return ResourceManager.GetString("CEF_WrongLoginPassPair", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Несовместимый тип сервера: ожидался |Name of application| (UID=|UID of application| Version=|Version of application|), получен |[|Notification.ApplicationInfo.Name|] (UID=|[|Notification.ApplicationInfo.Uid|]| Version=|[|Notification.ApplicationInfo.Version|]|).
        /// </summary>
        public static string Error_InvalidServerType
        {
            get
            {
                return ResourceManager.GetString("Error_InvalidServerType", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Несовместимая версия сервера |Name of application|: ожидается UID=|UID of application| Version=|Version of application|, получен UID=|[|Notification.ApplicationInfo.Uid|]| Version=|[|Notification.ApplicationInfo.Version|]|.
        /// </summary>
        public static string Error_InvalidServerVersion
        {
            get
            {
                return ResourceManager.GetString("Error_InvalidServerVersion", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Сервер не отвечает: |[|Error|]|. Возможно сервер не запущен, или не совместим по версии.
        /// </summary>
        public static string Error_ServerNotResponse
        {
            get
            {
                return ResourceManager.GetString("Error_ServerNotResponse", resourceCulture);
            }
        }

        /// <summary>
        ///  Ищет локализованную строку, подобную Неизвестный ответ сервера.
        /// </summary>
        public static string Error_UnknownServerResponse
        {
            get
            {
                return ResourceManager.GetString("Error_UnknownServerResponse", resourceCulture);
            }
        }

        /// <summary>
        ///Ищет локализованную строку, подобную Указан неверный номер порта.
        /// </summary>
        public static string exc_wrongPort
        {
            get
            {
                return ResourceManager.GetString("exc_wrongPort", resourceCulture);
            }
        }
        
        private static void UpdateProperties()
        {
            if (Dispatcher.CurrentDispatcher.Thread == Thread.CurrentThread)
            {
                UpdatePropertyiesSync();
            }
            else
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    UpdatePropertyiesSync();
                }));
            }
        }
        private static void UpdatePropertyiesSync()
        {
            var localizationInstance = Instance as Resources_DO;
            if (ReferenceEquals(localizationInstance, null))
                return;

            localizationInstance.CEFd_InvalidLicense = CEFd_InvalidLicense;
            localizationInstance.CEFd_MultiplicityExceeded = CEFd_MultiplicityExceeded;
            localizationInstance.CEF_AuthTimeout = CEF_AuthTimeout;
            localizationInstance.CEF_Banned = CEF_Banned;
            localizationInstance.CEF_InternalError = CEF_InternalError;
            localizationInstance.CEF_InvalidLicense = CEF_InvalidLicense;
            localizationInstance.CEF_LoginAttemptLimitExceeded = CEF_LoginAttemptLimitExceeded;
            localizationInstance.CEF_MultiplicityExceeded = CEF_MultiplicityExceeded;
            localizationInstance.CEF_NoSuchUser = CEF_NoSuchUser;
            localizationInstance.CEF_WrongLoginPassPair = CEF_WrongLoginPassPair;
            localizationInstance.Error_InvalidServerType = Error_InvalidServerType;
            localizationInstance.Error_InvalidServerVersion = Error_InvalidServerVersion;
            localizationInstance.Error_ServerNotResponse = Error_ServerNotResponse;
            localizationInstance.Error_UnknownServerResponse = Error_UnknownServerResponse;
            localizationInstance.exc_wrongPort = exc_wrongPort;
        }

        private class Resources_DO : IResources_DO, INotifyPropertyChanged
        {
            private string _CEFd_InvalidLicense;
            private string _CEFd_MultiplicityExceeded;
            private string _CEF_AuthTimeout;
            private string _CEF_Banned;
            private string _CEF_InternalError;
            private string _CEF_InvalidLicense;
            private string _CEF_LoginAttemptLimitExceeded;
            private string _CEF_MultiplicityExceeded;
            private string _CEF_NoSuchUser;
            private string _CEF_WrongLoginPassPair;
            private string _Error_InvalidServerType;
            private string _Error_InvalidServerVersion;
            private string _Error_ServerNotResponse;
            private string _Error_UnknownServerResponse;
            private string _exc_wrongPort;

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string name)
            {
                if (!ReferenceEquals(PropertyChanged, null))
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
            public string CEFd_InvalidLicense {
               get {
                    return _CEFd_InvalidLicense;
               }
               set {
                   _CEFd_InvalidLicense = value;
                   OnPropertyChanged("CEFd_InvalidLicense"); 
               } 
            }
        
            public string CEFd_MultiplicityExceeded {
               get {
                    return _CEFd_MultiplicityExceeded;
               }
               set {
                   _CEFd_MultiplicityExceeded = value;
                   OnPropertyChanged("CEFd_MultiplicityExceeded"); 
               } 
            }
        
            public string CEF_AuthTimeout {
               get {
                    return _CEF_AuthTimeout;
               }
               set {
                   _CEF_AuthTimeout = value;
                   OnPropertyChanged("CEF_AuthTimeout"); 
               } 
            }
        
            public string CEF_Banned {
               get {
                    return _CEF_Banned;
               }
               set {
                   _CEF_Banned = value;
                   OnPropertyChanged("CEF_Banned"); 
               } 
            }
        
            public string CEF_InternalError {
               get {
                    return _CEF_InternalError;
               }
               set {
                   _CEF_InternalError = value;
                   OnPropertyChanged("CEF_InternalError"); 
               } 
            }
        
            public string CEF_InvalidLicense {
               get {
                    return _CEF_InvalidLicense;
               }
               set {
                   _CEF_InvalidLicense = value;
                   OnPropertyChanged("CEF_InvalidLicense"); 
               } 
            }
        
            public string CEF_LoginAttemptLimitExceeded {
               get {
                    return _CEF_LoginAttemptLimitExceeded;
               }
               set {
                   _CEF_LoginAttemptLimitExceeded = value;
                   OnPropertyChanged("CEF_LoginAttemptLimitExceeded"); 
               } 
            }
        
            public string CEF_MultiplicityExceeded {
               get {
                    return _CEF_MultiplicityExceeded;
               }
               set {
                   _CEF_MultiplicityExceeded = value;
                   OnPropertyChanged("CEF_MultiplicityExceeded"); 
               } 
            }
        
            public string CEF_NoSuchUser {
               get {
                    return _CEF_NoSuchUser;
               }
               set {
                   _CEF_NoSuchUser = value;
                   OnPropertyChanged("CEF_NoSuchUser"); 
               } 
            }
        
            public string CEF_WrongLoginPassPair {
               get {
                    return _CEF_WrongLoginPassPair;
               }
               set {
                   _CEF_WrongLoginPassPair = value;
                   OnPropertyChanged("CEF_WrongLoginPassPair"); 
               } 
            }
        
            public string Error_InvalidServerType {
               get {
                    return _Error_InvalidServerType;
               }
               set {
                   _Error_InvalidServerType = value;
                   OnPropertyChanged("Error_InvalidServerType"); 
               } 
            }
        
            public string Error_InvalidServerVersion {
               get {
                    return _Error_InvalidServerVersion;
               }
               set {
                   _Error_InvalidServerVersion = value;
                   OnPropertyChanged("Error_InvalidServerVersion"); 
               } 
            }
        
            public string Error_ServerNotResponse {
               get {
                    return _Error_ServerNotResponse;
               }
               set {
                   _Error_ServerNotResponse = value;
                   OnPropertyChanged("Error_ServerNotResponse"); 
               } 
            }
        
            public string Error_UnknownServerResponse {
               get {
                    return _Error_UnknownServerResponse;
               }
               set {
                   _Error_UnknownServerResponse = value;
                   OnPropertyChanged("Error_UnknownServerResponse"); 
               } 
            }
        
            public string exc_wrongPort {
               get {
                    return _exc_wrongPort;
               }
               set {
                   _exc_wrongPort = value;
                   OnPropertyChanged("exc_wrongPort"); 
               } 
            }
        }
    }

    [GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public interface IResources_DO
    {
        string CEFd_InvalidLicense
        {
            get;
        }
        string CEFd_MultiplicityExceeded
        {
            get;
        }
        string CEF_AuthTimeout
        {
            get;
        }
        string CEF_Banned
        {
            get;
        }
        string CEF_InternalError
        {
            get;
        }
        string CEF_InvalidLicense
        {
            get;
        }
        string CEF_LoginAttemptLimitExceeded
        {
            get;
        }
        string CEF_MultiplicityExceeded
        {
            get;
        }
        string CEF_NoSuchUser
        {
            get;
        }
        string CEF_WrongLoginPassPair
        {
            get;
        }
        string Error_InvalidServerType
        {
            get;
        }
        string Error_InvalidServerVersion
        {
            get;
        }
        string Error_ServerNotResponse
        {
            get;
        }
        string Error_UnknownServerResponse
        {
            get;
        }
        string exc_wrongPort
        {
            get;
        }
    }
}
