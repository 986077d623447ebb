/*
 * Markup extension that binds its XAML target to the Acc_cantForgetAllDevices resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Acc_cantForgetAllDevices : ResourcesBindingExtension {
        
        public Acc_cantForgetAllDevices() {
            ResourceKey = "Acc_cantForgetAllDevices";
        }
    }
}
