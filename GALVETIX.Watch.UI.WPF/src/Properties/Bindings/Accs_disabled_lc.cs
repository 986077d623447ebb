/*
 * Markup extension that binds its XAML target to the Accs_disabled_lc resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_disabled_lc : ResourcesBindingExtension {
        
        public Accs_disabled_lc() {
            ResourceKey = "Accs_disabled_lc";
        }
    }
}
