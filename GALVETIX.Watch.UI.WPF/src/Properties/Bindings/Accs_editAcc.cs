/*
 * XAML markup extension whose binding path and lookup key are Accs_editAcc.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accs_editAcc : ResourcesBindingExtension {
        
        public Accs_editAcc() {
            ResourceKey = "Accs_editAcc";
        }
    }
}
