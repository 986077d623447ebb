namespace GALVETIX.Map.Wpf.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources{

        /// <summary>
        /// Получает список культур, для которых имеются файлы локализации.
        /// </summary>
        internal static System.Collections.Generic.List<System.Globalization.CultureInfo> GetInstalledCultures(string folderPath) {
            return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(System.IO.Path.Combine(folderPath, localizationFileTemplate));
        }

        /// <summary>
        ///   Forces that resource cultures are reloaded when their properties are accessed.
        /// </summary>
        private static void UpdateProperties(){
            if (System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread == System.Threading.Thread.CurrentThread) {
                UpdatePropertyiesSync();
            }
            else {
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Threading.ThreadStart(() => { UpdatePropertyiesSync(); }));
            }
        }
    }
}
