/*
 * Binds a XAML property to the string held under the Email_SendTestMessage resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_SendTestMessage : ResourcesBindingExtension {
        
        public Email_SendTestMessage() {
            ResourceKey = "Email_SendTestMessage";
        }
    }
}
