/*
 * Markup extension that binds its XAML target to the Accs_enabled_lc resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_enabled_lc : ResourcesBindingExtension {
        
        public Accs_enabled_lc() {
            ResourceKey = "Accs_enabled_lc";
        }
    }
}
