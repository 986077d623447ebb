/*
 * XAML markup extension whose binding path and lookup key are Account_Role.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account_Role : ResourcesBindingExtension {
        
        public Account_Role() {
            ResourceKey = "Account_Role";
        }
    }
}
