/*
 * Markup extension that binds its XAML target to the Email_WindowsAuthentication resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_WindowsAuthentication : ResourcesBindingExtension {
        
        public Email_WindowsAuthentication() {
            ResourceKey = "Email_WindowsAuthentication";
        }
    }
}
