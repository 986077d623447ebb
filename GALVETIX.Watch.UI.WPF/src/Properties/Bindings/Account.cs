/*
 * XAML markup extension whose binding path and lookup key are both Account.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account : ResourcesBindingExtension {
        
        public Account() {
            ResourceKey = "Account";
        }
    }
}
