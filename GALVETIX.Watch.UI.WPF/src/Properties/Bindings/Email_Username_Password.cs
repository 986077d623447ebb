/*
 * Markup extension that binds its XAML target to the Email_Username_Password resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_Username_Password : ResourcesBindingExtension {
        
        public Email_Username_Password() {
            ResourceKey = "Email_Username_Password";
        }
    }
}
