/*
 * XAML markup extension whose binding path and lookup key are Email_Username.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_Username : ResourcesBindingExtension {
        
        public Email_Username() {
            ResourceKey = "Email_Username";
        }
    }
}
