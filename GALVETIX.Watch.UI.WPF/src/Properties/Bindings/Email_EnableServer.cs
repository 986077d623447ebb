/*
 * Markup extension that binds a XAML property to the Email_EnableServer resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_EnableServer : ResourcesBindingExtension {
        
        public Email_EnableServer() {
            ResourceKey = "Email_EnableServer";
        }
    }
}
