/*
 * XAML markup extension whose binding path and lookup key are Email_Password.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_Password : ResourcesBindingExtension {
        
        public Email_Password() {
            ResourceKey = "Email_Password";
        }
    }
}
