/*
 * Markup extension that binds a XAML property to the Account_Regular resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account_Regular : ResourcesBindingExtension {
        
        public Account_Regular() {
            ResourceKey = "Account_Regular";
        }
    }
}
