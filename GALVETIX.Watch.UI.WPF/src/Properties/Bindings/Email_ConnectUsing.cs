/*
 * Binds a XAML property to the string held under the Email_ConnectUsing resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_ConnectUsing : ResourcesBindingExtension {
        
        public Email_ConnectUsing() {
            ResourceKey = "Email_ConnectUsing";
        }
    }
}
