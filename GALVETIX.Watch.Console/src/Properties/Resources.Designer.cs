using System.Collections.Generic;

namespace GALVETIX.Watch.Console.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore","1.0.0.0")]
    public partial class Resources
    {
        internal const string localizationFileTemplate = @"Settings\lang.{0}.lxml";
        private static LocalizationReader localizationReader;
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        static Resources() {
            localizationReader = new LocalizationReader();
            resourceCulture = new global::System.Globalization.CultureInfo("en");
            Instance = new Resources_DO();
            UpdateProperties();
        }

        internal Resources() {
        }

        public static IResources_DO Instance { get; private set; }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                {
                    resourceMan = new RM(localizationReader);
                }
                return resourceMan;
            }
        }
        
        public static string cmd_ChangeSystems {
            get {
                return ResourceManager.GetString("cmd_ChangeSystems", resourceCulture);
            }
        }
        
        public static string cmd_ShowIncident {
            get {
                return ResourceManager.GetString("cmd_ShowIncident", resourceCulture);
            }
        }
        
        public static string exc_unknownConfFile {
            get {
                return ResourceManager.GetString("exc_unknownConfFile", resourceCulture);
            }
        }
        
        public static string Header_Analytics {
            get {
                return ResourceManager.GetString("Header_Analytics", resourceCulture);
            }
        }
        
        public static string Header_DeviceExplorer {
            get {
                return ResourceManager.GetString("Header_DeviceExplorer", resourceCulture);
            }
        }
        
        public static string Header_Health {
            get {
                return ResourceManager.GetString("Header_Health", resourceCulture);
            }
        }
        
        public static string Header_IM {
            get {
                return ResourceManager.GetString("Header_IM", resourceCulture);
            }
        }
        
        public static string Header_RealTime {
            get {
                return ResourceManager.GetString("Header_RealTime", resourceCulture);
            }
        }
        
        public static string Info_CannotCreateFolder {
            get {
                return ResourceManager.GetString("Info_CannotCreateFolder", resourceCulture);
            }
        }
        
        public static string NA3 {
            get {
                return ResourceManager.GetString("NA3", resourceCulture);
            }
        }
        
        public static string txtAbout {
            get {
                return ResourceManager.GetString("txtAbout", resourceCulture);
            }
        }
        
        public static string txtAboutFullText {
            get {
                return ResourceManager.GetString("txtAboutFullText", resourceCulture);
            }
        }
        
        public static string txtAnalytics {
            get {
                return ResourceManager.GetString("txtAnalytics", resourceCulture);
            }
        }
        
        public static string txtConfiguration {
            get {
                return ResourceManager.GetString("txtConfiguration", resourceCulture);
            }
        }
        
        public static string txtContacts {
            get {
                return ResourceManager.GetString("txtContacts", resourceCulture);
            }
        }
        
        public static string txtCopyToClipboard {
            get {
                return ResourceManager.GetString("txtCopyToClipboard", resourceCulture);
            }
        }
        
        public static string txtDashboard {
            get {
                return ResourceManager.GetString("txtDashboard", resourceCulture);
            }
        }
        
        public static string txtDeviceExplorer {
            get {
                return ResourceManager.GetString("txtDeviceExplorer", resourceCulture);
            }
        }
        
        public static string txtDiagMototrboPeers {
            get {
                return ResourceManager.GetString("txtDiagMototrboPeers", resourceCulture);
            }
        }
        
        public static string txtIncidentManagement {
            get {
                return ResourceManager.GetString("txtIncidentManagement", resourceCulture);
            }
        }
        
        public static string txtLicense {
            get {
                return ResourceManager.GetString("txtLicense", resourceCulture);
            }
        }
        
        public static string txtMap {
            get {
                return ResourceManager.GetString("txtMap", resourceCulture);
            }
        }
        
        public static string txtMultiChannelView {
            get {
                return ResourceManager.GetString("txtMultiChannelView", resourceCulture);
            }
        }
        
        public static string txtQuit {
            get {
                return ResourceManager.GetString("txtQuit", resourceCulture);
            }
        }
        
        public static string txtRdacView {
            get {
                return ResourceManager.GetString("txtRdacView", resourceCulture);
            }
        }
        
        public static string txtRepeaterView {
            get {
                return ResourceManager.GetString("txtRepeaterView", resourceCulture);
            }
        }
        
        public static string txtSaveSystemLogs {
            get {
                return ResourceManager.GetString("txtSaveSystemLogs", resourceCulture);
            }
        }
        
        public static string txtStandartView2 {
            get {
                return ResourceManager.GetString("txtStandartView2", resourceCulture);
            }
        }
        
        public static string txtTest {
            get {
                return ResourceManager.GetString("txtTest", resourceCulture);
            }
        }
        
        public static string txtTopology {
            get {
                return ResourceManager.GetString("txtTopology", resourceCulture);
            }
        }
        private class RM : global::System.Resources.ResourceManager
        {
            public RM(LocalizationReader reader)
              : base("GALVETIX.Watch.Console.Properties.Resources", typeof(Resources).Assembly)
            {
                Reader = reader;
            }

            public LocalizationReader Reader { get; private set; }

            public override object GetObject(string name, global::System.Globalization.CultureInfo culture)
            {
                if (Reader == null) return base.GetObject(name, culture);

                string s = Reader.GetLocalizationString("GALVETIX.Watch.Console.Properties.Resources." + name);
                if (s == null) s = base.GetString(name, culture);
                return s;
            }

            public override string GetString(string name, global::System.Globalization.CultureInfo culture)
            {
                if (Reader == null) return base.GetString(name, culture);

                string s = Reader.GetLocalizationString("GALVETIX.Watch.Console.Properties.Resources." + name);
                if (s == null) s = base.GetString(name, culture);
                if (s == null) return "??? ?? ????";
                return s;
            }
        }

        internal class LocalizationReader
        {
            internal LocalizationReader() {
                GALVETIX.Localization.LocalizationStorage.SetLocalization(@"Settings\lang.en.lxml");
            }

            internal void ChangeLocalizationSourceFile(string localizationFileName)
            {
                GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName);
            }

            internal string GetLocalizationString(string resourceName)
            {
                return GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName);
            }
        }

        private class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged
        {
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string name) {
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }

            private string _cmd_ChangeSystems;
            
            private string _cmd_ShowIncident;
            
            private string _exc_unknownConfFile;
            
            private string _Header_Analytics;
            
            private string _Header_DeviceExplorer;
            
            private string _Header_Health;
            
            private string _Header_IM;
            
            private string _Header_RealTime;
            
            private string _Info_CannotCreateFolder;
            
            private string _NA3;
            
            private string _txtAbout;
            
            private string _txtAboutFullText;
            
            private string _txtAnalytics;
            
            private string _txtConfiguration;
            
            private string _txtContacts;
            
            private string _txtCopyToClipboard;
            
            private string _txtDashboard;
            
            private string _txtDeviceExplorer;
            
            private string _txtDiagMototrboPeers;
            
            private string _txtIncidentManagement;
            
            private string _txtLicense;
            
            private string _txtMap;
            
            private string _txtMultiChannelView;
            
            private string _txtQuit;
            
            private string _txtRdacView;
            
            private string _txtRepeaterView;
            
            private string _txtSaveSystemLogs;
            
            private string _txtStandartView2;
            
            private string _txtTest;
            
            private string _txtTopology;

            public string cmd_ChangeSystems { get { return _cmd_ChangeSystems; } set { _cmd_ChangeSystems = value; OnPropertyChanged("cmd_ChangeSystems"); } }
            public string cmd_ShowIncident { get { return _cmd_ShowIncident; } set { _cmd_ShowIncident = value; OnPropertyChanged("cmd_ShowIncident"); } }
            public string exc_unknownConfFile { get { return _exc_unknownConfFile; } set { _exc_unknownConfFile = value; OnPropertyChanged("exc_unknownConfFile"); } }
            public string Header_Analytics { get { return _Header_Analytics; } set { _Header_Analytics = value; OnPropertyChanged("Header_Analytics"); } }
            public string Header_DeviceExplorer { get { return _Header_DeviceExplorer; } set { _Header_DeviceExplorer = value; OnPropertyChanged("Header_DeviceExplorer"); } }
            public string Header_Health { get { return _Header_Health; } set { _Header_Health = value; OnPropertyChanged("Header_Health"); } }
            public string Header_IM { get { return _Header_IM; } set { _Header_IM = value; OnPropertyChanged("Header_IM"); } }
            public string Header_RealTime { get { return _Header_RealTime; } set { _Header_RealTime = value; OnPropertyChanged("Header_RealTime"); } }
            public string Info_CannotCreateFolder { get { return _Info_CannotCreateFolder; } set { _Info_CannotCreateFolder = value; OnPropertyChanged("Info_CannotCreateFolder"); } }
            public string NA3 { get { return _NA3; } set { _NA3 = value; OnPropertyChanged("NA3"); } }
            public string txtAbout { get { return _txtAbout; } set { _txtAbout = value; OnPropertyChanged("txtAbout"); } }
            public string txtAboutFullText { get { return _txtAboutFullText; } set { _txtAboutFullText = value; OnPropertyChanged("txtAboutFullText"); } }
            public string txtAnalytics { get { return _txtAnalytics; } set { _txtAnalytics = value; OnPropertyChanged("txtAnalytics"); } }
            public string txtConfiguration { get { return _txtConfiguration; } set { _txtConfiguration = value; OnPropertyChanged("txtConfiguration"); } }
            public string txtContacts { get { return _txtContacts; } set { _txtContacts = value; OnPropertyChanged("txtContacts"); } }
            public string txtCopyToClipboard { get { return _txtCopyToClipboard; } set { _txtCopyToClipboard = value; OnPropertyChanged("txtCopyToClipboard"); } }
            public string txtDashboard { get { return _txtDashboard; } set { _txtDashboard = value; OnPropertyChanged("txtDashboard"); } }
            public string txtDeviceExplorer { get { return _txtDeviceExplorer; } set { _txtDeviceExplorer = value; OnPropertyChanged("txtDeviceExplorer"); } }
            public string txtDiagMototrboPeers { get { return _txtDiagMototrboPeers; } set { _txtDiagMototrboPeers = value; OnPropertyChanged("txtDiagMototrboPeers"); } }
            public string txtIncidentManagement { get { return _txtIncidentManagement; } set { _txtIncidentManagement = value; OnPropertyChanged("txtIncidentManagement"); } }
            public string txtLicense { get { return _txtLicense; } set { _txtLicense = value; OnPropertyChanged("txtLicense"); } }
            public string txtMap { get { return _txtMap; } set { _txtMap = value; OnPropertyChanged("txtMap"); } }
            public string txtMultiChannelView { get { return _txtMultiChannelView; } set { _txtMultiChannelView = value; OnPropertyChanged("txtMultiChannelView"); } }
            public string txtQuit { get { return _txtQuit; } set { _txtQuit = value; OnPropertyChanged("txtQuit"); } }
            public string txtRdacView { get { return _txtRdacView; } set { _txtRdacView = value; OnPropertyChanged("txtRdacView"); } }
            public string txtRepeaterView { get { return _txtRepeaterView; } set { _txtRepeaterView = value; OnPropertyChanged("txtRepeaterView"); } }
            public string txtSaveSystemLogs { get { return _txtSaveSystemLogs; } set { _txtSaveSystemLogs = value; OnPropertyChanged("txtSaveSystemLogs"); } }
            public string txtStandartView2 { get { return _txtStandartView2; } set { _txtStandartView2 = value; OnPropertyChanged("txtStandartView2"); } }
            public string txtTest { get { return _txtTest; } set { _txtTest = value; OnPropertyChanged("txtTest"); } }
            public string txtTopology { get { return _txtTopology; } set { _txtTopology = value; OnPropertyChanged("txtTopology"); } }
        }

        /// <summary>
        /// Событие изменения текущей культуры.
        /// </summary>
        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        public delegate void LocalizationCultureChangedDelegate(global::System.Globalization.CultureInfo Culture);

        /// <summary>
        ///   Переопределяет текущий поток CurrentUICulture для всех
        ///   обращений к ресурсу с помощью этого класса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                if ((object.ReferenceEquals(resourceCulture, value))) return;
                resourceCulture = value;
                if (resourceCulture == null) resourceCulture = global::System.Globalization.CultureInfo.InvariantCulture;

                localizationReader.ChangeLocalizationSourceFile(string.Format(localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));
                if (LocalizationCultureChangedEvent != null) LocalizationCultureChangedEvent(value);
                UpdateProperties();
            }
        }

        internal static List<global::System.Globalization.CultureInfo> GetInstalledCultures()
        {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(Resources.localizationFileTemplate);
        }

        internal static List<global::System.Globalization.CultureInfo> GetInstalledCultures(string folderPath)
        {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, Resources.localizationFileTemplate));
        }

        private static void UpdateProperties() {
            if (System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread == System.Threading.Thread.CurrentThread) UpdatePropertyiesSync();
            else System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Threading.ThreadStart(() => UpdatePropertyiesSync()));
        }

        private static void UpdatePropertyiesSync() {
            var _obj = Resources.Instance as Resources_DO;
            if (_obj == null) return;
            _obj.cmd_ChangeSystems = Resources.cmd_ChangeSystems;
            
            _obj.cmd_ShowIncident = Resources.cmd_ShowIncident;
            
            _obj.exc_unknownConfFile = Resources.exc_unknownConfFile;
            
            _obj.Header_Analytics = Resources.Header_Analytics;
            
            _obj.Header_DeviceExplorer = Resources.Header_DeviceExplorer;
            
            _obj.Header_Health = Resources.Header_Health;
            
            _obj.Header_IM = Resources.Header_IM;
            
            _obj.Header_RealTime = Resources.Header_RealTime;
            
            _obj.Info_CannotCreateFolder = Resources.Info_CannotCreateFolder;
            
            _obj.NA3 = Resources.NA3;
            
            _obj.txtAbout = Resources.txtAbout;
            
            _obj.txtAboutFullText = Resources.txtAboutFullText;
            
            _obj.txtAnalytics = Resources.txtAnalytics;
            
            _obj.txtConfiguration = Resources.txtConfiguration;
            
            _obj.txtContacts = Resources.txtContacts;
            
            _obj.txtCopyToClipboard = Resources.txtCopyToClipboard;
            
            _obj.txtDashboard = Resources.txtDashboard;
            
            _obj.txtDeviceExplorer = Resources.txtDeviceExplorer;
            
            _obj.txtDiagMototrboPeers = Resources.txtDiagMototrboPeers;
            
            _obj.txtIncidentManagement = Resources.txtIncidentManagement;
            
            _obj.txtLicense = Resources.txtLicense;
            
            _obj.txtMap = Resources.txtMap;
            
            _obj.txtMultiChannelView = Resources.txtMultiChannelView;
            
            _obj.txtQuit = Resources.txtQuit;
            
            _obj.txtRdacView = Resources.txtRdacView;
            
            _obj.txtRepeaterView = Resources.txtRepeaterView;
            
            _obj.txtSaveSystemLogs = Resources.txtSaveSystemLogs;
            
            _obj.txtStandartView2 = Resources.txtStandartView2;
            
            _obj.txtTest = Resources.txtTest;
            
            _obj.txtTopology = Resources.txtTopology;
            
        }
    }
}
