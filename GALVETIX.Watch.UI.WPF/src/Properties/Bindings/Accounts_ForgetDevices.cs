/*
 * Markup extension that binds its XAML target to the Accounts_ForgetDevices resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accounts_ForgetDevices : ResourcesBindingExtension {
        
        public Accounts_ForgetDevices() {
            ResourceKey = "Accounts_ForgetDevices";
        }
    }
}
