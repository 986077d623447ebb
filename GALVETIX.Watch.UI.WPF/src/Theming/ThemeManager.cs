/*
 * Process-wide singleton that applies the current StyleManager's styles and data templates, either
 * directly to elements or into Application.Current.Resources. Each application is recorded in
 * loadedStyles. Assigning a new StyleManager unloads the old manager's colours and reapplies every
 * record from the new manager. Assigning null removes what was recorded. The public methods lock
 * syncObject through LockManager, and ThemeManagerExtensions lets an element call LoadTheme on
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using GALVETIX.Lock;
namespace GALVETIX.Watch.UI.WPF.Theming {
    public sealed class ThemeManager {
        private static ThemeManager themeManager = new ThemeManager();
        private object syncObject = new object();
        private List<StyleInfo> loadedStyles = new List<StyleInfo>();
        private StyleManager currentStyleManager = new StyleManager();
        private ThemeManager() {
        }
        public static ThemeManager Instance {
            get { return themeManager; }
        }
        internal static void VerifyApplication() {
            // Theme methods write to Application.Current, so they require a running Application.
            if (Application.Current == null)
                throw new NullReferenceException("Current Application must be initialized before any static contructor calls theme loading. Try reference to ApplicationManager first.");
        }
        public StyleManager StyleManager {
            get { return currentStyleManager; }
            set {
                VerifyApplication();

                using (LockManager.Lock(syncObject)) {
                    if (currentStyleManager == value)
                        return;

                    // The previous manager is kept so CurrentStyleManagerChanged can unload its
                    // colours before reapplying styles.
                    var oldManager = currentStyleManager;
                    currentStyleManager = value;
                    if (currentStyleManager == null)
                        UnloadStyles();
                    else
                        CurrentStyleManagerChanged(oldManager);
                }
            }
        }
        public void LoadTheme(FrameworkElement fe) {
            using (LockManager.Lock(syncObject)) {
                var feType = fe.GetType();

                try {
                    // The element gets a new Style based on the manager's style. If GetStyle
                    // returns null, the element still gets an empty Style of its own type.
                    fe.Style = new Style(feType, currentStyleManager.GetStyle(feType));
                    // Each element is recorded once. Before a new element is added, element
                    // records whose targets have been garbage collected are pruned, so the list
                    // does not fill with dead entries.
                    if (!loadedStyles.Any(x => x.TargetElement == fe)) {
                        loadedStyles.RemoveAll(x => x.IsElement && x.TargetElement == null);
                        loadedStyles.Add(new StyleInfo(fe));
                    }
                }
                catch {
                    throw;
                }
            }
        }
        public void LoadTheme(Type controlType, Type baseType) {
            VerifyApplication();

            using (LockManager.Lock(syncObject)) {
                try {
                    // The style comes from baseType but is stored under controlType. For example,
                    // (MyButton, Button) registers Button's theme style as MyButton's implicit
                    // style.
                    var style = currentStyleManager.GetStyle(baseType);
                    if (style == null)
                        throw new Exception(string.Format("Style for {0} not found", controlType));

                    // If the key was already in resources, the value is replaced without adding a
                    // record. Such keys are neither reapplied on a theme switch nor removed by
                    // UnloadStyles.
                    if (Application.Current.Resources.Contains(controlType))
                        Application.Current.Resources[controlType] = style;
                    else {
                        Application.Current.Resources.Add(controlType, style);
                        loadedStyles.Add(new StyleInfo(controlType, baseType));
                    }
                }
                catch {
                    throw;
                }
            }
        }
        public void LoadTheme(Type controlType) {
            LoadTheme(controlType, controlType);
        }
        public void LoadTheme(Type controlType, ResourceKey key) {
            VerifyApplication();

            using (LockManager.Lock(syncObject)) {
                try {
                    // Unlike the type-keyed overload, a null result is not rejected and is stored
                    // as the resource value.
                    var style = currentStyleManager.GetStyle(controlType, key);
                    if (Application.Current.Resources.Contains(key))
                        Application.Current.Resources[key] = style;
                    else {
                        Application.Current.Resources.Add(key, style);
                        // The resource key is recorded so that a theme switch reapplies it through
                        // this overload.
                        loadedStyles.Add(new StyleInfo(controlType, null, key));
                    }
                }
                catch {
                    throw;
                }
            }
        }
        public void LoadDataTheme(Type dataType) {
            LoadDataTheme(dataType, new DataTemplateKey(dataType));
        }
        public void LoadDataTheme(Type dataType, DataTemplateKey key) {
            VerifyApplication();

            using (LockManager.Lock(syncObject)) {
                try {
                    var dataTemplate = currentStyleManager.GetDataTemplate(dataType, key);

                    if (Application.Current.Resources.Contains(key))
                        Application.Current.Resources[key] = dataTemplate;
                    else {
                        Application.Current.Resources.Add(key, dataTemplate);
                        // The DataTemplateKey recorded here routes the entry to LoadDataTheme when
                        // the style manager changes.
                        loadedStyles.Add(new StyleInfo(dataType, dataType, key));
                    }
                }
                catch {
                    throw;
                }
            }
        }
        private void CurrentStyleManagerChanged(StyleManager oldManager) {
            using (LockManager.Lock(syncObject)) {
                if (oldManager != null)
                    oldManager.UnloadColors();

                // Reapplying does not grow the list. Recorded resource keys already exist in
                // resources, so they are replaced, and recorded elements are already present.
                for (var i = 0; i < loadedStyles.Count; i++) {
                    var info = loadedStyles[i];

                    if (info.IsElement) {
                        var target = info.TargetElement;
                        if (target != null)
                            target.LoadTheme();
                    }
                    else if (info.ResourceKey != null && info.TargetElementType.IsSubclassOf(typeof(FrameworkElement)))
                        LoadTheme(info.TargetElementType, info.ResourceKey);
                    else if (info.ResourceKey != null && info.ResourceKey is DataTemplateKey)
                        LoadDataTheme(info.TargetElementType);
                    else
                        LoadTheme(info.TargetElementType, info.BaseElementType);
                }

                // The new manager's OnStyleManagerLoaded hook runs only after every recorded style
                // has been reapplied.
                currentStyleManager.LoadStyleManager();
            }
        }
        /// <summary>
        /// Element records have their Style cleared, key records are removed by ResourceKey, and
        /// type records are removed by their type key.
        /// </summary>
        private void UnloadStyles() {
            using (LockManager.Lock(syncObject)) {
                foreach (var info in loadedStyles) {
                    if (info.IsElement) {
                        var target = info.TargetElement;
                        if (target != null)
                            target.Style = null;
                    }
                    else if (info.ResourceKey != null)
                        Application.Current.Resources.Remove(info.ResourceKey);
                    else
                        Application.Current.Resources.Remove(info.TargetElementType);
                }

                loadedStyles.Clear();
            }
        }
        /// <summary>
        /// The record kind is element when IsElement is set (the element is held weakly), else
        /// resource key or type-keyed by whether ResourceKey is non-null.
        /// </summary>
        private class StyleInfo {
            public readonly ResourceKey ResourceKey;
            private readonly WeakReference targetElementRef;
            public readonly bool IsElement;
            /// <summary>
            /// Returns null once the element has been collected. Callers skip such records.
            /// </summary>
            public FrameworkElement TargetElement {
                get { return targetElementRef == null ? null : targetElementRef.Target as FrameworkElement; }
            }
            public readonly Type TargetElementType;
            public readonly Type BaseElementType;
            public StyleInfo(FrameworkElement targetElement, Type baseElementType) {
                ResourceKey = null;
                targetElementRef = new WeakReference(targetElement);
                IsElement = true;
                TargetElementType = targetElement.GetType();
                BaseElementType = baseElementType;
            }
            /// <summary>
            /// Leaves IsElement false, which marks a type-keyed record when ResourceKey is null.
            /// </summary>
            public StyleInfo(Type targetElementType, Type baseElementType) {
                ResourceKey = null;
                targetElementRef = null;
                TargetElementType = targetElementType;
                BaseElementType = baseElementType;
            }
            public StyleInfo(Type targetElementType, Type baseElementType, ResourceKey resourceKey) {
                ResourceKey = resourceKey;
                targetElementRef = null;
                TargetElementType = targetElementType;
                BaseElementType = baseElementType;
            }
            public StyleInfo(FrameworkElement targetElement)
                : this(targetElement, null) {
            }
            public StyleInfo(Type targetElementType)
                : this(targetElementType, null) {
            }
        }
    }
    /// <summary>
    /// Lets any element call fe.LoadTheme(), which goes to the singleton ThemeManager.
    /// </summary>
    public static class ThemeManagerExtensions {
        public static void LoadTheme(this FrameworkElement fe) {
            ThemeManager.Instance.LoadTheme(fe);
        }
    }
}
