/*
 * XAML markup extension whose binding path and lookup key are Accs_Disabled.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_Disabled : ResourcesBindingExtension {
        
        public Accs_Disabled() {
            ResourceKey = "Accs_Disabled";
        }
    }
}
