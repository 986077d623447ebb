/*
 * Base theme that resolves styles and data templates for a type from XAML dictionaries named after
 * the type under Themes/ in the type's own assembly. Each lookup first checks the assembly's
 * compiled resource list, cached per assembly, so a missing file returns null without trying to
 * load it. Colour objects from the current ColorManager go into application resources and are
 * tracked so that UnloadColors removes only the ones added here. LoadThemes builds the available
 * themes from loaded assemblies. Mutations take syncObject through LockManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Linq;
using System.Windows;

using GALVETIX.Lock;

namespace GALVETIX.Watch.UI.WPF.Theming {
    public class StyleManager {
        private object syncObject = new object();
        /// <summary>
        /// Holds only keys that LoadColorObject added to application resources, not keys it
        /// overwrote. UnloadColors removes exactly these.
        /// </summary>
        private List<object> loadedColors = new List<object>();
        private ColorManager currentColorManager = new ColorManager();
        private List<ColorManager> supportedManagers;
        /// <summary>
        /// Static cache of compiled resource keys per assembly. It is filled lazily by
        /// ValidateResourceKey, so each assembly's resource set is enumerated once.
        /// </summary>
        private static Dictionary<Assembly, List<object>> resDict = new Dictionary<Assembly, List<object>>();
        private static List<object> GetAssemblyResourceKeys(Assembly assembly) {
            var list = new List<object>();
            var ci = Thread.CurrentThread.CurrentCulture;
            // WPF compiles an assembly's XAML into the "<AssemblyName>.g" resource, whose keys are
            // lower-case paths such as "themes/mapviewstyle.baml".
            var manager = new ResourceManager(assembly.GetName().Name + ".g", assembly);
            try {
                // The arguments create the set if needed and fall back to parent cultures, so the
                // culture-neutral .g resources are found under any current culture.
                var set = manager.GetResourceSet(ci, true, true);
                foreach (System.Collections.DictionaryEntry entry in set)
                    list.Add(entry.Key);
            }
            finally {
                // This runs even if enumeration throws, so the resource manager's open sets are
                // released.
                manager.ReleaseAllResources();
            }
            return list;
        }
        public static bool ValidateResourceKey(string resourceKey) {
            // GetCallingAssembly makes the check run against the assembly whose code called this
            // method, not this assembly.
            return ValidateResourceKey(Assembly.GetCallingAssembly(), resourceKey);
        }
        private static bool ValidateResourceKey(Assembly called, string resourceKey) {
            List<object> keys;
            if (!resDict.TryGetValue(called, out keys))
                resDict[called] = keys = GetAssemblyResourceKeys(called);
            return keys.Contains(resourceKey);
        }
        public StyleManager() {
            // GetSupportedColorManagers is virtual and called from the base constructor, so a
            // subclass override runs before the subclass constructor body.
            supportedManagers = new List<ColorManager>(GetSupportedColorManagers());
        }
        public ColorManager ColorManager {
            get { return currentColorManager; }
            set {
                ThemeManager.VerifyApplication();

                using (LockManager.Lock(syncObject)) {
                    if (currentColorManager == value)
                        return;

                    // Only managers from AvailableColorManagers (matched by List.Contains) are
                    // accepted. Any other value is ignored without error.
                    if (!supportedManagers.Contains(value) == true)
                        return;

                    currentColorManager = value;
                    if (currentColorManager == null)
                        UnloadColors();
                    else
                        CurrentColorManagerChanged();
                }
            }
        }
        public virtual void SetCulture(CultureInfo culture) {
        }
        public virtual string Name {
            get { return "Default Style"; }
        }
        public ReadOnlyCollection<ColorManager> AvailableColorManagers {
            get { return supportedManagers.AsReadOnly(); }
        }
        protected ThemeManager ThemeManager {
            get { return GALVETIX.Watch.UI.WPF.Theming.ThemeManager.Instance; }
        }
        public void LoadColorObject(object key) {
            ThemeManager.VerifyApplication();

            using (LockManager.Lock(syncObject)) {
                // An existing key is overwritten but not added to loadedColors, so UnloadColors
                // never removes resources that this manager did not create.
                if (Application.Current.Resources.Contains(key))
                    Application.Current.Resources[key] = currentColorManager.GetColorObject(key);
                else {
                    Application.Current.Resources.Add(key, currentColorManager.GetColorObject(key));
                    loadedColors.Add(key);
                }
            }
        }
        public virtual Style GetStyle(Type controlType, ResourceKey key) {
            var type = controlType;
            // Takes the simple assembly name before the first comma of FullName. For example,
            // "Foo, Version=..., Culture=neutral" becomes "Foo" for the component URI.
            var assemblyName = type.Assembly.FullName.Substring(0, type.Assembly.FullName.IndexOf(','));
            var name = type.Name;

            // Lower-cased to match the .g key format. For a type MapView the checked key is
            // "themes/mapviewstyle.baml".
            if (!ValidateResourceKey(type.Assembly, string.Format("Themes/{0}Style.baml", name).ToLower()))
                return null;
            var resourceDictionary = new ResourceDictionary();

            try {
                // Setting Source loads and parses the dictionary. Any load error, or a missing key
                // below, ends in null through the catch.
                resourceDictionary.Source = new Uri(string.Format("/{0};component/Themes/{1}Style.xaml",
                    assemblyName,
                    name), UriKind.RelativeOrAbsolute);

                // The "as" cast also yields null when the key maps to something other than a
                // Style.
                return resourceDictionary[key] as Style;
            }
            catch {
                return null;
            }
        }
        public virtual Style GetStyle(Type controlType) {
            var type = controlType;
            var assemblyName = type.Assembly.FullName.Substring(0, type.Assembly.FullName.IndexOf(','));
            var name = type.Name;
            if (!ValidateResourceKey(type.Assembly, string.Format("Themes/{0}Style.baml", name).ToLower()))
                return null;
            var resourceDictionary = new ResourceDictionary();

            try {
                resourceDictionary.Source = new Uri(string.Format("/{0};component/Themes/{1}Style.xaml",
                    assemblyName,
                    name), UriKind.RelativeOrAbsolute);

                // Looks up the implicit style, which is keyed by the control type itself.
                return resourceDictionary[controlType] as Style;
            }
            catch {
                return null;
            }
        }
        public DataTemplate GetDataTemplate(Type dataType) {
            // DataTemplateKey(dataType) is the implicit key for a type's template.
            return GetDataTemplate(dataType, new DataTemplateKey(dataType));
        }
        public virtual DataTemplate GetDataTemplate(Type dataType, DataTemplateKey key) {
            var type = dataType;
            var assemblyName = type.Assembly.FullName.Substring(0, type.Assembly.FullName.IndexOf(','));
            var name = type.Name;

            // Looks for Themes/<TypeName>DataTemplate.baml in the data type's assembly, which the
            // URI below loads from.
            if (!ValidateResourceKey(type.Assembly, string.Format("Themes/{0}DataTemplate.baml", name).ToLower()))
                return null;
            var resourceDictionary = new ResourceDictionary();

            try {
                resourceDictionary.Source = new Uri(string.Format("/{0};component/Themes/{1}DataTemplate.xaml",
                    assemblyName,
                    name), UriKind.RelativeOrAbsolute);

                return resourceDictionary[key] as DataTemplate;
            }
            catch {
                return null;
            }
        }
        internal void LoadStyleManager() {
            OnStyleManagerLoaded();
        }
        protected virtual void OnStyleManagerLoaded() {
        }
        protected virtual IEnumerable<ColorManager> GetSupportedColorManagers() {
            // The base theme supports only one plain ColorManager. A subclass returns its own
            // schemes.
            return new List<ColorManager>() { new ColorManager() };
        }
        private void CurrentColorManagerChanged() {
            using (LockManager.Lock(syncObject)) {
                currentColorManager.LoadColorManager();
            }
        }
        internal void UnloadColors() {
            using (LockManager.Lock(syncObject)) {
                // Only keys this manager added are removed, and only if they are still present.
                foreach (var key in loadedColors) {
                    if (Application.Current.Resources.Contains(key))
                        Application.Current.Resources.Remove(key);
                }

                loadedColors.Clear();
            }
        }
        public static IEnumerable<StyleManager> LoadThemes() {
            var result = new List<StyleManager>();
            var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                     .Where(t => t.GetName().Name.Contains("Style")).ToList();
            foreach (var assembly in assemblies) {
                // The expected type is "<AssemblyName>.StyleDefinition". For assembly "Foo.Style",
                // that is "Foo.Style.StyleDefinition", created through its parameterless
                // constructor.
                var styleType = assembly.GetType(
                    string.Format("{0}.{1}", assembly.GetName().Name, "StyleDefinition"));
                // A type that is not a StyleManager becomes null through the "as" cast and is
                // skipped.
                var themeManager = styleType == null ? null : styleType.GetConstructor(Type.EmptyTypes).Invoke(new object[] { }) as StyleManager;

                if (themeManager != null)
                    result.Add(themeManager);
            }

            // An empty result throws, so callers never receive an empty sequence.
            if (result.Count < 1) {
                throw new Exception("No themes has been founded. Put at least one theme assembly in the application folder.");
            }
            return result;
        }
        public static StyleManager LoadDefault() {
            // Returns the first theme in AppDomain assembly order.
            foreach (var sm in LoadThemes()) {
                return sm;
            }
            return null;
        }
    }
}
