/*
 * XAML markup extension whose binding path and lookup key are Email_Port.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Email_Port : ResourcesBindingExtension {
        
        public Email_Port() {
            ResourceKey = "Email_Port";
        }
    }
}
