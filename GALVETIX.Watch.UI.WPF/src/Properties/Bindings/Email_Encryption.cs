/*
 * Markup extension that binds its XAML target to the Email_Encryption resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_Encryption : ResourcesBindingExtension {
        
        public Email_Encryption() {
            ResourceKey = "Email_Encryption";
        }
    }
}
