/*
 * Binds a XAML property to the string held under the Email_IMAP_Server resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_IMAP_Server : ResourcesBindingExtension {
        
        public Email_IMAP_Server() {
            ResourceKey = "Email_IMAP_Server";
        }
    }
}
