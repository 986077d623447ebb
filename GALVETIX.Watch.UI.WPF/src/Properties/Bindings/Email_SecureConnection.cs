/*
 * Markup extension that binds its XAML target to the Email_SecureConnection resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_SecureConnection : ResourcesBindingExtension {
        
        public Email_SecureConnection() {
            ResourceKey = "Email_SecureConnection";
        }
    }
}
