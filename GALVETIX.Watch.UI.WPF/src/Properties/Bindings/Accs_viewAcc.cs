/*
 * XAML markup extension whose binding path and lookup key are Accs_viewAcc.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_viewAcc : ResourcesBindingExtension {
        
        public Accs_viewAcc() {
            ResourceKey = "Accs_viewAcc";
        }
    }
}
