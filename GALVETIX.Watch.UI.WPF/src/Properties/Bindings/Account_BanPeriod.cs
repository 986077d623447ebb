/*
 * Binds a XAML property to the string held under the Account_BanPeriod resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account_BanPeriod : ResourcesBindingExtension {
        
        public Account_BanPeriod() {
            ResourceKey = "Account_BanPeriod";
        }
    }
}
