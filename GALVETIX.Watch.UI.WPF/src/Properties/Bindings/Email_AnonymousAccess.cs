/*
 * Markup extension that binds its XAML target to the Email_AnonymousAccess resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_AnonymousAccess : ResourcesBindingExtension {
        
        public Email_AnonymousAccess() {
            ResourceKey = "Email_AnonymousAccess";
        }
    }
}
