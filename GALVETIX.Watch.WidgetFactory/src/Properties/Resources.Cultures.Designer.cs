namespace GALVETIX.Watch.WidgetFactory.Properties {
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Collections.Generic;
    using GALVETIX.Localization;
    
    
    public partial class Resources {

        public static string Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled", resourceCulture);
            }
        }
       
        public static string Enum_LinkStatus_Warning_CapMaxNoDgw {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Warning_CapMaxNoDgw", resourceCulture);
            }
        }
        
        public static string Enum_LinkStatus_Warning_CapMaxAllDgwDisabled {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Warning_CapMaxAllDgwDisabled", resourceCulture);
            }
        }
        
        public static string Enum_LinkStatus_Unknown_Unknown {
            get {
                return ResourceManager.GetString("Enum_LinkStatus_Unknown_Unknown", resourceCulture);
            }
        }

        internal static List<CultureInfo> GetInstalledCultures()
        {
            return LocalizationStorage.GetInstalledCultures(localizationFileTemplate);
        }

        internal static List<CultureInfo> GetInstalledCultures(string folderPath) {
            return LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, localizationFileTemplate));
        }

        private static void UpdateProperties()
        {
            if (global::System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread == global::System.Threading.Thread.CurrentThread)
            {
                UpdatePropertyiesSync();
                return;
            }

            global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new global::System.Threading.ThreadStart(() => { UpdatePropertyiesSync(); }));
        }
    }
}
