/*
 * Binds a XAML property to the string held under the Acc_devicesForgotten resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Acc_devicesForgotten : ResourcesBindingExtension {
        
        public Acc_devicesForgotten() {
            ResourceKey = "Acc_devicesForgotten";
        }
    }
}
