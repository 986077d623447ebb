/*
 * Markup extension that binds its XAML target to the Account_BanReason resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account_BanReason : ResourcesBindingExtension {
        
        public Account_BanReason() {
            ResourceKey = "Account_BanReason";
        }
    }
}
