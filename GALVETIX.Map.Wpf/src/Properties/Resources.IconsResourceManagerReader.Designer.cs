namespace GALVETIX.Map.Wpf.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    // Класс для локализации: LocalizationTool2.LocalizationCore
    public partial class Resources {

        /// <summary>
        ///   Локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon des_d {
            get {
                object obj = ResourceManager.GetObject("des_d", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Локализованный ресурс типа System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon des_g {
            get {
                object obj = ResourceManager.GetObject("des_g", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        private class RM : System.Resources.ResourceManager {
            
            public RM(Resources.LocalizationReader reader) : base("GALVETIX.Map.Wpf.Properties.Resources", typeof(Resources).Assembly) {
                Reader = reader;
            }
            
            public Resources.LocalizationReader Reader { get; private set; }
            
            public override object GetObject(string name, System.Globalization.CultureInfo culture) {
                if (Reader == null)
                    return base.GetObject(name, culture);
                string text = Reader.GetLocalizationString("GALVETIX.Map.Wpf.Properties.Resources." + name);
                if (text == null)
                    text = base.GetString(name, culture);
                return text;
            }
            
            public override string GetString(string name, System.Globalization.CultureInfo culture) {
                if (Reader == null)
                    return base.GetString(name, culture);
                string text = Reader.GetLocalizationString("GALVETIX.Map.Wpf.Properties.Resources." + name);
                if (text == null)
                    text = base.GetString(name, culture);
                if (text == null)
                    return "??? ?? ????";
                return text;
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
    }
}
