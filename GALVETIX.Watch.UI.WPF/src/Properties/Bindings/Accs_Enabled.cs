/*
 * XAML markup extension whose binding path and lookup key are Accs_Enabled.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_Enabled : ResourcesBindingExtension {
        
        public Accs_Enabled() {
            ResourceKey = "Accs_Enabled";
        }
    }
}
