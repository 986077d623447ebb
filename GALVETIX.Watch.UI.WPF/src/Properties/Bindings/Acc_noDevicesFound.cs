/*
 * Markup extension that binds its XAML target to the Acc_noDevicesFound resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Acc_noDevicesFound : ResourcesBindingExtension {
        
        public Acc_noDevicesFound() {
            ResourceKey = "Acc_noDevicesFound";
        }
    }
}
