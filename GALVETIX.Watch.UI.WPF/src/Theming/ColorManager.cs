/*
 * Default colour scheme. It has a fixed name, returns null for every colour key and does nothing
 * when loaded. Subclasses override GetColorObject and OnColorManagerLoaded, and StyleManager calls
 * LoadColorManager when a manager becomes its current one.
 */
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Theming {
    public class ColorManager {
        public virtual string Name {
            get { return "Default Colour Scheme"; }
        }

        protected ThemeManager ThemeManager {
            get { return GALVETIX.Watch.UI.WPF.Theming.ThemeManager.Instance; }
        }
        protected StyleManager StyleManager {
            get { return ThemeManager.StyleManager; }
        }

        public virtual object GetColorObject(object key) {
            return null;    //-------------------------by default
        }

        internal void LoadColorManager() {
            OnColorManagerLoaded();
        }

        protected virtual void OnColorManagerLoaded() {

        }
    }
}
