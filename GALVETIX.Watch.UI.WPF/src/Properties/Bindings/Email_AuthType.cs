/*
 * XAML markup extension whose binding path and lookup key are Email_AuthType.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_AuthType : ResourcesBindingExtension {
        
        public Email_AuthType() {
            ResourceKey = "Email_AuthType";
        }
    }
}
