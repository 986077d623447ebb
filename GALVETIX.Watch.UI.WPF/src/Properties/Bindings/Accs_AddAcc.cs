/*
 * XAML markup extension whose binding path and lookup key are Accs_AddAcc.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_AddAcc : ResourcesBindingExtension {
        
        public Accs_AddAcc() {
            ResourceKey = "Accs_AddAcc";
        }
    }
}
