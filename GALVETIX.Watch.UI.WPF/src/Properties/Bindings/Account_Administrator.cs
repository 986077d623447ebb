/*
 * Markup extension that binds a XAML property to the Account_Administrator resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Account_Administrator : ResourcesBindingExtension {
        
        public Account_Administrator() {
            ResourceKey = "Account_Administrator";
        }
    }
}
