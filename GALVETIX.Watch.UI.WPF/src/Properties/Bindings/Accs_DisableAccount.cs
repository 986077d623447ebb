/*
 * Markup extension that binds a XAML property to the Accs_DisableAccount resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_DisableAccount : ResourcesBindingExtension {
        
        public Accs_DisableAccount() {
            ResourceKey = "Accs_DisableAccount";
        }
    }
}
