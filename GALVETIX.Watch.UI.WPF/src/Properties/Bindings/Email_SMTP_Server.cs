/*
 * Markup extension that binds a XAML property to the Email_SMTP_Server resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_SMTP_Server : ResourcesBindingExtension {
        
        public Email_SMTP_Server() {
            ResourceKey = "Email_SMTP_Server";
        }
    }
}
