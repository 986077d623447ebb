namespace GALVETIX.Watch.Reports.Properties {
    using System;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class Resources
    {
        internal const string localizationFileTemplate = "Settings\\lang.{0}.lxml";
        
        private static global::System.Threading.ThreadStart threadStart0;
        
        private static LocalizationReader localizationReader = new GALVETIX.Watch.Reports.Properties.Resources.LocalizationReader();
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture = new System.Globalization.CultureInfo("en");
        
        static Resources()
        {
            Instance = new GALVETIX.Watch.Reports.Properties.Resources.Resources_DO();
            UpdateProperties();
        }
        
        internal Resources()
        {
        }
        
        public static IResources_DO Instance { get; private set; }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new RM(localizationReader);
                }
                return resourceMan;
            }
        }

        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        public delegate void LocalizationCultureChangedDelegate(global::System.Globalization.CultureInfo Culture);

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
                if (resourceCulture == null)
                {
                    resourceCulture = global::System.Globalization.CultureInfo.InvariantCulture;
                }
                localizationReader.ChangeLocalizationSourceFile(string.Format(localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));
                if (LocalizationCultureChangedEvent != null)
                {
                    LocalizationCultureChangedEvent(value);
                }
                UpdateProperties();
            }
        }
        
        internal static global::System.Collections.Generic.List<System.Globalization.CultureInfo> GetInstalledCultures()
        {
            return Localization.LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }
        
        internal static global::System.Collections.Generic.List<System.Globalization.CultureInfo> GetInstalledCultures(string folderPath)
        {
            return Localization.LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, localizationFileTemplate));
        }
        
        private static void UpdateProperties()
        {
            if (global::System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread == global::System.Threading.Thread.CurrentThread)
            {
                UpdatePropertyiesSync();
                return;
            }

            global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(threadStart0 ?? (threadStart0 =  delegate
            {
                UpdatePropertyiesSync();
                return;
            }), null);
        }
        
        private static void UpdatePropertyiesSync()
        {
            GALVETIX.Watch.Reports.Properties.Resources.Resources_DO resource = Instance as GALVETIX.Watch.Reports.Properties.Resources.Resources_DO;
            if (resource is null)
            {
                return;
            }
            resource.txtPageNfromM = GALVETIX.Watch.Reports.Properties.Resources.txtPageNfromM;
        }
        
        public static string txtPageNfromM {
            get {
                return ResourceManager.GetString("txtPageNfromM", resourceCulture);
            }
        }
        
        private class RM : global::System.Resources.ResourceManager {
            public RM(LocalizationReader reader) : 
                    base("GALVETIX.Watch.Reports.Properties.Resources", typeof(GALVETIX.Watch.Reports.Properties.Resources).Assembly)
            {
                Reader = reader;
            }
            
            public LocalizationReader Reader { get; private set; }
            
            public override object GetObject(string name, global::System.Globalization.CultureInfo culture) {
                if (object.ReferenceEquals(this.Reader, null)) {
                    return base.GetObject(name, culture);
                } else {
                    string value = Reader.GetLocalizationString("GALVETIX.Watch.Reports.Properties.Resources." + name);
                    if (value == null) {
                        value = base.GetString(name, culture);
                    }
                    return value;
                }
            }
            
            public override string GetString(string name, global::System.Globalization.CultureInfo culture) {
                if (object.ReferenceEquals(this.Reader, null)) {
                    return base.GetString(name, culture);
                } else {
                    string value = Reader.GetLocalizationString("GALVETIX.Watch.Reports.Properties.Resources." + name);
                    if (value == null) {
                        value = base.GetString(name, culture);
                    }
                    if (value == null) {
                        return "??? ?? ????";
                    }
                    return value;
                }
            }
        }

        internal class LocalizationReader {
            
            internal LocalizationReader() {
                GALVETIX.Localization.LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
            }
            
            internal void ChangeLocalizationSourceFile(string localizationFileName) {
                GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName);
            }
            
            internal string GetLocalizationString(string resourceName) {
                return GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName);
            }
        }

        private class Resources_DO : IResources_DO, INotifyPropertyChanged {
            private string _txtPageNfromM;

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
            
            public string txtPageNfromM
            {
                get { return _txtPageNfromM; }
                set { _txtPageNfromM = value; OnPropertyChanged("txtPageNfromM"); }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : global::System.Windows.Markup.MarkupExtension
    {
        public string ResourceKey { get; set; }
        
        public override object ProvideValue(global::System.IServiceProvider serviceProvider) {
            global::System.Windows.Data.Binding binding = ProvideBinding();
            global::System.Windows.Markup.IProvideValueTarget target = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as global::System.Windows.Markup.IProvideValueTarget;
            if (target != null && target.TargetObject is global::System.Windows.Setter) {
                return binding;
            }
            return binding.ProvideValue(serviceProvider);
        }
        
        public global::System.Windows.Data.Binding ProvideBinding() {
            var binding = new global::System.Windows.Data.Binding(ResourceKey);
            binding.Source = global::GALVETIX.Watch.Reports.Properties.Resources.Instance;
            return binding;
        }
        
        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty)
        {
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, ProvideBinding());
        }

        public string Value
        {
            get
            {
                return Resources.ResourceManager.GetString(ResourceKey, GALVETIX.Watch.Reports.Properties.Resources.Culture);
            }
        }
    }
}
